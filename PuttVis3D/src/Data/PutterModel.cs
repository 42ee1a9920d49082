/*
 * Adds mesh file, thumbnail file and default-model flag to PutterModel.
 */
namespace PuttVis3D.Data
{
    public partial class PutterModel
    {
        public string MeshFileName { get; set; }
        public string ThumbnailFileName { get; set; }
        public bool IsDefaultModel { get; set; }
    }
}
