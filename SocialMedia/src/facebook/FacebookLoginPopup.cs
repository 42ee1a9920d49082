/*
 * Signs a user in to Facebook through an embedded browser and turns the code shown there into a
 * stored login. The constructor opens the OAuth dialog for the app's client id; the send button is
 * enabled only while the text box holds non-blank text. Sending exchanges the code for an access
 * token, fetches the user's id and name, writes them to a file in the share folder and passes them
 * to FacebookInterface.LoggedIn.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SocialMedia.platforms.facebook
{
	public class FacebookLoginPopup : Form
	{
		private IContainer components;
		private Label label1;
		private Button button_send;
		private TextBox textBox_code;
		private WebBrowser webBrowser;
		private Label label2;

		public FacebookLoginPopup() {
			InitializeComponent();
			// Starts disabled because the code box is empty; textBox_code_TextChanged enables it
			// once text is typed.
			button_send.Enabled = false;
			webBrowser.Navigate(FacebookGraph.url + "dialog/oauth?client_id=" + Uri.EscapeDataString(FacebookInterface.clientID));
		}

		/// <summary>
		/// Trades the login code the page showed for a token, asks for the user's name and id,
		/// saves them and goes on to post; a failure is shown and the popup stays for another code.
		/// </summary>
		private void button_send_Click(object sender, EventArgs e) {
			var userData = new FacebookUserData();
			try {
				// The client id and the trimmed code are URL-escaped before going into the query
				// string.
				userData.access_token = (string)FacebookGraph.call("oauth/access_token?client_id=" + Uri.EscapeDataString(FacebookInterface.clientID)
					+ "&code=" + Uri.EscapeDataString(textBox_code.Text.Trim()))["access_token"];
				var me = FacebookGraph.call("me?fields=id,name&access_token=" + Uri.EscapeDataString(userData.access_token));
				userData.user_name = (string)me["name"];
				userData.user_id = (string)me["id"];
			} catch (Exception exc) {
				// GetBaseException shows the innermost error's message.
				MessageBox.Show("Login failed: " + exc.GetBaseException().Message);
				return;
			}

			var bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();

			// FileMode.Create replaces any previously saved login file.
			using (var stream = new System.IO.FileStream(Share.ShareFolderPath + @"UserData_facebook.bin", System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.None)) {
				bf.Serialize(stream, userData);
			}

			FacebookInterface.LoggedIn(userData);
		}

		private void textBox_code_TextChanged(object sender, EventArgs e) {
			button_send.Enabled = textBox_code.Text.Trim().Length > 0;
		}

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			ComponentResourceManager resources = new ComponentResourceManager(typeof(FacebookLoginPopup));
			this.label1 = new Label();
			this.button_send = new Button();
			this.textBox_code = new TextBox();
			this.webBrowser = new WebBrowser();
			this.label2 = new Label();
			this.SuspendLayout();

			this.label1.AutoSize = true;
			this.label1.Location = new Point(12, 10);
			this.label1.Name = "label1";
			this.label1.Size = new Size(32, 13);
			this.label1.TabIndex = 7;
			this.label1.Text = "Code";

			this.button_send.Location = new Point(622, 7);
			this.button_send.Name = "button_send";
			this.button_send.Size = new Size(67, 20);
			this.button_send.TabIndex = 6;
			this.button_send.Text = "send";
			this.button_send.UseVisualStyleBackColor = true;
			this.button_send.Click += new EventHandler(this.button_send_Click);

			this.textBox_code.Location = new Point(52, 7);
			this.textBox_code.Name = "textBox_code";
			this.textBox_code.Size = new Size(564, 20);
			this.textBox_code.TabIndex = 5;
			this.textBox_code.TextChanged += new EventHandler(this.textBox_code_TextChanged);

			this.webBrowser.Dock = DockStyle.Bottom;
			this.webBrowser.Location = new Point(0, 56);
			this.webBrowser.MinimumSize = new Size(20, 20);
			this.webBrowser.Name = "webBrowser";
			this.webBrowser.Size = new Size(787, 462);
			this.webBrowser.TabIndex = 4;

			this.label2.AutoSize = true;
			this.label2.Location = new Point(12, 40);
			this.label2.Name = "label2";
			this.label2.Size = new Size(330, 13);
			this.label2.TabIndex = 8;
			this.label2.Text = "Please login with your Facebook account and type the code shown:";

			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(787, 518);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.button_send);
			this.Controls.Add(this.textBox_code);
			this.Controls.Add(this.webBrowser);
			this.Icon = (Icon)resources.GetObject("$this.Icon");
			this.Name = "FacebookLoginPopup";
			this.Text = "Facebook";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
