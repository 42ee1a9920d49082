/*
 * Holds the primary strokes XML string for message id 0, which Parse reads from the pipe right
 * after the server has consumed the id byte.
 */
using System.IO;

namespace PuttVis3D.RemoteControl.Messages
{
    public class LoadPrimary
    {
        public const byte MessageId = 0;

        public string PrimaryStrokesXml { get; private set; }

        public LoadPrimary(string primaryStrokesXml)
        {
            PrimaryStrokesXml = primaryStrokesXml;
        }

        public static LoadPrimary Parse(BinaryReader reader)
        {
            return new LoadPrimary(Utility.ReadString(reader));
        }
    }
}
