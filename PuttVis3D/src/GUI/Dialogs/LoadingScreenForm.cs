using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace PuttVis3D.GUI.Dialogs
{
    /// <summary>
    /// The splash window LoadingScreen shows while the program starts.
    /// </summary>
    public partial class LoadingScreenForm : Form
    {
        /// <summary>
        /// The designer adds this panel to the form but never creates it; it is created here and
        /// holds the logo, the only thing the splash shows.
        /// </summary>
        private readonly TableLayoutPanel tableLayoutPanel5 = new TableLayoutPanel
        {
            AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, ColumnCount = 1, RowCount = 1, Dock = DockStyle.Fill
        };

        public LoadingScreenForm()
        {
            InitializeComponent();
            tableLayoutPanel5.Controls.Add(picBoxLogo, 0, 0);
        }

        /// <summary>
        /// The slider and the delay box show the same start delay in milliseconds.
        /// </summary>
        private void trackBar1_ValueChanged(object sender, EventArgs e)
        {
            textBoxDelay.Text = trackBar1.Value.ToString();
        }

        /// <summary>
        /// Accepts an even number of milliseconds within the slider's range, and moves the slider
        /// to it; anything else keeps the focus in the box.
        /// </summary>
        private void textBoxDelay_Validating(object sender, CancelEventArgs e)
        {
            int delay;
            if (!int.TryParse(textBoxDelay.Text, out delay) || delay % 2 != 0 ||
                delay < trackBar1.Minimum || delay > trackBar1.Maximum)
            {
                e.Cancel = true;
                return;
            }
            trackBar1.Value = delay;
        }

        private void chkBoxRefPlayback_CheckedChanged(object sender, EventArgs e)
        {
            gboxRefPlayback.Enabled = chkBoxRefPlayback.Checked;
        }

        private void startCapture_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        private void cancelCapture_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void startPlayback_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        private void cancelPlayback_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
