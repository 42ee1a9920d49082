// Stand-in for Google's sign-in (Google.Apis.Auth) and the YouTube Data API upload
// (Google.Apis.YouTube.v3), not served here: only the members that YoutubePostPopup calls.
// Sign-in is plain: the client secrets must name a client_id; the first sign-in of a user writes
// the token file <FileDataStore folder>/Google.Apis.Auth.OAuth2.Responses.TokenResponse-<user>, later
// ones read it. An upload copies the video in chunks into the store (env YOUTUBE_STANDIN_STORE,
// default ApplicationData/YouTubeStandIn) as <id>.video, writes <id>.txt (lines: title, privacy,
// category, tags joined by commas, description), reports progress after each chunk and answers
// the new video's id.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Script.Serialization;
using Google.Apis.Auth.OAuth2.Responses;
using Google.Apis.Upload;
using Google.Apis.YouTube.v3.Data;

namespace Google.Apis.Auth.OAuth2.Responses
{
    public class TokenResponse { public string AccessToken; }
}

namespace Google.Apis.Util.Store
{
    public class FileDataStore
    {
        /// <summary>A relative folder lies under ApplicationData.</summary>
        public string FolderPath { get; }
        public FileDataStore(string folder)
        {
            FolderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), folder);
        }
    }
}

namespace Google.Apis.Auth.OAuth2
{
    public class ClientSecrets { public string ClientId, ClientSecret; }

    public class GoogleClientSecrets
    {
        public ClientSecrets Secrets { get; private set; }

        /// <summary>Reads client_secrets.json: {"installed": {"client_id": ..., "client_secret": ...}}.</summary>
        public static GoogleClientSecrets Load(Stream stream)
        {
            var json = new JavaScriptSerializer().Deserialize<Dictionary<string, Dictionary<string, object>>>(new StreamReader(stream).ReadToEnd());
            var app = json.ContainsKey("installed") ? json["installed"] : json["web"];
            return new GoogleClientSecrets { Secrets = new ClientSecrets { ClientId = (string)app["client_id"], ClientSecret = (string)app["client_secret"] } };
        }
    }

    public class UserCredential
    {
        internal TokenResponse Token;
    }

    public static class GoogleWebAuthorizationBroker
    {
        /// <summary>
        /// Unlike the real broker, which sends the user to a browser to consent and stores the
        /// tokens it gets back, this stub ignores the scopes, asks nobody and stores a random GUID
        /// as the access token; only the cancellation token reaches Task.Run.
        /// </summary>
        public static Task<UserCredential> AuthorizeAsync(ClientSecrets clientSecrets, IEnumerable<string> scopes, string user,
            CancellationToken taskCancellationToken, Util.Store.FileDataStore dataStore)
        {
            return Task.Run(() =>
            {
                if (string.IsNullOrEmpty(clientSecrets?.ClientId))
                    throw new InvalidOperationException("The client secrets name no client_id.");
                string tokenFile = Path.Combine(Directory.CreateDirectory(dataStore.FolderPath).FullName, typeof(TokenResponse).FullName + "-" + user);
                if (!File.Exists(tokenFile))
                    File.WriteAllText(tokenFile, Guid.NewGuid().ToString("N"));
                return new UserCredential { Token = new TokenResponse { AccessToken = File.ReadAllText(tokenFile) } };
            }, taskCancellationToken);
        }
    }
}

namespace Google.Apis.Services
{
    public class BaseClientService
    {
        public class Initializer
        {
            public Auth.OAuth2.UserCredential HttpClientInitializer;
            public string ApplicationName;
        }
    }
}

namespace Google.Apis.Upload
{
    /// <summary>
    /// The real enum also has NotStarted and Starting ahead of Uploading; here Uploading is the
    /// default value, so the progress reported after each chunk carries Uploading without it ever
    /// being set.
    /// </summary>
    public enum UploadStatus { Uploading, Completed, Failed }

    public interface IUploadProgress
    {
        UploadStatus Status { get; }
        long BytesSent { get; }
        Exception Exception { get; }
    }
}

namespace Google.Apis.YouTube.v3.Data
{
    public class VideoSnippet { public string Title, Description, CategoryId; public IList<string> Tags; }
    public class VideoStatus { public string PrivacyStatus; }
    public class Video { public string Id; public VideoSnippet Snippet; public VideoStatus Status; }
}

namespace Google.Apis.YouTube.v3
{
    public class YouTubeService
    {
        public static class Scope { public const string YoutubeUpload = "https://www.googleapis.com/auth/youtube.upload"; }

        public VideosResource Videos { get; }

        public YouTubeService(Services.BaseClientService.Initializer initializer)
        {
            if (initializer.HttpClientInitializer?.Token == null)
                throw new InvalidOperationException("Not signed in.");
            Videos = new VideosResource();
        }
    }

    public class VideosResource
    {
        /// <summary>
        /// The part list and the content type are ignored here, while the real Insert sends them
        /// with the request.
        /// </summary>
        public InsertMediaUpload Insert(Video body, string part, Stream stream, string contentType) => new InsertMediaUpload(body, stream);

        public class InsertMediaUpload
        {
            class Progress : IUploadProgress
            {
                public UploadStatus Status { get; set; }
                public long BytesSent { get; set; }
                public Exception Exception { get; set; }
            }

            const int ChunkSize = 256 * 1024;
            readonly Video body;
            readonly Stream stream;

            public event Action<IUploadProgress> ProgressChanged;
            public event Action<Video> ResponseReceived;

            internal InsertMediaUpload(Video body, Stream stream)
            {
                this.body = body;
                this.stream = stream;
            }

            public Task<IUploadProgress> UploadAsync() => Task.Run(() =>
            {
                var progress = new Progress();
                try
                {
                    string store = Directory.CreateDirectory(Environment.GetEnvironmentVariable("YOUTUBE_STANDIN_STORE") ??
                        Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "YouTubeStandIn")).FullName;
                    string id = Convert.ToBase64String(Guid.NewGuid().ToByteArray()).Substring(0, 11).Replace('+', '-').Replace('/', '_');
                    using (var copy = File.Create(Path.Combine(store, id + ".video")))
                    {
                        var chunk = new byte[ChunkSize];
                        for (int read; (read = stream.Read(chunk, 0, chunk.Length)) > 0;)
                        {
                            copy.Write(chunk, 0, read);
                            progress.BytesSent += read;
                            ProgressChanged?.Invoke(progress);
                        }
                    }
                    var s = body.Snippet;
                    File.WriteAllLines(Path.Combine(store, id + ".txt"), new[] { s.Title, body.Status.PrivacyStatus, s.CategoryId, string.Join(",", s.Tags ?? new string[0]), s.Description });
                    body.Id = id;
                    progress.Status = UploadStatus.Completed;
                    ResponseReceived?.Invoke(body);
                }
                catch (Exception e)
                {
                    progress.Status = UploadStatus.Failed;
                    progress.Exception = e;
                }
                ProgressChanged?.Invoke(progress);
                return (IUploadProgress)progress;
            });
        }
    }
}
