/*
 * One row in a list of video uploads, showing the video's name and a progress bar whose initial
 * maximum comes from the video. The caller moves the bar with ProgressSetMax and ProgressSetValue.
 * Once the caller calls enableButtons, the three buttons open the video's link, play the local
 * file, or copy that file to a chosen path.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SocialMedia.platforms.youtube
{
	internal class UploadRow : UserControl
	{
		private VideoData video;
		private System.Diagnostics.Process previewProcess;

		private IContainer components;
		private Label label_name;
		private ProgressBar progressBar_upload;
		private Button button_youtube;
		private Button button_preview;
		private Button button_save;

		public UploadRow(VideoData video) {
			this.video = video;
			InitializeComponent();
			label_name.Text = video.name;
			progressBar_upload.Maximum = video.max;
		}

		private void button_youtube_Click(object sender, EventArgs e) {
			System.Diagnostics.Process.Start(this.video.link);
		}

		private void button_preview_Click(object sender, EventArgs e) {
			// Only one preview runs at a time; clicks are ignored until the previous process
			// exits, and its handle is released before a new one starts.
			if (previewProcess == null || previewProcess.HasExited) {
				if (previewProcess != null) {
					previewProcess.Dispose();
				}
				previewProcess = System.Diagnostics.Process.Start(this.video.filePath);
			}
		}

		private void button_save_Click(object sender, EventArgs e) {
			using (SaveFileDialog sfd = new SaveFileDialog()) {
				sfd.DefaultExt = ".wmv";
				sfd.Filter = "Windows Media Video file (*.wmv)|*.wmv";
				sfd.Title = "Save video file";
				sfd.FileName = this.video.name + ".wmv";
				if (sfd.ShowDialog() == DialogResult.OK) {
					try {
						// Overwrite is allowed because the dialog already asks about existing
						// files; copy errors are shown rather than thrown.
						System.IO.File.Copy(this.video.filePath, sfd.FileName, true);
					} catch (Exception exp) {
						MessageBox.Show(exp.Message);
					}
				}
			}
		}

		public void enableButtons() {
			this.button_preview.Enabled = true;
			this.button_save.Enabled = true;
			this.button_youtube.Enabled = true;
		}

		public void ProgressSetMax(int max) {
			this.progressBar_upload.Maximum = max;
		}

		public void ProgressSetValue(int value) {
			// The value must lie between 0 and Maximum or the ProgressBar throws, so raise the
			// maximum first.
			this.progressBar_upload.Value = value;
		}

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.label_name = new Label();
			this.progressBar_upload = new ProgressBar();
			this.button_youtube = new Button();
			this.button_preview = new Button();
			this.button_save = new Button();
			this.SuspendLayout();

			this.label_name.AutoSize = true;
			this.label_name.Location = new Point(10, 14);
			this.label_name.Name = "label_name";
			this.label_name.Size = new Size(35, 13);
			this.label_name.TabIndex = 0;
			this.label_name.Text = "label1";

			this.progressBar_upload.Location = new Point(120, 10);
			this.progressBar_upload.Name = "progressBar_upload";
			this.progressBar_upload.Size = new Size(300, 20);
			this.progressBar_upload.TabIndex = 1;

			this.button_youtube.Enabled = false;
			this.button_youtube.Location = new Point(430, 10);
			this.button_youtube.Name = "button_youtube";
			this.button_youtube.Size = new Size(100, 20);
			this.button_youtube.TabIndex = 2;
			this.button_youtube.Text = "Go to YouTube";
			this.button_youtube.UseVisualStyleBackColor = true;
			this.button_youtube.Click += new EventHandler(this.button_youtube_Click);

			this.button_preview.Enabled = false;
			this.button_preview.Location = new Point(540, 10);
			this.button_preview.Name = "button_preview";
			this.button_preview.Size = new Size(100, 20);
			this.button_preview.TabIndex = 3;
			this.button_preview.Text = "preview";
			this.button_preview.UseVisualStyleBackColor = true;
			this.button_preview.Click += new EventHandler(this.button_preview_Click);

			this.button_save.Enabled = false;
			this.button_save.Location = new Point(650, 10);
			this.button_save.Name = "button_save";
			this.button_save.Size = new Size(100, 20);
			this.button_save.TabIndex = 4;
			this.button_save.Text = "save";
			this.button_save.UseVisualStyleBackColor = true;
			this.button_save.Click += new EventHandler(this.button_save_Click);

			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.button_save);
			this.Controls.Add(this.button_preview);
			this.Controls.Add(this.button_youtube);
			this.Controls.Add(this.progressBar_upload);
			this.Controls.Add(this.label_name);
			this.Name = "UploadRow";
			this.Size = new Size(760, 40);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
