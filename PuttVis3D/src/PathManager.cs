using System;
using System.IO;

namespace PuttVis3D
{
    public static class PathManager
    {
        static PathManager()
        {
            // Machine-wide program data folder, created at first use so later code can write into
            // it.
            var fiProgramData = new DirectoryInfo(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "GarriVex", "Example 3D-Putt"));
            if (!fiProgramData.Exists)
                fiProgramData.Create();
            SharedProgramData = fiProgramData;
        }
        public static DirectoryInfo SharedProgramData { get; private set; }
    }
}
