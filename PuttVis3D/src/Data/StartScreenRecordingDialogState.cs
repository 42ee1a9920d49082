/*
 * Holds the screen-recording dialog's choices. Defaults are a partial-screen recording with the
 * cursor shown and enlarged, and no audio device path.
 */
namespace PuttVis3D.Data
{
    public class StartScreenRecordingDialogState
    {
        public bool RecordWholeScreen { get; set; }
        public bool RecordMouseCursor { get; set; }
        public bool? EnlargeMouseCursor { get; set; }
        public string AudioDevicePath { get; set; }

        public StartScreenRecordingDialogState()
        {
            RecordWholeScreen = false;
            RecordMouseCursor = true;
            EnlargeMouseCursor = true;
            AudioDevicePath = null;
        }
    }
}
