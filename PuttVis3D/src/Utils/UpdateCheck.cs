using System.Linq;
using System.Net;
using System.Xml;

namespace PuttVis3D.Utils
{
    /// <summary>
    /// Asks the update server once, at construction. Its answer is the XML document
    /// &lt;Update&gt;&lt;Version&gt;1.0.0.1&lt;/Version&gt;&lt;Website&gt;http://host/update.exe&lt;/Website&gt;&lt;/Update&gt;.
    /// A server that cannot be reached throws; an answer that is not such a document leaves
    /// LatestVersion empty, which UpdateCheckDialog reports as invalid information.
    /// </summary>
    public class UpdateCheck
    {
        /// <summary>
        /// The version's digits without dots ("1001" for 1.0.0.1), compared as a number with the
        /// program's assembly version written the same way; empty when the answer is invalid.
        /// </summary>
        public string LatestVersion { get; private set; }

        /// <summary>
        /// Address of the update file to download.
        /// </summary>
        public string Website { get; private set; }

        public UpdateCheck(string url)
        {
            string answer;
            using (var client = new WebClient())
            {
                answer = client.DownloadString(url);
            }

            LatestVersion = "";
            try
            {
                var document = new XmlDocument();
                document.LoadXml(answer);
                var version = (document.SelectSingleNode("/Update/Version")?.InnerText ?? "").Trim().Replace(".", "");
                if (version.All(char.IsDigit))
                {
                    LatestVersion = version;
                }
                Website = document.SelectSingleNode("/Update/Website")?.InnerText.Trim();
            }
            catch (XmlException)
            {
            }
        }
    }
}
