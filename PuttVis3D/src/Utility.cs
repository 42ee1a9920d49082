using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Threading;

using Mogre;

namespace PuttVis3D
{
    /// <summary>
    /// Small helpers shared by the scene, the GUI and the remote control.
    /// </summary>
    public static class Utility
    {
        public delegate void ShowErrorMessage(string message);

        private static int _uniqueCounter;

        /// <summary>
        /// A new name on every read ("Unique1", "Unique2", ...), for Ogre objects that are
        /// registered by name in the scene manager.
        /// </summary>
        public static string UniqueString
        {
            get { return "Unique" + Interlocked.Increment(ref _uniqueCounter); }
        }

        public static Radian RightAngle
        {
            get { return new Radian((float)(System.Math.PI / 2)); }
        }

        public static ColourValue Orange
        {
            get { return new ColourValue(1f, 0.5f, 0f); }
        }

        public static ColourValue Yellow
        {
            get { return new ColourValue(1f, 1f, 0f); }
        }

        /// <summary>
        /// Linear blend: a fraction of 0 gives start, 1 gives end, 0.5 the middle.
        /// </summary>
        public static float Blend(float start, float end, float fraction)
        {
            return start + (end - start) * fraction;
        }

        /// <summary>
        /// Blends each channel, alpha included, as Blend does.
        /// </summary>
        public static ColourValue BlendColors(ColourValue start, ColourValue end, float fraction)
        {
            return new ColourValue(Blend(start.r, end.r, fraction), Blend(start.g, end.g, fraction),
                                   Blend(start.b, end.b, fraction), Blend(start.a, end.a, fraction));
        }

        public static T Clamp<T>(this T value, T min, T max) where T : IComparable<T>
        {
            if (value.CompareTo(min) < 0)
                return min;
            if (value.CompareTo(max) > 0)
                return max;
            return value;
        }

        /// <summary>
        /// A sequence holding just the item, or an empty one when the item is null.
        /// </summary>
        public static IEnumerable<T> ToEnumerable<T>(this T item)
        {
            return item == null ? new T[0] : new[] { item };
        }

        /// <summary>
        /// Creates a child node of parent at the given position and orientation and attaches obj
        /// to it.
        /// </summary>
        public static SceneNode CreateChildSceneNode(SceneNode parent, Vector3 position, Quaternion orientation, MovableObject obj)
        {
            var node = parent.CreateChildSceneNode(position, orientation);
            node.AttachObject(obj);
            return node;
        }

        /// <summary>
        /// Creates a child node of parent scaled by scale and attaches obj to it.
        /// </summary>
        public static SceneNode CreateChildSceneNode(SceneNode parent, Vector3 scale, MovableObject obj)
        {
            var node = parent.CreateChildSceneNode();
            node.Scale(scale);
            node.AttachObject(obj);
            return node;
        }

        /// <summary>
        /// Runs action on the dispatcher's thread and waits for it. Queued with BeginInvoke and
        /// waited for here, since a cross-thread Dispatcher.Invoke never returns under Mono.
        /// </summary>
        public static void Invoke(Dispatcher dispatcher, Action action)
        {
            using (var done = new ManualResetEvent(false))
            {
                dispatcher.BeginInvoke(DispatcherPriority.Normal, (Action)(() => { try { action(); } finally { done.Set(); } }));
                done.WaitOne();
            }
        }

        /// <summary>
        /// The remote control's string format: a 4-byte little-endian signed length, then that
        /// many bytes of UTF-8 text (no terminator, no byte order mark). "abc" is sent as
        /// 03 00 00 00 61 62 63. A stream that ends before the length or the text is complete
        /// throws EndOfStreamException, and so does a negative length, so Server closes the
        /// connection as for a message cut short.
        /// </summary>
        public static string ReadString(BinaryReader reader)
        {
            var length = reader.ReadInt32();
            if (length < 0)
                throw new EndOfStreamException("Negative string length " + length + ".");
            var bytes = reader.ReadBytes(length);
            if (bytes.Length < length)
                throw new EndOfStreamException("String cut short.");
            return Encoding.UTF8.GetString(bytes);
        }

        /// <summary>
        /// Frees a GDI object, such as the handle Bitmap.GetHbitmap returns.
        /// </summary>
        [DllImport("gdi32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool DeleteObject(IntPtr hObject);

        /// <summary>
        /// Number of audio playback devices.
        /// </summary>
        [DllImport("winmm.dll")]
        public static extern uint waveOutGetNumDevs();
    }
}
