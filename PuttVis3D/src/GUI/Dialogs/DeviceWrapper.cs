/*
 * Wraps an optional encoder device so a list can show a readable label for it.
 */
using Microsoft.Expression.Encoder.Devices;

namespace PuttVis3D.GUI.Dialogs {
    #region DeviceWrapper Class

    public class DeviceWrapper {
        public DeviceWrapper(EncoderDevice device) {
            EncoderDevice = device;
        }
        public EncoderDevice EncoderDevice {
            get;
            private set;
        }
        public string DisplayName {
            get {
                // A null device stands for the no-recording choice, so it gets fixed text instead
                // of a name.
                return EncoderDevice == null ? "Do not record audio" :
                    EncoderDevice.Name;
            }
        }
    }

    #endregion

}
