using System;
using System.IO;
using System.Windows;
using System.Windows.Forms;
using System.Linq;

using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace SocialMedia.platforms.facebook
{
    static class FacebookInterface
    {
        public static String clientID = "YOUR_FACEBOOK_APP_ID";

        ////user data:
        /// <summary>
        /// here save user data(access_token & user name)
        /// </summary>
        internal static FacebookUserData userData;



        public static void Login()
        {
            using (LoginPopup = new FacebookLoginPopup())
                LoginPopup.ShowDialog();
        }

        static FacebookLoginPopup LoginPopup;

        internal static void LoggedIn(FacebookUserData userData)
        {
            /// <summary>
            /// when LoggedIn successfully, It will change status data.
            /// Then go to post.
            /// </summary>
            /// <param name="userData"></param>
            FacebookInterface.userData = userData;
            // The login popup is closed before the posting window opens and disposed after it
            // (under Mono a dialog disposed inside its own handler makes the next dialog return at
            // once). LoggedIn runs while the login dialog is still inside ShowDialog, so the
            // posting dialog is shown from within that call.
            var popup = LoginPopup;
            popup.Close();
            LoginPopup = null;
            post();
            popup.Dispose();
        }

        public static void signOut()
        {
            /// <summary>
            /// When Sign-out is clicked
            /// </summary>
            PostPopup.Dispose();
            try
            {
                // This uses the same path that checkFacebook reads, so the next post asks for a
                // login again.
                System.IO.File.Delete(Share.ShareFolderPath + "UserData_facebook.bin");
            }
            catch (System.Exception exc)
            {
                Console.WriteLine("======FileNotFoundException======");
            }
            userData = null;
            PostPopup = null;
            LoginPopup = null;
        }

        static FacebookPostPopup PostPopup;
        static byte[] picture;
        public static void post(byte[] picture)
        {
            /// <summary>
            /// For other user to post photo.
            /// </summary>
            /// <param name="picture"></param>
            FacebookInterface.picture = picture;
            if (checkFacebook())
            {
                post();
            }
            else
            {
                Login();
            }
        }

        private static void post()
        {
            using (PostPopup = new FacebookPostPopup(picture))
                PostPopup.ShowDialog();
        }

        private static Boolean checkFacebook()
        {
            /// <summary>
            /// check if saved user data is valid.
            /// </summary>

            try
            {
                IFormatter formatter = new BinaryFormatter(); //Read from file
                formatter.Binder = new FacebookUserDataBinder();
                // If the file is missing, unreadable or corrupt, this throws and the caller falls
                // back to Login. The stream is closed either way, so the login can write the file.
                using (Stream stream = new FileStream(Share.ShareFolderPath + "UserData_facebook.bin", FileMode.Open, FileAccess.Read, FileShare.Read))
                    userData = (FacebookUserData)formatter.Deserialize(stream);
                // Any file that deserializes counts as valid. The access token is not checked
                // here.
                return true;
            }
            catch (Exception exc)
            {
                Console.WriteLine(exc.Message);
                return false;
            }
        }

    }

    /// <summary>
    /// Only allows the saved user data type to be read back from file.
    /// </summary>
    sealed class FacebookUserDataBinder : SerializationBinder
    {
        public override Type BindToType(string assemblyName, string typeName)
        {
            // The binder matches on the full type name only and ignores the assembly name, so any
            // other type named in the file makes deserialization throw, and checkFacebook then
            // reports no saved login.
            if (typeName == typeof(FacebookUserData).FullName)
            {
                return typeof(FacebookUserData);
            }
            throw new SerializationException("Unexpected type in user data file: " + typeName);
        }
    }

    /// <summary>
    /// This class is use for saving to file.
    /// So user doesn't need to login every time.
    /// </summary>
    [Serializable()]
    class FacebookUserData
    {
        public String access_token = "";
        public String user_name;
        public String user_account;
        public String user_id;
    }

}
