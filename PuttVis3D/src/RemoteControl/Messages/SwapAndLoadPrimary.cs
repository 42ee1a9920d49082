/*
 * Carries the single XML string of message id 3, read by Parse after the id byte; the class only
 * delivers the payload to OnMessageSwapAndLoadPrimary handlers.
 */
using System.IO;

namespace PuttVis3D.RemoteControl.Messages
{
    public class SwapAndLoadPrimary
    {
        public const byte MessageId = 3;

        public string PrimaryStrokesXml { get; private set; }

        public SwapAndLoadPrimary(string primaryStrokesXml)
        {
            PrimaryStrokesXml = primaryStrokesXml;
        }

        public static SwapAndLoadPrimary Parse(BinaryReader reader)
        {
            return new SwapAndLoadPrimary(Utility.ReadString(reader));
        }
    }
}
