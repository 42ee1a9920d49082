using System;
using System.Windows.Forms;
using System.Security.Cryptography;
using Tweetinvi;

namespace SocialMedia.platforms.twitter
{
    /// <summary>
    /// Holds one shared sign-in and picture state for the whole app, so only one share flow can run
    /// at a time.
    /// </summary>
    static class TwitterInterface
    {
        public static string consumer_key = "YOUR_CONSUMER_KEY";
        public static string consumer_secret = "YOUR_CONSUMER_SECRET";

        internal static TwitterUserData userData;
        //for logining
        private static TwitterLoginPopup LoginPopup;
        //for posting
        private static TwitterPostPopup PostPopup;
        //the picture will be shared
        private static Byte[] picture;
        /// <summary>
        /// PostPopup must already exist, so this is only reached after a post popup has been
        /// created; the saved file is removed so the next post asks for sign-in again.
        /// </summary>
        public static void signOut(){
            // Closed, not disposed, before the next dialog opens (see LoggedIn); Post disposes it.
            PostPopup.Close();
            System.IO.File.Delete(Share.ShareFolderPath+"UserData_twitter.bin");
            userData = null;
            using (LoginPopup = new TwitterLoginPopup())
                LoginPopup.ShowDialog();
        }
        //called when authentication succeed
        internal static void LoggedIn(TwitterUserData userData)
        {
            TwitterInterface.userData = userData;
            // Under Mono a dialog disposed inside its own handler makes the next dialog return at
            // once, so the login popup is only closed until posting is done.
            var popup = LoginPopup;
            popup.Close();
            Post();
            popup.Dispose();
        }

        //Initiate the auth process
        private static void Login()
        {
            using (LoginPopup = new TwitterLoginPopup())
                LoginPopup.ShowDialog();
        }

        /// <summary>
        /// The picture is stored first because the login path reaches Post later through LoggedIn,
        /// which reads it.
        /// </summary>
        public static void post(Byte[] media)
        {
            picture = media;
            if (checkTwitter())
                Post();
            else
                Login();
        }
        //check if there's an issue with user token
        private static bool checkTwitter()
        {
            try
            {
                System.Runtime.Serialization.IFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                formatter.Binder = new UserDataBinder();
                // The stream is closed either way, so the login can write the file again. The binder
                // rejects any stored type other than TwitterUserData, throwing a
                // SerializationException that the catch turns into false.
                using (System.IO.Stream stream = new System.IO.FileStream(Share.ShareFolderPath+"UserData_twitter.bin",
                                              System.IO.FileMode.Open, System.IO.FileAccess.Read,
                                              System.IO.FileShare.Read))
                    userData = (TwitterUserData)formatter.Deserialize(stream);
                return true;
            }
            catch (Exception e)
            {
                Console.WriteLine((e).Message);
                return false;
            }
        }
        //post
        private static void Post()
        {
            using (PostPopup = new TwitterPostPopup(picture))
                PostPopup.ShowDialog();
        }

        //only allows the stored user data type to be read back
        private sealed class UserDataBinder : System.Runtime.Serialization.SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                if (typeName == typeof(TwitterUserData).FullName)
                    return typeof(TwitterUserData);
                throw new System.Runtime.Serialization.SerializationException("Unexpected type: " + typeName);
            }
        }
    }
}
