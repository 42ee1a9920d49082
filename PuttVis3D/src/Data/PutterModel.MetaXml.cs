/*
 * Carries a putter's metadata for XML serialization: display name, file names, shaft offsets and
 * center line values; the folder name stays out of the XML.
 */
using System.Xml.Serialization;

namespace PuttVis3D.Data
{
	public partial class PutterModel
	{
		/// <summary>
		/// XmlSerializer neither writes nor reads this property.
		/// </summary>
		[XmlIgnore]
		public string FolderName { get; set; }

		public string DisplayName { get; set; }
		public string HeadFileName { get; set; }
		public string ShaftAndGripFileName { get; set; }
		public float ShaftTranslationX { get; set; }
		public float ShaftTranslationY { get; set; }
		public float ShaftTranslationZ { get; set; }

		public float CenterLineTranslationZ { get; set; }
		public float CenterLineLength { get; set; }
	}
}
