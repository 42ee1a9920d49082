/*
 * A window that posts the given picture as a tweet from the stored Twitter account. The
 * constructor copies the tokens and names from TwitterInterface.userData and sets them as
 * Tweetinvi credentials. It then fills the name label, preview image and remaining-character
 * counter. Editing the text refreshes the counter. The Tweet button builds a tweet from the box
 * text, attaches the picture bytes and publishes it, closing the window only on success.
 * InitializeComponent must run first, because every later step writes to controls it creates.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Tweetinvi;
using Tweetinvi.Core.Interfaces;

namespace SocialMedia.platforms.twitter
{
	public class TwitterPostPopup : Form
	{
		private string user_name;
		private string user_account;

		private string text;

		private ILoggedUser twitter_user;

		private byte[] picture;

		private IContainer components;
		private LinkLabel linkLabel_signout;
		private Label label_name;
		private Label label_hallo;
		private Button button_tweet;
		private Label label_counter;
		private Label label_tweet;
		private TextBox textBox_message;
		private PictureBox pictureBox_tweet;
		private LinkLabel linkLabel_account;

		private string access_token = "";
		private string access_token_secret = "";

		public TwitterPostPopup(byte[] picture) {
			InitializeComponent();
			this.picture = picture;

			this.access_token = TwitterInterface.userData.access_token;
			this.access_token_secret = TwitterInterface.userData.access_token_secret;
			this.user_name = TwitterInterface.userData.user_name;
			this.user_account = TwitterInterface.userData.user_account;

			this.label_name.Text = user_name + " (@" + user_account + ")";
			// Credentials are set before GetLoggedUser so that the lookup runs as this account.
			TwitterCredentials.SetCredentials(this.access_token, this.access_token_secret, TwitterInterface.consumer_key, TwitterInterface.consumer_secret);
			this.twitter_user = User.GetLoggedUser();

			this.pictureBox_tweet.Image = Share.ByteArrayToImage(picture);
			// The counter starts from the preset text, for example a 40-character default leaves
			// 100.
			this.label_counter.Text = (140 - this.textBox_message.Text.Length) + "";
			// Puts the caret after the preset text so typing appends to it instead of replacing
			// it.
			this.textBox_message.Select(this.textBox_message.Text.Length, 0);
		}

		private void textBox_message_TextChanged(object sender, EventArgs e) {
			// MaxLength is 140, so typing normally keeps this true and the counter never goes
			// below zero.
			if (this.textBox_message.Text.Length <= 140) {
				this.text = this.textBox_message.Text;
				this.label_counter.Text = (140 - this.textBox_message.Text.Length) + "";
			}
		}

		private void linkLabel_signout_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
			TwitterInterface.signOut();
		}


		private void button_tweet_Click(object sender, EventArgs e) {

			ITweet tweet = Tweet.CreateTweet(this.textBox_message.Text);
			tweet.AddMedia(picture);
			// Publish reports success as a bool; on false the window stays open so the user can
			// try again.
			bool upload_done = tweet.Publish();

			if (upload_done) {
				MessageBox.Show("Upload Finish!");
				// Closed, not disposed, inside its own handler (see TwitterInterface.LoggedIn): Post disposes it.
				this.Close();
			} else {
				MessageBox.Show("Not uploaded!");
			}
		}

		private void linkLabel_account_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
			// Builds the profile address from the stored account name and opens it with the
			// default handler.
			System.Diagnostics.Process.Start("https://twitter.com/" + TwitterInterface.userData.user_account);
		}

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			ComponentResourceManager resources = new ComponentResourceManager(typeof(TwitterPostPopup));
			this.linkLabel_signout = new LinkLabel();
			this.label_name = new Label();
			this.label_hallo = new Label();
			this.button_tweet = new Button();
			this.label_counter = new Label();
			this.label_tweet = new Label();
			this.textBox_message = new TextBox();
			this.pictureBox_tweet = new PictureBox();
			this.linkLabel_account = new LinkLabel();
			((ISupportInitialize)(this.pictureBox_tweet)).BeginInit();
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

			this.button_tweet.Location = new Point(529, 28);
			this.button_tweet.Name = "button_tweet";
			this.button_tweet.Size = new Size(95, 24);
			this.button_tweet.TabIndex = 13;
			this.button_tweet.Text = "Tweet";
			this.button_tweet.UseVisualStyleBackColor = true;
			this.button_tweet.Click += new EventHandler(this.button_tweet_Click);

			this.label_counter.AutoSize = true;
			this.label_counter.Location = new Point(599, 77);
			this.label_counter.Name = "label_counter";
			this.label_counter.Size = new Size(25, 13);
			this.label_counter.TabIndex = 12;
			this.label_counter.Text = "140";

			this.label_tweet.AutoSize = true;
			this.label_tweet.Location = new Point(20, 60);
			this.label_tweet.Name = "label_tweet";
			this.label_tweet.Size = new Size(40, 13);
			this.label_tweet.TabIndex = 11;
			this.label_tweet.Text = "Tweet:";

			this.textBox_message.Location = new Point(66, 57);
			this.textBox_message.MaxLength = 140;
			this.textBox_message.Name = "textBox_message";
			this.textBox_message.Size = new Size(558, 20);
			this.textBox_message.TabIndex = 10;
			this.textBox_message.Text = "#putting with @MiveVio #PuttLab #3DPutt ";
			this.textBox_message.TextChanged += new EventHandler(this.textBox_message_TextChanged);

			this.pictureBox_tweet.Location = new Point(12, 93);
			this.pictureBox_tweet.Name = "pictureBox_tweet";
			this.pictureBox_tweet.Size = new Size(612, 350);
			this.pictureBox_tweet.SizeMode = PictureBoxSizeMode.Zoom;
			this.pictureBox_tweet.TabIndex = 19;
			this.pictureBox_tweet.TabStop = false;

			this.linkLabel_account.AutoSize = true;
			this.linkLabel_account.Location = new Point(180, 36);
			this.linkLabel_account.Name = "linkLabel_account";
			this.linkLabel_account.Size = new Size(96, 13);
			this.linkLabel_account.TabIndex = 20;
			this.linkLabel_account.TabStop = true;
			this.linkLabel_account.Text = "go to your account";
			this.linkLabel_account.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabel_account_LinkClicked);

			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(636, 455);
			this.Controls.Add(this.linkLabel_account);
			this.Controls.Add(this.pictureBox_tweet);
			this.Controls.Add(this.linkLabel_signout);
			this.Controls.Add(this.label_name);
			this.Controls.Add(this.label_hallo);
			this.Controls.Add(this.button_tweet);
			this.Controls.Add(this.label_counter);
			this.Controls.Add(this.label_tweet);
			this.Controls.Add(this.textBox_message);
			this.Icon = (Icon)resources.GetObject("$this.Icon");
			this.Name = "TwitterPostPopup";
			this.Text = "Twitter";
			((ISupportInitialize)(this.pictureBox_tweet)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
