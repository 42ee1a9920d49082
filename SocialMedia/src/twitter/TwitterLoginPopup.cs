/*
 * Runs Twitter's PIN sign-in. The constructor makes temporary application credentials from
 * TwitterInterface's consumer key and secret and opens the authorization page in the embedded
 * browser, which shows the user a PIN. Send trades that PIN for access credentials and makes them
 * Tweetinvi's current credentials. It then fills TwitterInterface.userData from the logged-in
 * user, saves it with BinaryFormatter as UserData_twitter.bin in the share folder, and only after
 * that calls TwitterInterface.LoggedIn.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Tweetinvi;
using Tweetinvi.Core.Interfaces;
using Tweetinvi.Core.Interfaces.Credentials;
using Tweetinvi.Core.Interfaces.WebLogic;

namespace SocialMedia.platforms.twitter
{
	public class TwitterLoginPopup : Form
	{
		private ILoggedUser twitter_user;

		public ITemporaryCredentials applicationCredentials;

		private IContainer components;
		private Label label1;
		private Button button_send;
		private TextBox textBox_pin;
		private WebBrowser webBrowser;
		private Label label2;

		public TwitterLoginPopup() {
			InitializeComponent();
			// Send stays disabled until the PIN box is first edited. Nothing disables it again,
			// even if the box is emptied.
			button_send.Enabled = false;
			applicationCredentials = CredentialsCreator.GenerateApplicationCredentials(TwitterInterface.consumer_key, TwitterInterface.consumer_secret);

			string authorizationURL = CredentialsCreator.GetAuthorizationURL(applicationCredentials);

			webBrowser.Navigate(authorizationURL);
		}

		private void button_send_Click(object sender, EventArgs e) {
			var pin = textBox_pin.Text;
			// The PIN is checked against the same applicationCredentials that built the
			// authorization URL, so that object must not be replaced in between.
			var credentials = CredentialsCreator.GetCredentialsFromVerifierCode(pin, applicationCredentials);
			// A wrong PIN gives no credentials: the popup stays open for another one.
			if (credentials == null) {
				MessageBox.Show("Login failed: the PIN was not accepted.");
				return;
			}

			TwitterCredentials.SetCredentials(credentials.AccessToken, credentials.AccessTokenSecret, TwitterInterface.consumer_key, TwitterInterface.consumer_secret);

			twitter_user = User.GetLoggedUser(credentials);

			TwitterInterface.userData = new TwitterUserData();
			TwitterInterface.userData.access_token = credentials.AccessToken;
			TwitterInterface.userData.access_token_secret = credentials.AccessTokenSecret;
			TwitterInterface.userData.user_name = twitter_user.Name;
			TwitterInterface.userData.user_account = twitter_user.ScreenName;
			TwitterInterface.userData.user_id = twitter_user.UserIdentifier.IdStr;

			var bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();

			// FileMode.Create overwrites any login saved earlier.
			using (var stream = new System.IO.FileStream(Share.ShareFolderPath + @"UserData_twitter.bin", System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.None)) {
				bf.Serialize(stream, TwitterInterface.userData);
			}

			TwitterInterface.LoggedIn(TwitterInterface.userData);
		}

		private void textBox_pin_TextChanged(object sender, EventArgs e) {
			button_send.Enabled = true;
		}

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			ComponentResourceManager resources = new ComponentResourceManager(typeof(TwitterLoginPopup));
			this.label1 = new Label();
			this.button_send = new Button();
			this.textBox_pin = new TextBox();
			this.webBrowser = new WebBrowser();
			this.label2 = new Label();
			this.SuspendLayout();

			this.label1.AutoSize = true;
			this.label1.Location = new Point(21, 10);
			this.label1.Name = "label1";
			this.label1.Size = new Size(25, 13);
			this.label1.TabIndex = 7;
			this.label1.Text = "PIN";

			this.button_send.Location = new Point(622, 7);
			this.button_send.Name = "button_send";
			this.button_send.Size = new Size(67, 20);
			this.button_send.TabIndex = 6;
			this.button_send.Text = "send";
			this.button_send.UseVisualStyleBackColor = true;
			this.button_send.Click += new EventHandler(this.button_send_Click);

			this.textBox_pin.Location = new Point(52, 7);
			this.textBox_pin.Name = "textBox_pin";
			this.textBox_pin.Size = new Size(564, 20);
			this.textBox_pin.TabIndex = 5;
			this.textBox_pin.TextChanged += new EventHandler(this.textBox_pin_TextChanged);

			this.webBrowser.Dock = DockStyle.Bottom;
			this.webBrowser.Location = new Point(0, 56);
			this.webBrowser.MinimumSize = new Size(20, 20);
			this.webBrowser.Name = "webBrowser";
			this.webBrowser.Size = new Size(787, 462);
			this.webBrowser.TabIndex = 4;

			this.label2.AutoSize = true;
			this.label2.Location = new Point(12, 40);
			this.label2.Name = "label2";
			this.label2.Size = new Size(189, 13);
			this.label2.TabIndex = 8;
			this.label2.Text = "Please login with your Twitter account:";

			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(787, 518);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.button_send);
			this.Controls.Add(this.textBox_pin);
			this.Controls.Add(this.webBrowser);
			this.Icon = (Icon)resources.GetObject("$this.Icon");
			this.Name = "TwitterLoginPopup";
			this.Text = "Twitter";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
