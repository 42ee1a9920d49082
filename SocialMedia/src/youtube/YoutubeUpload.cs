/*
 * AddRow builds an UploadRow from a VideoData, appends it to the scrolling top-down panel and
 * returns it, so the caller can feed it progress.
 */
using System.Drawing;
using System.Windows.Forms;

namespace SocialMedia.platforms.youtube
{
	/// <summary>
	/// The progress window: one UploadRow per upload, the newest at the bottom.
	/// </summary>
	public class YoutubeUpload : Form
	{
		private FlowLayoutPanel panel_rows;

		public YoutubeUpload() {
			InitializeComponent();
		}

		internal UploadRow AddRow(VideoData video) {
			UploadRow row = new UploadRow(video);
			this.panel_rows.Controls.Add(row);
			return row;
		}

		private void InitializeComponent() {
			this.panel_rows = new FlowLayoutPanel();
			this.SuspendLayout();

			this.panel_rows.AutoScroll = true;
			this.panel_rows.Dock = DockStyle.Fill;
			this.panel_rows.FlowDirection = FlowDirection.TopDown;
			this.panel_rows.Name = "panel_rows";
			this.panel_rows.WrapContents = false;

			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(790, 200);
			this.Controls.Add(this.panel_rows);
			this.Name = "YoutubeUpload";
			this.Text = "YouTube upload";
			this.ResumeLayout(false);
		}
	}
}
