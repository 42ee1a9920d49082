/*
 * Collects a title (prefilled from the file name), description, privacy, category and tags for a
 * video file. Upload builds a VideoData and adds a row for it to the shared YoutubeUpload window
 * in YouTubeInterface, making a new window if none is open. It then closes this popup and starts
 * the async Upload, which authorizes with the client secrets at authPath, sends the file and feeds
 * the bytes sent to the row.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Google.Apis.Auth.OAuth2;
using Google.Apis.Services;
using Google.Apis.Upload;
using Google.Apis.Util.Store;
using Google.Apis.YouTube.v3;
using Google.Apis.YouTube.v3.Data;

namespace SocialMedia.platforms.youtube
{
	public class YoutubePostPopup : Form
	{
		//YouTube's ids of the categories offered, in the order of comboBox_category
		private static readonly int[] categories = { 17, 22, 26, 27 };
		/// <summary>
		/// Id source shared by all popups; the first upload gets 1, the next 2.
		/// </summary>
		private static int lastId;

		private string filePath, authPath;

		private IContainer components;
		private Label label_title;
		private TextBox textBox_title;
		private Label label_description;
		private TextBox textBox_description;
		private Label label_privacy;
		private ComboBox comboBox_privacy;
		private Label label_category;
		private ComboBox comboBox_category;
		private Label label_tags;
		private TextBox textBox_tags;
		private Button button_upload;
		private LinkLabel linkLabel_signout;

		public YoutubePostPopup(string filePath, string authPath) {
			InitializeComponent();
			this.filePath = filePath;
			this.authPath = authPath;
			this.textBox_title.Text = Path.GetFileNameWithoutExtension(filePath);
			this.comboBox_privacy.SelectedIndex = 0;
			this.comboBox_category.SelectedIndex = 0;
		}

		//called by YouTubeInterface.signOut once the token file is gone
		public void signout() {
			this.Close();
		}

		private void linkLabel_signout_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
			YouTubeInterface.signOut(this);
		}

		/// <summary>
		/// Adds a row for the video to the progress window (opening it if needed), closes this
		/// popup and uploads while the row follows.
		/// </summary>
		private void button_upload_Click(object sender, EventArgs e) {
			VideoData video = new VideoData();
			video.id = Interlocked.Increment(ref lastId);
			video.name = this.textBox_title.Text;
			video.description = this.textBox_description.Text;
			video.privacey = (string)this.comboBox_privacy.SelectedItem;
			// The selected index is looked up in categories, so both lists must keep the same
			// order and length; Education, index 3, gives 27.
			video.category = categories[this.comboBox_category.SelectedIndex];
			// "putting, , PuttLab" splits into three parts, which are trimmed, and the empty one
			// is dropped, giving putting and PuttLab.
			video.tags = this.textBox_tags.Text.Split(',').Select(t => t.Trim()).Where(t => t.Length > 0).ToArray();
			video.filePath = this.filePath;
			video.authPath = this.authPath;
			// The file's byte count is the progress maximum, in the same unit as the BytesSent
			// reported later.
			video.max = (int)new FileInfo(this.filePath).Length;

			if (YouTubeInterface.youtubeUpload == null || YouTubeInterface.youtubeUpload.IsDisposed) {
				YouTubeInterface.youtubeUpload = new YoutubeUpload();
			}
			UploadRow row = YouTubeInterface.youtubeUpload.AddRow(video);
			YouTubeInterface.youtubeUpload.Show();
			YouTubeInterface.youtubeUpload.BringToFront();
			this.Close();
			// Upload is async void and returns at its first await, so this handler never waits for
			// it; Upload reports its own errors.
			Upload(video, row);
		}

		private static async void Upload(VideoData video, UploadRow row) {
			try {
				UserCredential credential;
				using (var stream = new FileStream(video.authPath, FileMode.Open, FileAccess.Read)) {
					// FileDataStore keeps the granted token under Google.Apis.Auth in the user's
					// application data, keyed "user", so later uploads can skip the browser
					// consent.
					credential = await GoogleWebAuthorizationBroker.AuthorizeAsync(GoogleClientSecrets.Load(stream).Secrets,
						new[] { YouTubeService.Scope.YoutubeUpload }, "user", CancellationToken.None, new FileDataStore("Google.Apis.Auth"));
				}
				var youtubeService = new YouTubeService(new BaseClientService.Initializer() {
					HttpClientInitializer = credential,
					ApplicationName = "PuttVis3D"
				});

				var upload = new Video();
				upload.Snippet = new VideoSnippet();
				upload.Snippet.Title = video.name;
				upload.Snippet.Description = video.description;
				upload.Snippet.Tags = video.tags;
				upload.Snippet.CategoryId = video.category.ToString();
				upload.Status = new VideoStatus();
				upload.Status.PrivacyStatus = video.privacey;

				using (var fileStream = new FileStream(video.filePath, FileMode.Open, FileAccess.Read)) {
					var request = youtubeService.Videos.Insert(upload, "snippet,status", fileStream, "video/*");
					//raised on the upload's thread
					request.ProgressChanged += progress => {
						video.progress = (int)progress.BytesSent;
						// BeginInvoke hands the update to the row's UI thread without blocking the
						// upload; rows whose window was closed are skipped.
						if (!row.IsDisposed)
							row.BeginInvoke((Action)(() => row.ProgressSetValue(video.progress)));
					};
					// Fires with the created video when the upload is done, giving its watch link.
					request.ResponseReceived += v => video.link = "https://www.youtube.com/watch?v=" + v.Id;
					IUploadProgress result = await request.UploadAsync();
					// UploadAsync reports failure in its result instead of throwing, so the
					// exception is rethrown here to reach the catch.
					if (result.Status == UploadStatus.Failed)
						throw result.Exception;
				}
				// Runs on the UI thread, because the awaits resume on the WinForms context
				// captured in the click handler.
				row.enableButtons();
			} catch (Exception exc) {
				MessageBox.Show("Upload of " + video.name + " failed: " + exc.Message);
			}
		}

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			ComponentResourceManager resources = new ComponentResourceManager(typeof(YoutubePostPopup));
			this.label_title = new Label();
			this.textBox_title = new TextBox();
			this.label_description = new Label();
			this.textBox_description = new TextBox();
			this.label_privacy = new Label();
			this.comboBox_privacy = new ComboBox();
			this.label_category = new Label();
			this.comboBox_category = new ComboBox();
			this.label_tags = new Label();
			this.textBox_tags = new TextBox();
			this.button_upload = new Button();
			this.linkLabel_signout = new LinkLabel();
			this.SuspendLayout();

			this.label_title.AutoSize = true;
			this.label_title.Location = new Point(20, 15);
			this.label_title.Name = "label_title";
			this.label_title.Text = "Title:";

			this.textBox_title.Location = new Point(100, 12);
			this.textBox_title.MaxLength = 100;
			this.textBox_title.Name = "textBox_title";
			this.textBox_title.Size = new Size(400, 20);
			this.textBox_title.TabIndex = 0;

			this.label_description.AutoSize = true;
			this.label_description.Location = new Point(20, 45);
			this.label_description.Name = "label_description";
			this.label_description.Text = "Description:";

			this.textBox_description.Location = new Point(100, 42);
			this.textBox_description.Multiline = true;
			this.textBox_description.Name = "textBox_description";
			this.textBox_description.Size = new Size(400, 80);
			this.textBox_description.TabIndex = 1;
			this.textBox_description.Text = "#putting #PuttLab #3DPutt";

			this.label_privacy.AutoSize = true;
			this.label_privacy.Location = new Point(20, 135);
			this.label_privacy.Name = "label_privacy";
			this.label_privacy.Text = "Privacy:";

			this.comboBox_privacy.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBox_privacy.Items.AddRange(new object[] { "public", "unlisted", "private" });
			this.comboBox_privacy.Location = new Point(100, 132);
			this.comboBox_privacy.Name = "comboBox_privacy";
			this.comboBox_privacy.Size = new Size(150, 21);
			this.comboBox_privacy.TabIndex = 2;

			this.label_category.AutoSize = true;
			this.label_category.Location = new Point(20, 165);
			this.label_category.Name = "label_category";
			this.label_category.Text = "Category:";

			this.comboBox_category.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBox_category.Items.AddRange(new object[] { "Sports", "People & Blogs", "Howto & Style", "Education" });
			this.comboBox_category.Location = new Point(100, 162);
			this.comboBox_category.Name = "comboBox_category";
			this.comboBox_category.Size = new Size(150, 21);
			this.comboBox_category.TabIndex = 3;

			this.label_tags.AutoSize = true;
			this.label_tags.Location = new Point(20, 195);
			this.label_tags.Name = "label_tags";
			this.label_tags.Text = "Tags:";

			this.textBox_tags.Location = new Point(100, 192);
			this.textBox_tags.Name = "textBox_tags";
			this.textBox_tags.Size = new Size(400, 20);
			this.textBox_tags.TabIndex = 4;
			this.textBox_tags.Text = "putting, PuttLab, 3DPutt";

			this.button_upload.Location = new Point(405, 225);
			this.button_upload.Name = "button_upload";
			this.button_upload.Size = new Size(95, 24);
			this.button_upload.TabIndex = 5;
			this.button_upload.Text = "Upload";
			this.button_upload.UseVisualStyleBackColor = true;
			this.button_upload.Click += new EventHandler(this.button_upload_Click);

			this.linkLabel_signout.AutoSize = true;
			this.linkLabel_signout.Location = new Point(20, 231);
			this.linkLabel_signout.Name = "linkLabel_signout";
			this.linkLabel_signout.TabIndex = 6;
			this.linkLabel_signout.TabStop = true;
			this.linkLabel_signout.Text = "(SignOut)";
			this.linkLabel_signout.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabel_signout_LinkClicked);

			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(520, 262);
			this.Controls.Add(this.label_title);
			this.Controls.Add(this.textBox_title);
			this.Controls.Add(this.label_description);
			this.Controls.Add(this.textBox_description);
			this.Controls.Add(this.label_privacy);
			this.Controls.Add(this.comboBox_privacy);
			this.Controls.Add(this.label_category);
			this.Controls.Add(this.comboBox_category);
			this.Controls.Add(this.label_tags);
			this.Controls.Add(this.textBox_tags);
			this.Controls.Add(this.button_upload);
			this.Controls.Add(this.linkLabel_signout);
			this.Icon = (Icon)resources.GetObject("$this.Icon");
			this.Name = "YoutubePostPopup";
			this.Text = "YouTube";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
