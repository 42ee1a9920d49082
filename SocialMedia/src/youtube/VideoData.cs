namespace SocialMedia.platforms.youtube
{
    /// <summary>
    /// Stores info about a video upload.
    /// </summary>
    class VideoData
    {
        /// <summary>A link to the uploaded video.</summary>
        public string link;

        /// <summary>Name for the uploaded video.</summary>
        public string name;

        /// <summary>Current progress.</summary>
        public int progress;

        /// <summary>Total amount to upload.</summary>
        public int max;

        /// <summary>Internal global data store id.</summary>
        public int id;

        /// <summary>The local file path to upload.</summary>
        public string filePath;

        /// <summary>Description of the video.</summary>
        public string description;
        
        /// <summary>Privacy status of the video.</summary>
        public string privacey;
        
        //Category of the video.
        public int category;

        //Tags of the video.
        public string[] tags;

        //the client_secrets.json path
        public string authPath;
    }
}
