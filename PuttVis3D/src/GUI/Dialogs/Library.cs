/*
 * Holds one library's credits as plain strings that XmlSerializer can fill, while the [XmlIgnore]
 * members derive display values from them: a Uri, license text read once from embedded resources,
 * and WPF visibilities.
 */
using System;
using System.Windows;
using System.Xml.Serialization;

namespace PuttVis3D.GUI.Dialogs
{
    public class Library
    {
        public string FriendlyName { get; set; }
        public string Copyright { get; set; }
        public string Website { get; set; }
        public string SourceCodeFile { get; set; }
        public string LicenseFile { get; set; }

        [XmlIgnore]
        public Uri WebsiteUri
        {
            // A new Uri is built on each read and throws if Website is null or not an absolute
            // address.
            get { return new Uri(Website); }
        }

        [XmlIgnore]
        private string licenseTextCache_;
        [XmlIgnore]
        public string LicenseText
        {
            get
            {
                // The resource is read only on first access, so changing LicenseFile afterwards
                // does not change the returned text.
                if (licenseTextCache_ == null)
                    licenseTextCache_ = Tools.ReadResourceToString("EmbeddedResources/Licenses/" + LicenseFile);
                return licenseTextCache_;
            }
        }

        [XmlIgnore]
        public Visibility CopyrightVisible
        {
            get { return string.IsNullOrWhiteSpace(Copyright) ? Visibility.Collapsed : Visibility.Visible; }
        }

        [XmlIgnore]
        public Visibility SourceCodeFileVisible
        {
            get {
                return string.IsNullOrWhiteSpace(SourceCodeFile)
                           ? Visibility.Collapsed
                           : Visibility.Visible;
            }
        }
    }
}
