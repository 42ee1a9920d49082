/*
 * Lets the user save one of two caller-supplied bitmaps, the window or the 3D view, as a JPEG at a
 * track-bar quality into a folder and file name taken from text boxes. The Picture property picks
 * between the bitmaps from the radio buttons, and the preview, the file save and the in-memory
 * encoding for the two post buttons all read it. SaveJpeg holds the single encoding path, which
 * both the file save and PictureAsJpeg use. On close the form drops its bitmap references so the
 * caller can dispose them.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace PuttVis3D.GUI.Dialogs
{
    /// <summary>
    /// Saves the whole window or the 3D view only as a JPEG of the chosen quality into the chosen
    /// folder. The caller disposes both bitmaps after ShowDialog, so the dialog lets go of them
    /// when it closes.
    /// </summary>
    public partial class SaveScreenshotDlg : Form
    {
        private Bitmap window_;
        private Bitmap viewport_;

        /// <param name="tempFileFolder">Not used yet: the place for pictures that are shared.</param>
        public SaveScreenshotDlg(Bitmap window, Bitmap viewport, bool only3D, int jpegQuality, string outputFolder, string tempFileFolder)
        {
            InitializeComponent();
            window_ = window;
            viewport_ = viewport;
            radioWholeWindow.Text = String.Format("Whole window ({0} × {1})", window.Width, window.Height);
            radio3DOnly.Text = String.Format("3D view only ({0} × {1})", viewport.Width, viewport.Height);
            (only3D ? radio3DOnly : radioWholeWindow).Checked = true;
            trackBarQuality.Value = jpegQuality.Clamp(trackBarQuality.Minimum, trackBarQuality.Maximum);
            // Set directly because a TrackBar raises no ValueChanged when the assigned value
            // equals its current one.
            labelQualityValue.Text = trackBarQuality.Value.ToString();
            textBoxFolder.Text = outputFolder;
            // Hyphens instead of colons keep the time usable in a Windows file name, and seconds
            // in the stamp keep quick successive screenshots apart.
            textBoxFileName.Text = "Screenshot " + DateTime.Now.ToString("yyyy-MM-dd HH-mm-ss") + ".jpg";
        }

        public bool Only3D { get { return radio3DOnly.Checked; } }

        public string OutputFolder { get { return textBoxFolder.Text; } }

        /// <summary>
        /// Follows the radio buttons live, so the preview, the saved file and the posted bytes all
        /// use whichever bitmap is selected at that moment.
        /// </summary>
        private Bitmap Picture { get { return Only3D ? viewport_ : window_; } }

        private void radioPicture_CheckedChanged(object sender, EventArgs e)
        {
            pictureBoxPreview.Image = Picture;
        }

        private void trackBarQuality_ValueChanged(object sender, EventArgs e)
        {
            labelQualityValue.Text = trackBarQuality.Value.ToString();
        }

        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            using (var dlg = new FolderBrowserDialog { SelectedPath = textBoxFolder.Text })
            {
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    textBoxFolder.Text = dlg.SelectedPath;
                }
            }
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            try
            {
                // A name without extension gets ".jpg"; a missing folder is created.
                var fileName = textBoxFileName.Text.Trim();
                // A dot anywhere counts as an extension: "shot" becomes "shot.jpg", but "round
                // 1.5" is kept as is because ".5" is taken as its extension.
                var path = Path.Combine(OutputFolder, Path.HasExtension(fileName) ? fileName : fileName + ".jpg");
                // The question is asked only when the file exists; any answer but Yes returns and
                // leaves the dialog open.
                if (File.Exists(path) &&
                    MessageBox.Show(this, "The file already exists:\n" + path + "\nReplace it?", "File exists",
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    return;
                }
                // Must come before File.Create, which fails when the folder is missing.
                Directory.CreateDirectory(OutputFolder);
                using (var file = File.Create(path))
                {
                    SaveJpeg(file);
                }
                // Reached only after the stream has been written and closed; setting it closes the
                // modal dialog with OK.
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                // Catches every failure, whether a bad path character, an IO error or an encoder
                // error, and leaves the dialog open so the user can change the name or folder.
                MessageBox.Show(this, "Screenshot could not be saved.\nError:\n" + ex.Message, "File save error",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Writes the chosen picture as a JPEG of the chosen quality.
        /// </summary>
        private void SaveJpeg(Stream stream)
        {
            // First throws when no JPEG encoder is installed, and the error dialog in
            // buttonSave_Click catches that.
            var jpegCodec = ImageCodecInfo.GetImageEncoders().First(codec => codec.FormatID == ImageFormat.Jpeg.Guid);
            using (var parameters = new EncoderParameters(1))
            {
                // The Quality parameter expects a long value, hence the cast.
                parameters.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, (long)trackBarQuality.Value);
                Picture.Save(stream, jpegCodec, parameters);
            }
        }

        private byte[] PictureAsJpeg()
        {
            using (var stream = new MemoryStream())
            {
                SaveJpeg(stream);
                return stream.ToArray();
            }
        }

        private void buttonFacebook_Click(object sender, EventArgs e)
        {
            SocialMedia.platforms.facebook.FacebookInterface.post(PictureAsJpeg());
        }

        private void buttonTwitter_Click(object sender, EventArgs e)
        {
            SocialMedia.platforms.twitter.TwitterInterface.post(PictureAsJpeg());
        }

        private void SaveScreenshotDlg_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The preview is cleared before the references are dropped so the picture box no
            // longer paints a bitmap the caller is about to dispose.
            pictureBoxPreview.Image = null;
            window_ = viewport_ = null;
        }
    }
}
