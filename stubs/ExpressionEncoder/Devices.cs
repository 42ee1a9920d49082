// A stand-in for Microsoft Expression Encoder 4's device list (Microsoft.Expression.Encoder.Devices),
// for running on Linux: one video device, "Screen Capture Source", and the machine's ALSA capture
// devices read from /proc/asound/pcm (none when the file is missing).
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Microsoft.Expression.Encoder.Devices
{
    public enum EncoderDeviceType { Video, Audio }

    public enum EncoderDeviceCategory { Capture }

    public class EncoderDevice
    {
        internal EncoderDevice(string name, string devicePath, EncoderDeviceCategory category)
        {
            Name = name;
            DevicePath = devicePath;
            Category = category;
        }

        public string Name { get; }
        /// <summary>Stays the same between runs: "screen" or the ALSA name "hw:card,device".</summary>
        public string DevicePath { get; }
        public EncoderDeviceCategory Category { get; }
    }

    public static class EncoderDevices
    {
        internal const string AsoundPcmPath = "/proc/asound/pcm";

        /// <summary>
        /// Lines of /proc/asound/pcm look like "00-01: ALC892 Digital : ALC892 Digital : playback 1 : capture 1";
        /// each one with a "capture" field is an audio capture device.
        /// </summary>
        public static IList<EncoderDevice> FindDevices(EncoderDeviceType type)
        {
            if (type == EncoderDeviceType.Video)
            {
                return new[] { new EncoderDevice("Screen Capture Source", "screen", EncoderDeviceCategory.Capture) };
            }
            if (!File.Exists(AsoundPcmPath))
            {
                return new EncoderDevice[0];
            }
            return (from line in File.ReadAllLines(AsoundPcmPath)
                    let fields = line.Split(':').Select(f => f.Trim()).ToArray()
                    where fields.Length > 2 && fields.Skip(3).Any(f => f.StartsWith("capture"))
                    let numbers = fields[0].Split('-').Select(int.Parse).ToArray()
                    select new EncoderDevice(fields[1], $"hw:{numbers[0]},{numbers[1]}", EncoderDeviceCategory.Capture)).ToList();
        }
    }
}
