/*
 * Shows the picture it is given next to a message box prefilled with hashtags, and on Post sends
 * both to the signed-in user's photos through FacebookGraph.call. It reads the user name and
 * access token from FacebookInterface.userData, so userData must be set before the popup is built.
 * Sign-out is handed to FacebookInterface.signOut.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Net.Http;
using System.Windows.Forms;

namespace SocialMedia.platforms.facebook
{
	public class FacebookPostPopup : Form
	{
		private byte[] picture;

		private IContainer components;
		private LinkLabel linkLabel_signout;
		private Label label_name;
		private Label label_hallo;
		private Button button_post;
		private Label label_message;
		private TextBox textBox_message;
		private PictureBox pictureBox_post;

		public FacebookPostPopup(byte[] picture) {
			InitializeComponent();
			this.picture = picture;
			this.label_name.Text = FacebookInterface.userData.user_name;
			this.pictureBox_post.Image = Share.ByteArrayToImage(picture);
			// Puts the caret after the prefilled hashtags, so typing adds to them.
			this.textBox_message.Select(this.textBox_message.Text.Length, 0);
		}

		private void linkLabel_signout_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
			FacebookInterface.signOut();
		}

		/// <summary>
		/// Posts the picture with the message to the user's photos.
		/// </summary>
		private void button_post_Click(object sender, EventArgs e) {
			try {
				using (var form = new MultipartFormDataContent()) {
					form.Add(new StringContent(this.textBox_message.Text), "message");
					form.Add(new ByteArrayContent(picture), "source", "picture.jpg");
					// The token goes in the query string, so it is escaped; a + or & in it would
					// otherwise break the URL.
					FacebookGraph.call("me/photos?access_token=" + Uri.EscapeDataString(FacebookInterface.userData.access_token), form);
				}
			} catch (Exception exc) {
				// On failure the popup stays open so the user can retry, and GetBaseException
				// shows the innermost cause.
				MessageBox.Show("Not uploaded! " + exc.GetBaseException().Message);
				return;
			}
			MessageBox.Show("Upload Finish!");
			// Closed, not disposed, inside its own handler (see FacebookInterface.LoggedIn): post disposes it.
			this.Close();
		}

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			ComponentResourceManager resources = new ComponentResourceManager(typeof(FacebookPostPopup));
			this.linkLabel_signout = new LinkLabel();
			this.label_name = new Label();
			this.label_hallo = new Label();
			this.button_post = new Button();
			this.label_message = new Label();
			this.textBox_message = new TextBox();
			this.pictureBox_post = new PictureBox();
			((ISupportInitialize)(this.pictureBox_post)).BeginInit();
			this.SuspendLayout();

			this.linkLabel_signout.AutoSize = true;
			this.linkLabel_signout.Location = new Point(20, 28);
			this.linkLabel_signout.Name = "linkLabel_signout";
			this.linkLabel_signout.Size = new Size(51, 13);
			this.linkLabel_signout.TabIndex = 18;
			this.linkLabel_signout.TabStop = true;
			this.linkLabel_signout.Text = "(SignOut)";
			this.linkLabel_signout.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabel_signout_LinkClicked);

			this.label_name.AutoSize = true;
			this.label_name.Location = new Point(57, 15);
			this.label_name.Name = "label_name";
			this.label_name.Size = new Size(35, 13);
			this.label_name.TabIndex = 17;
			this.label_name.Text = "label3";

			this.label_hallo.AutoSize = true;
			this.label_hallo.Location = new Point(20, 15);
			this.label_hallo.Name = "label_hallo";
			this.label_hallo.Size = new Size(31, 13);
			this.label_hallo.TabIndex = 16;
			this.label_hallo.Text = "Hello";

			this.button_post.Location = new Point(529, 28);
			this.button_post.Name = "button_post";
			this.button_post.Size = new Size(95, 24);
			this.button_post.TabIndex = 13;
			this.button_post.Text = "Post";
			this.button_post.UseVisualStyleBackColor = true;
			this.button_post.Click += new EventHandler(this.button_post_Click);

			this.label_message.AutoSize = true;
			this.label_message.Location = new Point(20, 60);
			this.label_message.Name = "label_message";
			this.label_message.Size = new Size(53, 13);
			this.label_message.TabIndex = 11;
			this.label_message.Text = "Message:";

			this.textBox_message.Location = new Point(79, 57);
			this.textBox_message.Name = "textBox_message";
			this.textBox_message.Size = new Size(545, 20);
			this.textBox_message.TabIndex = 10;
			this.textBox_message.Text = "#putting #PuttLab #3DPutt ";

			this.pictureBox_post.Location = new Point(12, 93);
			this.pictureBox_post.Name = "pictureBox_post";
			this.pictureBox_post.Size = new Size(612, 350);
			this.pictureBox_post.SizeMode = PictureBoxSizeMode.Zoom;
			this.pictureBox_post.TabIndex = 19;
			this.pictureBox_post.TabStop = false;

			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(636, 455);
			this.Controls.Add(this.pictureBox_post);
			this.Controls.Add(this.linkLabel_signout);
			this.Controls.Add(this.label_name);
			this.Controls.Add(this.label_hallo);
			this.Controls.Add(this.button_post);
			this.Controls.Add(this.label_message);
			this.Controls.Add(this.textBox_message);
			this.Icon = (Icon)resources.GetObject("$this.Icon");
			this.Name = "FacebookPostPopup";
			this.Text = "Facebook";
			((ISupportInitialize)(this.pictureBox_post)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
