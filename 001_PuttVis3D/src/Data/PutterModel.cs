namespace PuttVis3D.Data
{
    public class PutterModel
    {
        /// <summary>
        /// Key stored in settings; Run looks the model up by this value.
        /// </summary>
        public string FolderName { get; set; }
        public string MeshFileName { get; set; }
        public string ThumbnailFileName { get; set; }
        public bool IsDefaultModel { get; set; }
    }
}
