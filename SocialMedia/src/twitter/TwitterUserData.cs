/*
 * Holds the signed-in Twitter account and its token pair, read back from a binary file by the
 * login check.
 */
using System;

namespace SocialMedia.platforms.twitter
{
    /// <summary>
    /// The type's full name must stay fixed, or the binder rejects files saved earlier.
    /// </summary>
    [Serializable]
    class TwitterUserData
    {
        public String user_name;
        public String user_account;
        public String user_id;
        public String access_token="";
        public String access_token_secret="";
    }
}
