using System;
using System.Drawing;
using System.IO;

namespace SocialMedia.platforms
{
    /// <summary>
    /// What the Facebook and Twitter share flows have in common.
    /// </summary>
    static class Share
    {
        /// <summary>
        /// The user's folder of saved sign-ins (UserData_*.bin), created when asked for; it ends in
        /// a separator so that a file name can be appended.
        /// </summary>
        public static string ShareFolderPath {
            get {
                string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "GarriVex", "Example 3D-Putt");
                Directory.CreateDirectory(path);
                return path + Path.DirectorySeparatorChar;
            }
        }

        /// <summary>
        /// The stream stays open: an Image reads from its stream for as long as it lives.
        /// </summary>
        public static Image ByteArrayToImage(byte[] bytes) {
            return Image.FromStream(new MemoryStream(bytes));
        }
    }
}
