// Stand-in for Tweetinvi, the Twitter client library (not served here): only the members that
// SocialMedia's Twitter popups call. Sign-in is plain: GetAuthorizationURL issues a PIN (on a local
// page), and that PIN or any other non-empty one gives credentials for the machine's user.
// Publish stores each tweet in the store folder (env TWITTER_STANDIN_STORE, default
// ApplicationData/TwitterStandIn): tweet-<ticks>.txt holds its text, tweet-<ticks>-<n>.jpg its media.
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Tweetinvi.Core.Interfaces;
using Tweetinvi.Core.Interfaces.Credentials;
using Tweetinvi.Core.Interfaces.WebLogic;

namespace Tweetinvi.Core.Interfaces
{
    public interface IUserIdentifier { string IdStr { get; } }
    public interface ILoggedUser { string Name { get; } string ScreenName { get; } IUserIdentifier UserIdentifier { get; } }
    public interface ITweet { void AddMedia(byte[] data); bool Publish(); }
}

namespace Tweetinvi.Core.Interfaces.Credentials
{
    public interface ITwitterCredentials { string AccessToken { get; } string AccessTokenSecret { get; } }
}

namespace Tweetinvi.Core.Interfaces.WebLogic
{
    /// <summary>An application's pending request for a user's sign-in, answered by a PIN.</summary>
    public interface ITemporaryCredentials { }
}

namespace Tweetinvi
{
    static class Store
    {
        public static string Folder =>
            Directory.CreateDirectory(Environment.GetEnvironmentVariable("TWITTER_STANDIN_STORE") ??
                Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "TwitterStandIn")).FullName;
    }

    class TemporaryCredentials : ITemporaryCredentials
    {
        public string ConsumerKey, Pin;
    }

    public static class CredentialsCreator
    {
        public static ITemporaryCredentials GenerateApplicationCredentials(string consumerKey, string consumerSecret)
        {
            return new TemporaryCredentials { ConsumerKey = consumerKey, Pin = new Random().Next(1000000, 10000000).ToString() };
        }

        /// <summary>Writes the page that shows the issued PIN and answers its address.</summary>
        public static string GetAuthorizationURL(ITemporaryCredentials credentials)
        {
            var request = (TemporaryCredentials)credentials;
            string page = Path.Combine(Store.Folder, "authorize.html");
            File.WriteAllText(page, "<html><body>Application " + request.ConsumerKey +
                " may tweet for " + Environment.UserName + ".<br>Your PIN: <b>" + request.Pin + "</b></body></html>");
            return new Uri(page).AbsoluteUri;
        }

        /// <summary>Any non-empty PIN signs in; an empty one answers null.</summary>
        public static ITwitterCredentials GetCredentialsFromVerifierCode(string verifierCode, ITemporaryCredentials credentials)
        {
            if (string.IsNullOrWhiteSpace(verifierCode))
                return null;
            return new TwitterCredentials(Guid.NewGuid().ToString("N"), Guid.NewGuid().ToString("N"));
        }
    }

    public class TwitterCredentials : ITwitterCredentials
    {
        internal static ITwitterCredentials Current;

        public string AccessToken { get; }
        public string AccessTokenSecret { get; }

        internal TwitterCredentials(string accessToken, string accessTokenSecret)
        {
            AccessToken = accessToken;
            AccessTokenSecret = accessTokenSecret;
        }

        /// <summary>Sets the sign-in that the following calls use.</summary>
        public static void SetCredentials(string accessToken, string accessTokenSecret, string consumerKey, string consumerSecret)
        {
            Current = new TwitterCredentials(accessToken, accessTokenSecret);
        }
    }

    public static class User
    {
        class LoggedUser : ILoggedUser, IUserIdentifier
        {
            public string Name => Environment.UserName;
            public string ScreenName => Environment.UserName.Replace(' ', '_');
            public IUserIdentifier UserIdentifier => this;
            public string IdStr => BitConverter.ToUInt32(MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(ScreenName)), 0).ToString();
        }

        public static ILoggedUser GetLoggedUser() => GetLoggedUser(TwitterCredentials.Current);

        /// <summary>The machine's user for any credentials with a token; null without one.</summary>
        public static ILoggedUser GetLoggedUser(ITwitterCredentials credentials)
        {
            return string.IsNullOrEmpty(credentials?.AccessToken) ? null : new LoggedUser();
        }
    }

    public static class Tweet
    {
        class StoredTweet : ITweet
        {
            public string Text;
            readonly List<byte[]> media = new List<byte[]>();

            public void AddMedia(byte[] data) => media.Add(data);

            public bool Publish()
            {
                if (User.GetLoggedUser() == null)
                    return false;
                string name = Path.Combine(Store.Folder, "tweet-" + DateTime.UtcNow.Ticks);
                for (int i = 0; i < media.Count; i++)
                    File.WriteAllBytes(name + "-" + i + ".jpg", media[i]);
                File.WriteAllText(name + ".txt", Text);
                return true;
            }
        }

        public static ITweet CreateTweet(string text) => new StoredTweet { Text = text };
    }
}
