/*
 * Tests the program's named-pipe control interface. Send packs typed parts into one buffer and
 * writes it over a single connection. Run starts the window, sends, then waits through Until for a
 * condition before running its checks. Message ids as used here are: 0 primary, 1 secondary, 2
 * both, 3 swap and load primary, 4 select primary stroke.
 */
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
    [Collection("Program data")]
    public class RemoteControlTests
    {
        /// <summary>
        /// Both data files are read once as text and sent as strings.
        /// </summary>
        static readonly string Anna = File.ReadAllText(Harness.DataFile("Anna.xml")), Ben = File.ReadAllText(Harness.DataFile("Ben.xml"));

        /// <summary>One connection, written at once: byte = message id, string = Utility.ReadString's format, ushort = index, byte[] = raw.</summary>
        static void Send(params object[] parts)
        {
            var writer = new BinaryWriter(new MemoryStream());
            foreach (var part in parts)
                if (part is string text) { writer.Write(Encoding.UTF8.GetByteCount(text)); writer.Write(Encoding.UTF8.GetBytes(text)); }
                else if (part is byte id) writer.Write(id);
                else if (part is ushort index) writer.Write(index);
                else writer.Write((byte[])part);
            // Under Mono the pipe is a Unix socket file of this full name in the working directory.
            using (var pipe = new NamedPipeClientStream(".", @"\\.\pipe\MitaRix_PuttVis3D", PipeDirection.Out))
            {
                // Waits up to 3000 ms and throws TimeoutException when no server is listening,
                // which the lifecycle test relies on.
                pipe.Connect(3000);
                var bytes = ((MemoryStream)writer.BaseStream).ToArray();
                pipe.Write(bytes, 0, bytes.Length);
            }
        }

        internal static IEnumerable<object> Until(Func<bool> done)
        {
            // Gives up after 500 steps, so a missing result fails in the checks instead of hanging
            // the test.
            for (var i = 0; i < 500 && !done(); i++)
                yield return null;
        }

        internal static Form MessageBox() => Application.OpenForms.OfType<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.Visible);

        static int Selected(MainWindow w, string combo) => Harness.Get<ComboBox>(w, combo).SelectedIndex;

        static void Run(Func<MainWindow, bool> done, Action<MainWindow> check, params object[] parts) => Harness.RunMainWindow(w => Steps(w, done, check, parts));

        static IEnumerable<object> Steps(MainWindow w, Func<MainWindow, bool> done, Action<MainWindow> check, object[] parts)
        {
            Send(parts);
            foreach (var step in Until(() => done(w)))
                yield return step;
            check(w);
        }

        [Fact]
        public void LoadPrimaryLoadsTheStrokesAtTheirMainStroke() => Run(w => w.FirstFile != null, w =>
        {
            Assert.Equal("Anna", w.FirstFile.DisplayName);
            // Loading selects index 1, the main stroke of the three.
            Assert.Equal(1, Selected(w, "selectStroke"));
        }, (byte)0, Anna);

        [Fact]
        public void LoadSecondaryAfterPrimaryOnOneConnectionCompares() => Run(w => w.SecondFile != null, w =>
        {
            Assert.Equal("Ben", w.SecondFile.DisplayName);
            Assert.Equal("Compare", Harness.Get<object>(w, "_currentMode").ToString());
        }, (byte)0, Anna, (byte)1, Ben);

        [Fact]
        public void LoadPrimaryAndSecondaryTakesTheFirstStringAsPrimaryAndOffersTheViews() => Run(w => w.SecondFile != null, w =>
        {
            Assert.Equal("Ben", w.FirstFile.DisplayName);
            Assert.Equal("Anna", w.SecondFile.DisplayName);
            Assert.True(Harness.Get<GroupBox>(w, "groupBoxViewAngleButtons").Enabled);
        }, (byte)2, Ben, Anna);

        [Fact]
        public void SwapAndLoadPrimaryMovesThePrimaryToTheComparison() => Run(w => w.SecondFile != null, w =>
        {
            Assert.Equal("Ben", w.FirstFile.DisplayName);
            Assert.Equal("Anna", w.SecondFile.DisplayName);
            // The file already loaded had stroke index 2 selected; after the swap it is the
            // comparison and keeps that selection.
            Assert.Equal(2, Selected(w, "selectStroke2"));
        }, (byte)0, Anna, (byte)4, (ushort)2, (byte)3, Ben);

        [Fact]
        public void SelectFromPrimarySelectsTheLittleEndianIndex() => Run(w => Selected(w, "selectStroke") == 2, w => Assert.Equal(2, Selected(w, "selectStroke")), (byte)0, Anna, (byte)4, (ushort)2);

        [Theory]
        [InlineData(0)]
        [InlineData(1)]
        [InlineData(2)]
        [InlineData(3)]
        [InlineData(4)]
        public void BadDataShowsAnErrorAndKeepsThePrimary(byte id)
        {
            // Anna has three strokes; for id 2 only the second string is bad.
            var message = id == 4 ? new object[] { id, (ushort)3 } : id == 2 ? new object[] { id, Ben, "<bad" } : new object[] { id, "<PL3D><putts>" };
            string shown = null;
            Run(w => MessageBox() != null, w =>
            {
                shown = Harness.Get<string>(MessageBox(), "msgbox_text");
                MessageBox().Close();
                Assert.Equal("Anna", w.FirstFile.DisplayName);
                Assert.Equal(1, Selected(w, "selectStroke"));
            }, new object[] { (byte)0, Anna }.Concat(message).ToArray());
            // Id 4 fails on selection because index 3 is past the three strokes; the other ids
            // fail while parsing.
            Assert.Equal((id == 4 ? "Error selecting primary stroke as requested by" : "Error parsing stroke data sent by") + " PuttLab main application!", shown);
        }

        [Fact]
        public void UnknownIdOrCutMessageEndsTheConnectionServerListensAgainAndStopsOnClose()
        {
            Harness.RunMainWindow(Lifecycle);
            // Once the window has closed, no server is listening and the connect times out.
            Assert.Throws<TimeoutException>(() => Send((byte)0, Anna));
        }

        static IEnumerable<object> Lifecycle(MainWindow w)
        {
            // Unknown id 9 ends the connection, so the load message sent after it on the same
            // connection is ignored.
            Send((byte)9, (byte)0, Anna);
            // The declared length is the full text's but only 100 characters follow, so the
            // message is cut.
            Send((byte)0, BitConverter.GetBytes(Anna.Length), Encoding.UTF8.GetBytes(Anna.Substring(0, 100)));
            for (var i = 0; i < 30; i++)
                yield return null;
            Assert.Null(w.FirstFile);
            // A complete message on a new connection still loads, so the server is listening
            // again.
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
            // Cases: 5 bytes read as "Grün" and the trailing byte is left unread; 5 declared but 2
            // present; length −1; only 2 of the 4 length bytes present.
            var reader = new BinaryReader(new MemoryStream(bytes));
            if (expected == null)
                Assert.Throws<EndOfStreamException>(() => Utility.ReadString(reader));
            else
                Assert.Equal(expected, Utility.ReadString(reader));
        }
    }
}
