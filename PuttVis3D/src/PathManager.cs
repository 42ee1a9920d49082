/*
 * Once, in the static constructor, creates a fixed subfolder of the machine-wide application-data
 * folder if it is absent, and exposes it as SharedProgramData.
 */
using System;
using System.IO;

namespace PuttVis3D
{
    public static class PathManager
    {
        static PathManager()
        {
            var programDataFolder = new DirectoryInfo(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "GarriVex", "Example 3D-Putt"));
            if (!programDataFolder.Exists)
                programDataFolder.Create();
            SharedProgramData = programDataFolder;
        }
        public static DirectoryInfo SharedProgramData { get; private set; }
    }
}
