/*
 * Walks the user through an update check and an optional download. The constructor wires the
 * shared WebClient's progress and completion events and shows when the last check happened. The
 * check button asks UpdateCheck for the latest version and compares it with the running assembly's
 * version. The update button then downloads an installer asynchronously, and the completion
 * handler either starts it or deletes it. DialogResult reports the outcome: Yes when the installer
 * was started, Cancel when an offered update was not taken or the check was skipped, OK otherwise.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using System.Net;
using System.IO;

namespace PuttVis3D.GUI.Dialogs
{
    public partial class UpdateCheckDialog : Form
    {

        /// <summary>
        /// Filled from UpdateCheck.Website during a successful check and used as the download
        /// address; it stays empty until then.
        /// </summary>
        private string _updateServer = "";
        private string _downloadPath = "";
        private string _downloadFile = "";

        private int _updateDays;

        public bool skipFlag = false;
        // The update check XML address: the UpdateCheckUrl setting of the program's .config (see stubs/UpdateServer).
        internal static string UpdateCheckUrl = System.Configuration.ConfigurationManager.AppSettings["UpdateCheckUrl"] ?? "http://updates.example/updatecheck/3dputt_updatecheck.xml";
        /// <summary>
        /// One WebClient serves both the probe request and the async download.
        /// </summary>
        private WebClient _webClient = new WebClient();

        // constructor:  lastUpdate (#days since last update), updateDays (last updates..), download path
        public UpdateCheckDialog(int lastUpdate, int updateDays, string downloadPath)
        {
              _updateDays = updateDays; 
              _downloadPath = downloadPath;
            
            // Handlers are attached before any download can start, so no progress or completion
            // event is missed.
            _webClient.DownloadFileCompleted += new System.ComponentModel.AsyncCompletedEventHandler(Completed);
            _webClient.DownloadProgressChanged += new System.Net.DownloadProgressChangedEventHandler(ProgressChanged);
     
            InitializeComponent();
            
            groupBox1.Visible = false;
            label_NoUpdate.Visible = false;
            button_UpdateNow.Visible = false;

            // A lastUpdate of 0 means no earlier check; any other value selects the "days ago"
            // text.
            if (lastUpdate != 0)
            { label_UpdateText.Text = String.Format(
            "Last update check was done {0} days ago\n\nCheck for new updates now?"
                  , _updateDays);
            }
            else
            { 
            label_UpdateText.Text = String.Format(
            "No update check done so far.\n\nCheck for new updates now?"
                  , _updateDays);
            }

            this.BringToFront();
            this.Activate();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                _webClient.DownloadFileCompleted -= new System.ComponentModel.AsyncCompletedEventHandler(Completed);
                _webClient.DownloadProgressChanged -= new System.Net.DownloadProgressChangedEventHandler(ProgressChanged);
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void button_CheckUpdates_Click(object sender, EventArgs e)
        {
            // Disabling the start controls prevents a second check or a skip while this one runs,
            // leaving Close as the only exit.
            button_CheckUpdates.Enabled = false;
            button_Skip.Enabled = false;
            checkBox_CheckAgain.Enabled = false;
            button_Cancel.Enabled = true;
            panel1.Enabled = false;
            
            groupBox1.Visible = true;
            label_Status.Text = "Checking for updates now - please wait....";

            
            try
            {
                PuttVis3D.Utils.UpdateCheck checkUpdate = new PuttVis3D.Utils.UpdateCheck(UpdateCheckUrl);

                string _newVersion = checkUpdate.LatestVersion;

                // The server's version must be exactly four characters; anything else is reported
                // as invalid without further parsing.
                if (_newVersion.Length != 4)
                {
                    label_Status.Text = "Updates check failed - invalid information from update server.";
                }
                else
                {
                    var currentVersion = System.Reflection.Assembly.GetAssembly(typeof(Program)).GetName().Version;
                    int currItems = Convert.ToInt32(currentVersion.ToString().Replace(".",""));  // vermindert items to convert in acutal int
                    // A non-numeric server value throws here and is reported by the catch below.
                    int newVerNumber = Convert.ToInt32(_newVersion);

                    _updateServer = checkUpdate.Website;

                    label_Status.Text = "Update information:";
                    label_UpdateResult1.Text = String.Format("Your current version: {0}", currItems);
                    label_UpdateResult2.Text = String.Format("Available update: {0}", _newVersion);            

                    if (newVerNumber > currItems)
                        button_UpdateNow.Visible = true;
                    else
                    {
                        label_NoUpdate.Visible = true;
                        pictureBox_UpToDate.Visible = true;
                    }
                }

            }
            catch
            {
                // Any exception from the request or the parsing ends here with this same message.
                label_Status.Text = "Updates check failed - please check your internet connection."; 
            }

            progressBar1.Visible = false;
        }


        private void button_StopDownload_Click(object sender, EventArgs e)
        {
            // Cancelling makes Completed run with Cancelled set, which removes the partial file.
            _webClient.CancelAsync();
        }

        private void button_Cancel_Click(object sender, EventArgs e)
        {
            // A visible update button means a newer version was found but not installed, which the
            // caller sees as Cancel.
            if (button_UpdateNow.Visible)
            { DialogResult = DialogResult.Cancel; }
            else
            { DialogResult = DialogResult.OK; }
            
            
            
            this.Close();

        }

        private void button_Skip_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            this.Close();

        }
        private void button_UpdateNow_Click(object sender, EventArgs e)
        {

            this.UseWaitCursor = true;

            // The target folder must already exist; otherwise the method stops before changing any
            // download controls.
            if (!Directory.Exists(_downloadPath))
            {
                System.Windows.Forms.MessageBox.Show("Download folder does not exist\n", "Error"
                                , MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.UseWaitCursor = false;
                return;
            }

            // The installer is always saved under one fixed name inside the given folder.
            _downloadFile = _downloadPath + @"\3dputtupdate.exe";

            // make sure not older update file does exist
            if (File.Exists(_downloadFile)) { File.Delete(_downloadFile); }
            
            progressBar_Download.Visible = true;
            button_StopDownload.Visible = true;
            label_downloading.Visible = true;
            button_UpdateNow.Enabled = false;
            button_Cancel.Enabled = false;


            try
            {
                // A blocking request to the same address turns an unreachable server into an
                // exception here, before the async download starts.
                _webClient.OpenRead(new Uri(_updateServer)).Close();  // for proper DownloadFileAsync later

                _webClient.CancelAsync();
                
                // DownloadFileAsync returns at once, and results arrive in ProgressChanged and
                // Completed.
                _webClient.DownloadFileAsync(new System.Uri(_updateServer), _downloadFile);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("Error occured while trying to download update file.\n\nError description:\n"
                                                                + ex.Message, "Error"
                                , MessageBoxButtons.OK, MessageBoxIcon.Error);

                this.UseWaitCursor = false;
                // A failed start closes the whole dialog with Cancel instead of returning to the
                // offer.
                DialogResult = DialogResult.Cancel;
                this.Close();
            }

            this.UseWaitCursor = false;

        }

        private void ProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            // ProgressPercentage runs from 0 to 100, matching the progress bar's default range.
            progressBar_Download.Value = e.ProgressPercentage;

        }

        // The event that will fire whenever the async download completes or is cancelled
        private void Completed(object sender, AsyncCompletedEventArgs e)
        {

            // The download controls are hidden and Close is re-enabled for every outcome before
            // the result is examined.
            progressBar_Download.Visible = false;
		    button_StopDownload.Visible = false;
		    label_downloading.Visible = false;
		    button_Cancel.Enabled = true;

            // A cancelled download leaves the update button enabled so the user can try again.
            if (e.Cancelled) 
            {
             	// delete the file if exists
    			if (File.Exists(_downloadFile)) {File.Delete(_downloadFile);}
    			
    			button_UpdateNow.Enabled = true;
    		    System.Windows.Forms.MessageBox.Show("Download cancelled by user.", "Download cancelled"
    		                            , MessageBoxButtons.OK, MessageBoxIcon.Information);
    			return;
            }

            // A failed download (network or server error) leaves no file to start.
            if (e.Error != null)
            {
                if (File.Exists(_downloadFile)) {File.Delete(_downloadFile);}

                button_UpdateNow.Enabled = true;
                System.Windows.Forms.MessageBox.Show("Error occured while trying to download update file.\n\nError description:\n"
                                                                + e.Error.Message, "Error"
                                , MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The user is asked only after a clean download. Yes starts the file and returns Yes,
            // while No deletes it and returns Cancel.
            if (System.Windows.Forms.MessageBox.Show("Download completed!\nDo you want to start the update process now?"
            			  , "Start update?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) 
            												     == System.Windows.Forms.DialogResult.Yes)
			{
				 Process myProc = new Process();
				 myProc.StartInfo.FileName = _downloadFile;

				 myProc.Start();
				 DialogResult = DialogResult.Yes;
                 Close();
                 return;
			}
            else
			{
				// delete the file if exists
			   if (File.Exists(_downloadFile)) {File.Delete(_downloadFile);}
			   DialogResult = DialogResult.Cancel;
			   Close();
			}

        }


        private void checkBox_CheckAgain_CheckedChanged(object sender, EventArgs e)
        {
            // skipFlag always matches the box; the dialog does nothing else with it and leaves it
            // for the caller to read.
            skipFlag = checkBox_CheckAgain.Checked;
           }

    }

}
