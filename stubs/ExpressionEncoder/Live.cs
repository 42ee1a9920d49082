// A stand-in for Microsoft Expression Encoder 4's live screen capture (Microsoft.Expression.Encoder.Live),
// for running on Linux. From StartEncoding to StopEncoding a LiveJob copies the active source's screen
// rectangle (XGetImage on X11, else Graphics.CopyFromScreen; parts off the screen stay black) at its frame rate and writes
// each FileArchivePublishFormat path as a zip archive: one JPEG per frame, named by its frame number
// ("000000.jpg", "000001.jpg", ...; a missing number is a dropped frame), scaled to the first video
// stream's size when OutputFormat has one, else the rectangle's size, with the mouse cursor drawn as
// an arrow when asked. Audio is not recorded.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Expression.Encoder.Devices;

namespace Microsoft.Expression.Encoder.Live
{
    public class ScreenCaptureSourceProperties
    {
        public ScreenCaptureSourceProperties(int left, int top, int width, int height, int frameRate,
                                             bool captureCursor, bool captureLargeCursor, bool captureLayeredWindow)
        {
            Left = left;
            Top = top;
            Width = width;
            Height = height;
            FrameRate = frameRate;
            CaptureCursor = captureCursor;
            CaptureLargeCursor = captureLargeCursor;
            CaptureLayeredWindow = captureLayeredWindow;
        }

        public int Left { get; }
        public int Top { get; }
        public int Width { get; }
        public int Height { get; }
        public int FrameRate { get; }
        public bool CaptureCursor { get; }
        public bool CaptureLargeCursor { get; }
        /// <summary>CopyFromScreen takes every window, so this is always the case here.</summary>
        public bool CaptureLayeredWindow { get; }
    }

    /// <summary>The screen capture source; its audio device is accepted and not recorded.</summary>
    public class LiveDeviceSource
    {
        internal LiveDeviceSource() { }

        /// <summary>A change takes effect at the next frame once the source is (re)activated.</summary>
        public ScreenCaptureSourceProperties ScreenCaptureSourceProperties { get; set; }
    }

    public class FileArchivePublishFormat
    {
        public FileArchivePublishFormat(string outputFileName)
        {
            OutputFileName = outputFileName;
        }

        public string OutputFileName { get; }
    }

    public class LiveJob : IDisposable
    {
        private volatile ScreenCaptureSourceProperties activeProperties_;
        private readonly ManualResetEvent stop_ = new ManualResetEvent(false);
        private Thread thread_;
        private List<ZipArchive> archives_;
        private Exception error_;
        private Rectangle screen_;
        private IntPtr x11_;

        public List<LiveDeviceSource> DeviceSources { get; } = new List<LiveDeviceSource>();
        public List<FileArchivePublishFormat> PublishFormats { get; } = new List<FileArchivePublishFormat>();
        public ResizeQuality ResizeQuality { get; set; }
        public DeinterlaceMode DeinterlaceMode { get; set; }
        public double AudioGainLevel { get; set; }
        public bool NormalizeAudio { get; set; }
        public bool SrsAudio { get; set; }
        public WindowsMediaOutputFormat OutputFormat { get; set; }
        public bool IsCapturing => thread_ != null;

        public LiveDeviceSource AddDeviceSource(EncoderDevice videoDevice, EncoderDevice audioDevice)
        {
            var source = new LiveDeviceSource();
            DeviceSources.Add(source);
            return source;
        }

        /// <summary>Captures from this source's current properties from the next frame on.</summary>
        public void ActivateSource(LiveDeviceSource source)
        {
            activeProperties_ = source.ScreenCaptureSourceProperties;
        }

        public void StartEncoding()
        {
            if (activeProperties_ == null || PublishFormats.Count == 0)
            {
                throw new InvalidOperationException("StartEncoding needs an activated source and a publish format.");
            }
            archives_ = PublishFormats.Select(f => new ZipArchive(File.Create(f.OutputFileName), ZipArchiveMode.Create)).ToList();
            var outputSize = OutputFormat?.VideoProfile?.Streams.Select(s => (Size?)s.Size).FirstOrDefault();
            screen_ = SystemInformation.VirtualScreen;
            stop_.Reset();
            error_ = null;
            thread_ = new Thread(() => CaptureLoop(outputSize)) { IsBackground = true, Name = "LiveJob capture" };
            thread_.Start();
        }

        /// <summary>Ends the capture and closes the files; an error of the capture is thrown here.</summary>
        public void StopEncoding()
        {
            if (thread_ == null)
            {
                return;
            }
            stop_.Set();
            thread_.Join();
            thread_ = null;
            archives_.ForEach(a => a.Dispose());
            archives_ = null;
            if (error_ != null)
            {
                throw new InvalidOperationException("Screen capture failed: " + error_.Message, error_);
            }
        }

        public void Dispose()
        {
            StopEncoding();
            stop_.Dispose();
        }

