using System.IO;

namespace PuttVis3D.Data.Persistence
{
    public partial class FavoritesFileType : IListData
    {
        /// <summary>
        /// FileMode.Open requires the file to exist and throws otherwise.
        /// </summary>
        public void ReadFromFile(string fileName)
        {
            using (var reader = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            {
                ReadFromStream(reader);
            }
        }

        /// <summary>
        /// FileMode.Create truncates an existing file before writing.
        /// </summary>
        public void SaveToFile(string fileName)
        {
            using (var writer = new FileStream(fileName, FileMode.Create, FileAccess.Write))
            {
                Write(writer);
            }
        }
    }
}
