/*
 * A settings record made of plain public fields, persisted with XmlSerializer. Nullable fields
 * tell "never saved" apart from a stored value: MainWindow.Run restores window bounds, window
 * state and replay speed only when they have a value. ReadFromFile replaces every public field of
 * this instance with the values read from the file.
 */
using Mogre;
using System.Drawing;
using System.IO;
using System.Xml.Serialization;
using System.Windows.Forms;

namespace PuttVis3D.Data.Persistence
{
    public partial class SettingsFileType
    {
        public Point? WindowLocation;
        public Size? WindowSize;
        public FormWindowState? WindowState;

        public int? ReplaySpeedInPercent;
        /// <summary>
        /// MainWindow.Run compares this with the current day count and shows the update dialog once
        /// the gap exceeds 30.
        /// </summary>
        public int LastUpdateCheckDays;//number of days since Jan 1. 1970
        public string SelectedPutterModel;
        public string SelectedPutterModelFolderName;

        public bool Screenshot3DOnly;
        public int? ScreenshotJpegQuality;
        public string LastContentSavePath;

        public bool RecordMouseCursor;
        public bool? EnlargeMouseCursor;
        public bool RecordWholeScreen;
        /// <summary>
        /// MainWindow copies this path when recording starts and deletes any file already there. On
        /// stop it moves the recording from here to the chosen target. Its folder is also passed to
        /// the screenshot dialog.
        /// </summary>
        public string ScreenRecordingTempFilePath;

        public bool UseVideoCaptureDevice;
        public string VideoCaptureDeviceName;
        public Orientation VideoOrientation;
        public int VideoCaptureScalePercentage;
        public int VideoCaptureWidth;
        public int VideoCaptureHeight;
        public int? LaunchReferenceReplayDelayMls;
        public int? CaptureCountdownSeconds;
        public bool TriggerCaptureBySoundVibration;
        public string RecognitionAlgorithm;
        public float RecognitionPrecision;
        public string OutputFileName;

        /// <summary>
        /// While a sample's Speed is below this value, MainWindow shows path, rise, face-to-path
        /// and rotation rate as n/a. At 0 they are hidden only for negative speeds.
        /// </summary>
        public int HideDataWhenSpeedBelow;

        public SettingsFileType() { }

        /// <summary>
        /// Reads an XmlSerializer document of this type and takes over its public fields.
        /// </summary>
        public void ReadFromFile(string fileName)
        {
            using (var stream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            {
                var read = new XmlSerializer(typeof(SettingsFileType)).Deserialize(stream);
                // A fresh instance is deserialized and its public fields are copied into this one.
                // Other references to this object therefore see the loaded values, and any field
                // absent from the file resets to its default.
                foreach (var field in typeof(SettingsFileType).GetFields())
                {
                    field.SetValue(this, field.GetValue(read));
                }
            }
        }
    }
}
