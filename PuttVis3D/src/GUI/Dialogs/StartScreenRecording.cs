using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PuttVis3D.Data;

namespace PuttVis3D.GUI.Dialogs
{
    /// <summary>
    /// Asks what to record: whole screen or viewport, cursor, large cursor, audio device and video
    /// resolution, preset from the saved state. The caller stores area and cursor choices; on OK the
    /// dialog stores the audio device in the state itself.
    /// </summary>
    public partial class StartScreenRecording : Form
    {
        /// <summary>Offered video resolutions, as parts of the recorded area's size.</summary>
        private static readonly double[] Scales = { 1.0, 0.75, 0.5, 0.25 };

        private readonly StartScreenRecordingDialogState state_;
        private readonly Size screenSize_;
        private readonly Size viewportSize_;

        public StartScreenRecording(StartScreenRecordingDialogState state, List<DeviceWrapper> audioDevices, Size screenSize, Size viewportSize)
        {
            InitializeComponent();
            state_ = state;
            screenSize_ = screenSize;
            viewportSize_ = viewportSize;
            radioWholeScreen.Text = String.Format("Whole screen ({0} × {1})", screenSize.Width, screenSize.Height);
            radioViewport.Text = String.Format("Viewport ({0} × {1})", viewportSize.Width, viewportSize.Height);
            (state.RecordWholeScreen ? radioWholeScreen : radioViewport).Checked = true;
            checkBoxCursor.Checked = state.RecordMouseCursor;
            checkBoxLargeCursor.Checked = state.EnlargeMouseCursor == true;
            checkBoxLargeCursor.Enabled = checkBoxCursor.Checked;
            comboBoxAudio.DisplayMember = "DisplayName";
            comboBoxAudio.DataSource = audioDevices;
            // The saved device when it is still there, else the first entry ("Do not record audio").
            comboBoxAudio.SelectedItem = audioDevices.FirstOrDefault(d => d.EncoderDevice != null && d.EncoderDevice.DevicePath == state.AudioDevicePath)
                                         ?? audioDevices.First();
        }

        /// <summary>Null only while no area is chosen; OK needs one.</summary>
        public bool? RecordWholeScreen
        {
            get { return radioWholeScreen.Checked ? true : radioViewport.Checked ? false : (bool?)null; }
        }

        public bool RecordMouseCursor { get { return checkBoxCursor.Checked; } }

        public bool EnlargeMouseCursor { get { return checkBoxLargeCursor.Checked; } }

        public DeviceWrapper SelectedAudioDevice { get { return (DeviceWrapper)comboBoxAudio.SelectedItem; } }

        public Size? VideoResolution
        {
            get { return comboBoxResolution.SelectedItem == null ? (Size?)null : ((KeyValuePair<string, Size>)comboBoxResolution.SelectedItem).Value; }
        }

        /// <summary>Lists the resolutions for the chosen area, keeping the chosen part of it.</summary>
        private void radioArea_CheckedChanged(object sender, EventArgs e)
        {
            var area = radioWholeScreen.Checked ? screenSize_ : viewportSize_;
            int selectedIndex = Math.Max(comboBoxResolution.SelectedIndex, 0);
            comboBoxResolution.DataSource = Scales.Select(scale =>
            {
                var size = new Size((int)Math.Round(area.Width * scale), (int)Math.Round(area.Height * scale));
                return new KeyValuePair<string, Size>(String.Format("{0} × {1} ({2:0%})", size.Width, size.Height, scale), size);
            }).ToList();
            comboBoxResolution.DisplayMember = "Key";
            comboBoxResolution.SelectedIndex = selectedIndex;
        }

        private void checkBoxCursor_CheckedChanged(object sender, EventArgs e)
        {
            checkBoxLargeCursor.Enabled = checkBoxCursor.Checked;
        }

        private void buttonStart_Click(object sender, EventArgs e)
        {
            state_.AudioDevicePath = SelectedAudioDevice.EncoderDevice == null ? null : SelectedAudioDevice.EncoderDevice.DevicePath;
            DialogResult = DialogResult.OK;
        }
    }
}
