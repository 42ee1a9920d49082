/*
 * Holds two XML strings for message id 2, read one after the other from the pipe.
 */
using System.IO;

namespace PuttVis3D.RemoteControl.Messages
{
    public class LoadPrimaryAndSecondary
    {
        public const byte MessageId = 2;

        public string PrimaryStrokesXml { get; private set; }

        public string SecondaryStrokesXml { get; private set; }

        public LoadPrimaryAndSecondary(string primaryStrokesXml, string secondaryStrokesXml)
        {
            PrimaryStrokesXml = primaryStrokesXml;
            SecondaryStrokesXml = secondaryStrokesXml;
        }

        public static LoadPrimaryAndSecondary Parse(BinaryReader reader)
        {
            // C# evaluates arguments left to right, so the first string read becomes the primary
            // and the second the secondary.
            return new LoadPrimaryAndSecondary(Utility.ReadString(reader), Utility.ReadString(reader));
        }
    }
}
