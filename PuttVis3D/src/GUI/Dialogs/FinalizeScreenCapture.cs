using System;
using System.IO;
using System.Windows.Forms;

namespace PuttVis3D.GUI.Dialogs
{
    /// <summary>
    /// Asks where to save a finished recording. OK gives a checked OutputFileName (its folder exists,
    /// replacing an existing file was confirmed); the caller moves the temp file there, and deletes it
    /// on Cancel.
    /// </summary>
    public partial class FinalizeScreenCapture : Form
    {
        private readonly string extension_;
        private readonly string defaultFolder_;
        private readonly string tempFilePath_;

        public FinalizeScreenCapture(string tempFilePath, string defaultFolder)
        {
            InitializeComponent();
            tempFilePath_ = tempFilePath;
            extension_ = Path.GetExtension(tempFilePath);
            defaultFolder_ = defaultFolder ?? "";
            var tempFile = new FileInfo(tempFilePath);
            labelInfo.Text = String.Format("The recording is finished ({0:0.0} MB). Save it as:",
                                           tempFile.Exists ? tempFile.Length / (1024.0 * 1024.0) : 0.0);
            textBoxFileName.Text = Path.Combine(defaultFolder_, "Screen recording " + DateTime.Now.ToString("yyyy-MM-dd HH-mm-ss") + extension_);
        }

        public string OutputFileName { get; private set; }

        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            using (var dlg = new SaveFileDialog
            {
                InitialDirectory = defaultFolder_,
                FileName = Path.GetFileName(textBoxFileName.Text),
                Filter = String.Format("Video (*{0})|*{0}|All files (*.*)|*.*", extension_),
                OverwritePrompt = false
            })
            {
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    textBoxFileName.Text = dlg.FileName;
                }
            }
        }

        /// <summary>
        /// Uploads a copy of the recording, since the caller moves or deletes the temp file when
        /// this dialog closes.
        /// </summary>
        private void buttonYouTube_Click(object sender, EventArgs e)
        {
            var copy = Path.Combine(Path.GetDirectoryName(tempFilePath_), "upload " + Guid.NewGuid() + extension_);
            File.Copy(tempFilePath_, copy);
            SocialMedia.platforms.youtube.YouTubeInterface.start(copy, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "client_secrets.json"));
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            string fileName;
            try
            {
                // A name alone goes into the default folder; without extension it gets the recording's.
                fileName = textBoxFileName.Text.Trim();
                fileName = Path.GetFullPath(Path.Combine(defaultFolder_, Path.HasExtension(fileName) ? fileName : fileName + extension_));
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, "Invalid file name.\nError:\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (!Directory.Exists(Path.GetDirectoryName(fileName)))
            {
                MessageBox.Show(this, "The folder does not exist:\n" + Path.GetDirectoryName(fileName), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (File.Exists(fileName) &&
                MessageBox.Show(this, "The file already exists:\n" + fileName + "\nReplace it?", "File exists",
                                MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }
            OutputFileName = fileName;
            DialogResult = DialogResult.OK;
        }
    }
}
