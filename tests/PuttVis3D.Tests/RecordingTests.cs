/*
 * Tests screen recording started from the record button through its start and finalize dialogs.
 * Settings are written before each run, and message-box texts are collected into Log. The checks
 * then read the recording job, the temp file, the saved settings and the saved zip of frames.
 * Three private static sizing rules of MainWindow are checked directly by reflection with worked
 * numbers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using Microsoft.Expression.Encoder.Live;
using PuttVis3D.GUI.Dialogs;
using Xunit;
using static PuttVis3D.Tests.Harness;

namespace PuttVis3D.Tests
{
    /// <summary>Screen recording through the record button; the stand-in LiveJob writes a zip of JPEG frames named by number.</summary>
    [Collection("Program data")]
    public class RecordingTests
    {
        static readonly string Folder = Path.Combine(Path.GetTempPath(), "puttvis-recordings");
        /// <summary>
        /// A fresh settings object supplies the default temp recording path, which must be gone
        /// once a recording is saved or discarded.
        /// </summary>
        static string TempFile => new Persistence.SettingsFileType().ScreenRecordingTempFilePath;
        static readonly List<string> Log = new List<string>();

        static void Run(Func<MainWindow, IEnumerable<object>> steps, Action<Persistence.SettingsFileType> settings)
        {
            Directory.CreateDirectory(Folder);
            // Recordings are saved into the temp folder; each test may adjust the settings further
            // before the window starts.
            WriteSettings(s => { s.LastContentSavePath = Folder; settings?.Invoke(s); });
            Log.Clear();
            // Message boxes are answered into Log for as long as the window runs.
            using (ScreenshotTests.AnswerMessageBoxes(Log))
                RunMainWindow(w => Guarded(w, steps(w)), false);
        }

        /// <summary>A failed step leaves the recording to the closing window, whose save dialog this discards.</summary>
        static IEnumerable<object> Guarded(MainWindow w, IEnumerable<object> steps)
        {
            // Set only after every step has run, so a throwing step leaves it false.
            var done = false;
            try
            {
                foreach (var step in steps)
                    yield return step;
                done = true;
            }
            finally
            {
                // A discard answer is queued only while a job exists, since only then does closing
                // show the finalize dialog.
                if (!done && Get<LiveJob>(w, "screenRecordingJob_") != null)
                    OnFinalize(null);
            }
        }

        static void Record(MainWindow w, Action<StartScreenRecording> choose = null)
        {
            // The handler is registered before the click, because the dialog is shown and closed
            // within that click.
            WhenShown<StartScreenRecording>(d => { choose?.Invoke(d); Get<Button>(d, "buttonStart").PerformClick(); });
            Get<Button>(w, "recordScreen").PerformClick();
        }

        /// <summary>Saves as name once the finalize dialog shows; null discards.</summary>
        static void OnFinalize(string name) => WhenShown<FinalizeScreenCapture>(d =>
        {
            Get<TextBox>(d, "textBoxFileName").Text = name ?? "";
            Get<Button>(d, name == null ? "buttonDiscard" : "buttonSave").PerformClick();
        });

        /// <summary>First frame's size, last frame's number; ZipArchive by reflection (its assembly is not referenced).</summary>
        static Size FrameSize(string video, out int lastFrame)
        {
            using (var zip = (IDisposable)typeof(ZipFile).GetMethod("OpenRead").Invoke(null, new object[] { video }))
            {
                // Tries a property first and falls back to a parameterless method, since Open is a
                // method while Entries and Name are properties.
                object Member(object o, string name) => o.GetType().GetProperty(name)?.GetValue(o) ?? o.GetType().GetMethod(name).Invoke(o, null);
                var entries = ((IEnumerable)Member(zip, "Entries")).Cast<object>().ToList();
                // Entries are named by frame number, so the largest name is the last frame: 1.jpg
                // to 57.jpg gives 57.
                lastFrame = entries.Max(e => int.Parse(Path.GetFileNameWithoutExtension((string)Member(e, "Name"))));
                using (var frame = Image.FromStream((Stream)Member(entries[0], "Open")))
                    return frame.Size;
            }
        }

        [Fact]
        public void StartDialogIsPresetFromSavedChoicesWhichItStoresAndClosingWhileRecordingOffersDiscard()
        {
            bool[] preset = null;
            string audio = null;
            // Enlarge-cursor is saved as false, and the dialog must show exactly that.
            Run(Steps, s => s.StartScreenRecordingDialogState.EnlargeMouseCursor = false);
            IEnumerable<object> Steps(MainWindow w)
            {
                // The first yield lets the window show before recording starts.
                yield return null;
                Record(w, d =>
                {
                    preset = new[] { d.RecordWholeScreen.Value, d.RecordMouseCursor, d.EnlargeMouseCursor };
                    audio = d.SelectedAudioDevice.DisplayName;
                    Get<RadioButton>(d, "radioWholeScreen").Checked = true;
                    Get<CheckBox>(d, "checkBoxLargeCursor").Checked = true;
                });
                var p = Get<LiveJob>(w, "screenRecordingJob_").DeviceSources[0].ScreenCaptureSourceProperties;
                // Choosing whole screen makes the capture cover the screen that holds the window.
                Assert.Equal(Screen.FromControl(w).Bounds, new Rectangle(p.Left, p.Top, p.Width, p.Height));
                Assert.True(File.Exists(TempFile));
                // The audio warning appears only when no wave-out device exists.
                Assert.Equal(Utility.waveOutGetNumDevs() < 1, Log.Any(m => m.StartsWith("Due to a bug in Microsoft Expression")));
                OnFinalize(null);
            }
            // Discarding removes the temp file.
            Assert.False(File.Exists(TempFile));
            Assert.Equal(new[] { false, true, false }, preset);
            Assert.Equal("Do not record audio", audio);
            var state = XDocument.Load(SettingsPath).Root.Element("StartScreenRecordingDialogState");
            // The choices made in the dialog are saved, so all three now read true.
            Assert.Equal(new[] { "true", "true", "true" }, new[] { "RecordWholeScreen", "RecordMouseCursor", "EnlargeMouseCursor" }.Select(n => state.Element(n).Value));
        }

        [Fact]
        public void ViewportIsCapturedAt30FpsWhileButtonBlinksFollowsWindowAndSaveReplacesFile()
        {
            var target = Path.Combine(Folder, "viewport.wmv");
            Directory.CreateDirectory(Folder);
            // An existing file at the target must be replaced by the save.
            File.WriteAllText(target, "old");
            var viewport = Size.Empty;
            var clock = new Stopwatch();
            Run(Steps, null);
            IEnumerable<object> Steps(MainWindow w)
            {
                w.Bounds = new Rectangle(40, 30, 800, 600);
                yield return null;
                // The client size is read after a yield, once the new bounds have taken effect.
                viewport = w.ClientSize;
                Record(w);
                clock.Start();
                var source = Get<LiveJob>(w, "screenRecordingJob_").DeviceSources[0];
                Rectangle Captured() { var p = source.ScreenCaptureSourceProperties; return new Rectangle(p.Left, p.Top, p.Width, p.Height); }
                Assert.Equal(30, source.ScreenCaptureSourceProperties.FrameRate);
                // A viewport recording captures the client area in screen coordinates, not the
                // whole window.
                Assert.Equal(w.RectangleToScreen(w.ClientRectangle), Captured());
                var images = new HashSet<int>();
                // Each frame for two seconds records the button's image index; the blinking must
                // show both images 1 and 2.
                for (var end = DateTime.Now.AddSeconds(2); DateTime.Now < end; images.Add(Get<Button>(w, "recordScreen").ImageIndex))
                    yield return null;
                Assert.Equal(new[] { 1, 2 }, images.OrderBy(i => i));
                w.Bounds = new Rectangle(60, 50, 700, 500);
                // The capture rectangle follows the window only when a move or resize ends.
                Call(w, "OnResizeEnd", EventArgs.Empty); // as a drag of the title bar or border ends
                Assert.Equal(w.RectangleToScreen(w.ClientRectangle), Captured());
                OnFinalize(target);
                // A second press of the record button stops recording; the finalize dialog then
                // saves to the target, and the button goes back to image 0.
                Get<Button>(w, "recordScreen").PerformClick();
                clock.Stop();
                Assert.Equal(0, Get<Button>(w, "recordScreen").ImageIndex);
            }
            Assert.Contains("Video file was successfully saved to:\n" + target, Log);
            Assert.False(File.Exists(TempFile));
            // The first frame was taken before the resize, so it has the earlier client size.
            Assert.Equal(viewport, FrameSize(target, out var lastFrame));
            // Frames at 30 fps over the measured time, with up to 15 fewer allowed: 3.0 s gives 75
            // to 91.
            Assert.InRange(lastFrame, clock.Elapsed.TotalSeconds * 30 - 15, clock.Elapsed.TotalSeconds * 30 + 1);
        }

        static object Rule(string name, params object[] args) =>
            typeof(MainWindow).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, args);

        [Theory]
        [InlineData(1366, 1368)]
        [InlineData(30, 64)]
        [InlineData(5000, 4096)]
        [InlineData(4095, 4096)]
        public void CoerceResolutionClampsThenRoundsUpToDivisor(int resolution, int expected) =>
            Assert.Equal(expected, Rule("CoerceResolution", resolution, 64, 4096, 4));

        [Theory]
        [InlineData(1280, 720, 9216)]
        [InlineData(10, 10, 4)]
        [InlineData(65536, 65536, 135000)]
        public void CalculateBitrateIsHundredthKbitPerPixelWithinLimits(int width, int height, int expected) =>
            Assert.Equal(expected, Rule("CalculateBitrate", new Size(width, height)));

        [Theory]
        [InlineData(-10, 5, 3840, 2160, 2560, 2160)]
        [InlineData(7, 0, -4, 3000, 0, 2560)]
        public void RecordingRectangleKeepsPositionAndClampsSizeTo2560(int x, int y, int width, int height, int w, int h) =>
            Assert.Equal(new Rectangle(x, y, w, h), Rule("CoerceRecordingRectangle", new Rectangle(x, y, width, height)));
    }
}