        private void CaptureLoop(Size? outputSize)
        {
            var clock = Stopwatch.StartNew();
            long lastFrame = -1;
            try
            {
                x11_ = Environment.OSVersion.Platform == PlatformID.Unix && IntPtr.Size == 8 ? XOpenDisplay(IntPtr.Zero) : IntPtr.Zero;
                int waitMs;
                do
                {
                    var properties = activeProperties_;
                    long frame = (long)(clock.Elapsed.TotalSeconds * properties.FrameRate);
                    // A minimized window gives an empty rectangle: no frame then.
                    if (frame > lastFrame && properties.Width > 0 && properties.Height > 0)
                    {
                        WriteFrame(frame, properties, outputSize);
                    }
                    lastFrame = frame;
                    waitMs = (int)Math.Ceiling(((frame + 1.0) / properties.FrameRate - clock.Elapsed.TotalSeconds) * 1000);
                }
                while (!stop_.WaitOne(Math.Max(waitMs, 0)));
            }
            catch (Exception ex)
            {
                error_ = ex;
            }
            finally
            {
                if (x11_ != IntPtr.Zero)
                {
                    XCloseDisplay(x11_);
                    x11_ = IntPtr.Zero;
                }
            }
        }

        private void WriteFrame(long frame, ScreenCaptureSourceProperties p, Size? outputSize)
        {
            var area = new Rectangle(p.Left, p.Top, p.Width, p.Height);
            var size = outputSize ?? area.Size;
            var picture = CaptureArea(area);
            try
            {
                if (picture.Size != size)
                {
                    var scaled = new Bitmap(size.Width, size.Height, PixelFormat.Format24bppRgb);
                    using (var g = Graphics.FromImage(scaled))
                    {
                        g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                        g.DrawImage(picture, new Rectangle(Point.Empty, size));
                    }
                    picture.Dispose();
                    picture = scaled;
                }
                if (p.CaptureCursor)
                {
                    using (var g = Graphics.FromImage(picture))
                    {
                        DrawCursor(g, p, size);
                    }
                }
                foreach (var archive in archives_)
                {
                    using (var entry = archive.CreateEntry(frame.ToString("D6") + ".jpg", CompressionLevel.NoCompression).Open())
                    {
                        picture.Save(entry, ImageFormat.Jpeg);
                    }
                }
            }
            finally
            {
                picture.Dispose();
            }
        }

        /// <summary>
        /// The area's pixels; what lies off the screen stays black (X11 fails on a copy that leaves
        /// the screen, so only the visible part is copied).
        /// </summary>
        private Bitmap CaptureArea(Rectangle area)
        {
            var picture = new Bitmap(area.Width, area.Height, PixelFormat.Format32bppRgb);
            var visible = Rectangle.Intersect(area, screen_);
            var offset = new Point(visible.X - area.X, visible.Y - area.Y);
            using (var g = Graphics.FromImage(picture))
            {
                g.Clear(Color.Black);
                if (!visible.IsEmpty && !CopyFromX11(picture, visible, offset))
                {
                    g.CopyFromScreen(visible.Location, offset, visible.Size);
                }
            }
            return picture;
        }

        [DllImport("libX11")] static extern IntPtr XOpenDisplay(IntPtr name);
        [DllImport("libX11")] static extern int XCloseDisplay(IntPtr display);
        [DllImport("libX11")] static extern IntPtr XDefaultRootWindow(IntPtr display);
        [DllImport("libX11")] static extern IntPtr XGetImage(IntPtr display, IntPtr drawable, int x, int y, uint width, uint height, UIntPtr planeMask, int format);
        [DllImport("libX11")] static extern int XDestroyImage(IntPtr image);

        /// <summary>
        /// Mono's CopyFromScreen reads X11 pixel by pixel (about half a second a frame), so the
        /// visible part is read in one XGetImage on the capture thread's own display connection
        /// when it has 32 bits a pixel; false leaves it to CopyFromScreen.
        /// </summary>
        private bool CopyFromX11(Bitmap picture, Rectangle visible, Point offset)
        {
            if (x11_ == IntPtr.Zero)
            {
                return false;
            }
            var image = XGetImage(x11_, XDefaultRootWindow(x11_), visible.X, visible.Y, (uint)visible.Width, (uint)visible.Height, new UIntPtr(~0ul), 2 /* ZPixmap */);
            if (image == IntPtr.Zero)
            {
                return false;
            }
            try
            {
                // XImage: data at byte 16, bytes_per_line at 44, bits_per_pixel at 48 (64-bit).
                if (Marshal.ReadInt32(image, 48) != 32)
                {
                    return false;
                }
                IntPtr data = Marshal.ReadIntPtr(image, 16);
                int stride = Marshal.ReadInt32(image, 44);
                var row = new byte[visible.Width * 4];
                var bits = picture.LockBits(new Rectangle(offset, visible.Size), ImageLockMode.WriteOnly, PixelFormat.Format32bppRgb);
                for (int y = 0; y < visible.Height; y++)
                {
                    Marshal.Copy(data + y * stride, row, 0, row.Length);
                    Marshal.Copy(row, 0, bits.Scan0 + y * bits.Stride, row.Length);
                }
                picture.UnlockBits(bits);
                return true;
            }
            finally
            {
                XDestroyImage(image);
            }
        }

        /// <summary>An arrow with its tip at the pointer: 16 screen pixels high, 32 when large.</summary>
        private static void DrawCursor(Graphics g, ScreenCaptureSourceProperties p, Size size)
        {
            var pointer = Cursor.Position;
            float sx = size.Width / (float)p.Width, sy = size.Height / (float)p.Height;
            float h = p.CaptureLargeCursor ? 32 : 16;
            float x = (pointer.X - p.Left) * sx, y = (pointer.Y - p.Top) * sy;
            var arrow = new[] { new PointF(x, y), new PointF(x, y + h * sy), new PointF(x + h * 0.7f * sx, y + h * 0.7f * sy) };
            g.FillPolygon(Brushes.White, arrow);
            g.DrawPolygon(Pens.Black, arrow);
        }
    }
}
