using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace PuttVis3D.Tests
{
    public class RemoteControlTests
    {
        static readonly string Anna = File.ReadAllText(Harness.DataFile("Anna.xml")), Ben = File.ReadAllText(Harness.DataFile("Ben.xml"));

        /// <summary>One client connection: a byte is a message id, a string goes in Utility.ReadString's format, a ushort as an index, a byte[] raw.</summary>
        static void Send(params object[] parts)
        {
            var buffer = new MemoryStream();
            var writer = new BinaryWriter(buffer);
            foreach (var part in parts)
            {
                if (part is string text) { writer.Write(Encoding.UTF8.GetByteCount(text)); writer.Write(Encoding.UTF8.GetBytes(text)); }
                else if (part is byte id) writer.Write(id);
                else if (part is ushort index) writer.Write(index);
                else writer.Write((byte[])part);
            }
            // Under Mono the pipe is a Unix socket file of the full name in the working directory.
            using (var pipe = new NamedPipeClientStream(".", @"\\.\pipe\MitaRix_PuttVis3D", PipeDirection.Out))
            {
                pipe.Connect(3000);
                pipe.Write(buffer.ToArray(), 0, (int)buffer.Length); // in one write, so a server that stops reading early cannot break it
            }
        }

        static IEnumerable<object> Until(Func<bool> done)
        {
            for (var i = 0; i < 300 && !done(); i++)
                yield return null;
        }

        static int Selected(MainWindow w, string combo) => Harness.Get<ComboBox>(w, combo).SelectedIndex;

        /// <summary>Sends parts once the window runs, waits for done, then checks.</summary>
        static void Run(object[] parts, Func<MainWindow, bool> done, Action<MainWindow> check) => Harness.RunMainWindow(w => Steps(w, parts, done, check));

        static IEnumerable<object> Steps(MainWindow w, object[] parts, Func<MainWindow, bool> done, Action<MainWindow> check)
        {
            Send(parts);
            foreach (var step in Until(() => done(w)))
                yield return step;
            check(w);
        }

        [Fact]
        public void LoadPrimaryLoadsTheStrokesAtTheirMainStroke() =>
            Run(new object[] { (byte)0, Anna }, w => w.FirstFile != null, w =>
            {
                Assert.Equal("Anna", w.FirstFile.DisplayName);
                Assert.Equal(1, Selected(w, "selectStroke"));
            });

        [Fact]
        public void LoadSecondaryAfterPrimaryOnOneConnectionCompares() =>
            Run(new object[] { (byte)0, Anna, (byte)1, Ben }, w => w.SecondFile != null, w =>
            {
                Assert.Equal("Ben", w.SecondFile.DisplayName);
                Assert.Equal("Compare", Harness.Get<object>(w, "_currentMode").ToString());
            });

        [Fact]
        public void LoadPrimaryAndSecondaryTakesTheFirstStringAsPrimary() =>
            Run(new object[] { (byte)2, Ben, Anna }, w => w.SecondFile != null, w =>
            {
                Assert.Equal("Ben", w.FirstFile.DisplayName);
                Assert.Equal("Anna", w.SecondFile.DisplayName);
            });

        [Fact]
        public void SwapAndLoadPrimaryMovesThePrimaryToTheComparison() =>
            Run(new object[] { (byte)0, Anna, (byte)4, (ushort)2, (byte)3, Ben }, w => w.SecondFile != null, w =>
            {
                Assert.Equal("Ben", w.FirstFile.DisplayName);
                Assert.Equal("Anna", w.SecondFile.DisplayName);
                Assert.Equal(2, Selected(w, "selectStroke2"));
            });

        [Fact]
        public void SelectFromPrimarySelectsTheLittleEndianIndex() =>
            Run(new object[] { (byte)0, Anna, (byte)4, (ushort)2 }, w => Selected(w, "selectStroke") == 2, w => { });

        static Form MessageBox() => Application.OpenForms.OfType<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.Visible);

        [Theory]
        [InlineData(0)]
        [InlineData(1)]
        [InlineData(2)]
        [InlineData(3)]
        [InlineData(4)]
        public void BadDataShowsAnErrorAndKeepsThePrimary(byte id)
        {
            // Anna has three strokes: index 3 is just past the list. For id 2 only the second string is bad.
            var message = id == 4 ? new object[] { id, (ushort)3 } : id == 2 ? new object[] { id, Ben, "<bad" } : new object[] { id, "<PL3D><putts>" };
            string shown = null;
            Run(new object[] { (byte)0, Anna }.Concat(message).ToArray(), w => MessageBox() != null, w =>
            {
                shown = Harness.Get<string>(MessageBox(), "msgbox_text");
                MessageBox().Close();
                Assert.Equal("Anna", w.FirstFile.DisplayName);
                Assert.Equal(1, Selected(w, "selectStroke"));
            });
            Assert.Equal(id == 4 ? "Error selecting primary stroke as requested by PuttLab main application!" : "Error parsing stroke data sent by PuttLab main application!", shown);
        }

        [Fact]
        public void UnknownIdOrCutMessageEndsTheConnectionServerListensAgainAndStopsOnClose()
        {
            Harness.RunMainWindow(Lifecycle);
            Assert.Throws<TimeoutException>(() => Send((byte)0, Anna));
        }

        static IEnumerable<object> Lifecycle(MainWindow w)
        {
            Send((byte)9, (byte)0, Anna);
            Send((byte)0, BitConverter.GetBytes(Encoding.UTF8.GetByteCount(Anna)), Encoding.UTF8.GetBytes(Anna.Substring(0, 100)));
            for (var i = 0; i < 30; i++)
                yield return null;
            Assert.Null(w.FirstFile);
            Send((byte)0, Anna);
            foreach (var step in Until(() => w.FirstFile != null))
                yield return step;
            Assert.NotNull(w.FirstFile);
        }

        [Theory]
        [InlineData(new byte[] { 5, 0, 0, 0, 0x47, 0x72, 0xC3, 0xBC, 0x6E, 0x21 }, "Grün")]
        [InlineData(new byte[] { 5, 0, 0, 0, 0x61, 0x62 }, null)]
        [InlineData(new byte[] { 0xFF, 0xFF, 0xFF, 0xFF, 0x61 }, null)]
        [InlineData(new byte[] { 3, 0 }, null)]
        public void ReadStringReadsLengthThenUtf8AndThrowsEndOfStreamWhenCut(byte[] bytes, string expected)
        {
            var reader = new BinaryReader(new MemoryStream(bytes));
            if (expected == null)
                Assert.Throws<EndOfStreamException>(() => Utility.ReadString(reader));
            else
                Assert.Equal(expected, Utility.ReadString(reader));
        }
    }
}
