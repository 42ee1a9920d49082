using System;
using System.Windows.Forms;


namespace SocialMedia.platforms.youtube
{
    static class YouTubeInterface
    {
        private static string filePath, authPath;

        //to keep track of the in progress upload form so it can update
        //it's progress while your new upload progress form is open
        //on top of it.
        public static YoutubeUpload youtubeUpload;

        public static void start(string filePath, string authPath)
        {
            YouTubeInterface.filePath = filePath;
            YouTubeInterface.authPath = authPath;
            Post();
        }
        /// <summary>
        /// Removes the cached token file so the next upload asks for sign-in again; any delete
        /// error is shown to the user instead of thrown.
        /// </summary>
        public static void signOut(YoutubePostPopup PostPopup)
        {
            string credPath = System.IO.Path.Combine(Environment.GetFolderPath(
            Environment.SpecialFolder.ApplicationData),
            "Google.Apis.Auth\\Google.Apis.Auth.OAuth2.Responses.TokenResponse-user");

            try
            {
                System.IO.FileInfo fi = new System.IO.FileInfo(credPath);
                fi.Delete();
                MessageBox.Show("Logout success!");
                PostPopup.signout();
            }
            catch (Exception e)
            {
                MessageBox.Show("" + e);
            }
        }
        /// <summary>
        /// TopMost keeps the upload popup above the main window; Show is not modal, so start
        /// returns while the popup stays open.
        /// </summary>
        private static void Post()
        {
            YoutubePostPopup PostPopup = new YoutubePostPopup(filePath, authPath);
            PostPopup.Show();
            PostPopup.BringToFront();
            PostPopup.TopMost = true;
        }
    }
}
