/*
 * Returns the stored settings if the file exists, otherwise a new SettingsFileType with a few
 * chosen defaults. Nothing is written to disk here.
 */
using System.IO;
using System.Windows.Forms;
using Mogre;

namespace PuttVis3D.Data.Persistence
{
    public static class PersistenceFile
    {
        public static SettingsFileType LoadOrCreate(string fileName)
        {
            var settingsFileType = new SettingsFileType();
            if (File.Exists(fileName))
            {
                // Values come only from the file, so the defaults below do not apply. A field
                // missing from the file keeps its C# default (false, 0 or null). Malformed XML
                // makes XmlSerializer throw, and the exception reaches the caller.
                settingsFileType.ReadFromFile(fileName);
            }
            else
            {
                // Fields not set here keep their C# defaults. For example LastUpdateCheckDays
                // stays 0, so MainWindow.Run shows the update dialog on first start.
                settingsFileType.HideDataWhenSpeedBelow = 0;
                settingsFileType.Screenshot3DOnly = true;
                settingsFileType.RecordWholeScreen = true;
                settingsFileType.UseVideoCaptureDevice = false;
                settingsFileType.VideoOrientation = Orientation.Landscape;
                settingsFileType.VideoCaptureScalePercentage = 100;
            }
            return settingsFileType;
        }
    }
}
