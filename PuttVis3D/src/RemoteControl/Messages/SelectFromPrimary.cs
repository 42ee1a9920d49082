/*
 * Holds a stroke index for message id 4, whose payload is a fixed two bytes rather than a string.
 */
using System.IO;

namespace PuttVis3D.RemoteControl.Messages
{
    public class SelectFromPrimary
    {
        public const byte MessageId = 4;

        public ushort PrimaryStrokeIndex { get; private set; }

        public SelectFromPrimary(ushort primaryStrokeIndex)
        {
            PrimaryStrokeIndex = primaryStrokeIndex;
        }

        public static SelectFromPrimary Parse(BinaryReader reader)
        {
            // BinaryReader reads the two bytes little-endian, so the index ranges from 0 to 65535.
            return new SelectFromPrimary(reader.ReadUInt16());
        }
    }
}
