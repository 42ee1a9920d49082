/*
 * Holds the secondary strokes XML string for message id 1, which Parse reads from the pipe right
 * after the server has consumed the id byte.
 */
using System.IO;

namespace PuttVis3D.RemoteControl.Messages
{
    public class LoadSecondary
    {
        public const byte MessageId = 1;

        public string SecondaryStrokesXml { get; private set; }

        public LoadSecondary(string secondaryStrokesXml)
        {
            SecondaryStrokesXml = secondaryStrokesXml;
        }

        public static LoadSecondary Parse(BinaryReader reader)
        {
            return new LoadSecondary(Utility.ReadString(reader));
        }
    }
}
