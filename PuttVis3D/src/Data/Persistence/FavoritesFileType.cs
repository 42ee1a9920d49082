/*
 * Persists a FavoritesFileType through XmlSerializer. ReadFromFile and SaveToFile only open the
 * file and hand the stream to ReadFromStream or Write.
 */
using System.IO;
using System.Xml.Serialization;

namespace PuttVis3D.Data.Persistence
{
    public partial class FavoritesFileType : IListData
    {
        public void ReadFromFile(string fileName)
        {
            using (var reader = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            {
                ReadFromStream(reader);
            }
        }

        public void SaveToFile(string fileName)
        {
            // FileMode.Create replaces the contents of any file already at this path.
            using (var writer = new FileStream(fileName, FileMode.Create, FileAccess.Write))
            {
                Write(writer);
            }
        }

        /// <summary>
        /// Reads an XmlSerializer document of this type and takes over its public fields.
        /// </summary>
        public void ReadFromStream(Stream stream)
        {
            var read = new XmlSerializer(typeof(FavoritesFileType)).Deserialize(stream);
            // GetFields returns public fields only, so properties and non-public state keep their
            // values. Every public field is overwritten, including one the document omits, which
            // takes the new instance's default.
            foreach (var field in typeof(FavoritesFileType).GetFields())
            {
                field.SetValue(this, field.GetValue(read));
            }
        }

        public void Write(Stream stream)
        {
            new XmlSerializer(typeof(FavoritesFileType)).Serialize(stream, this);
        }
    }
}
