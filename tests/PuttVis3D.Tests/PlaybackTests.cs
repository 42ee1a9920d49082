/*
 * Drives a live MainWindow through its key handler, buttons, combos and time bar, then asserts on
 * its private controls and animation controllers. Run hands a test's step iterator to
 * RunMainWindow and stores the window in the static w, so that the one-line helpers below can
 * reach it without taking it as an argument. Each yield lets the window run before the next step,
 * which playback and redraw checks rely on. Open registers a polling timer before pressing the
 * key, because the file dialog is shown and closed before Key returns.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using static PuttVis3D.Tests.Harness;

namespace PuttVis3D.Tests
{
    /// <summary>Stroke files and playback through MainWindow; Anna's stroke #2 has markers at 0.1, 0.4, 0.7 (impact) and 0.9 s.</summary>
    [Collection("Program data")]
    public class PlaybackTests
    {
        /// <summary>
        /// Ctrl+O opens the primary file and Ctrl+Alt+O opens the comparison file; the last test
        /// shows the latter does nothing while no primary is loaded.
        /// </summary>
        const Keys Ctrl_O = Keys.O | Keys.Control, Ctrl_Alt_O = Ctrl_O | Keys.Alt;
        /// <summary>
        /// Set at the start of each Run, so every helper below acts on the window of the test that
        /// is running.
        /// </summary>
        static MainWindow w;
        static void Run(Func<IEnumerable<object>> steps, bool writeSettings = true) =>
            RunMainWindow(window => { w = window; CultureInfo.CurrentCulture = CultureInfo.InvariantCulture; return steps(); }, writeSettings);
        /// <summary>
        /// Flattens a control and all its descendants depth-first, so Open can find the dialog's
        /// combo and button wherever they are nested.
        /// </summary>
        static IEnumerable<Control> All(Control c) => new[] { c }.Concat(c.Controls.Cast<Control>().SelectMany(All));
        static T F<T>(string name) => Get<T>(w, name);
        static string Text(string name) => F<Control>(name).Text;
        /// <summary>
        /// Controller 1 plays the primary stroke and controller 2 the comparison stroke, as the
        /// compare test uses them.
        /// </summary>
        static AnimationController Ac(int i = 1) => Get<AnimationController>(Get<object>(w, "_scene"), "AnimationController" + i);
        /// <summary>
        /// Calls the KeyDown handler directly, so the window needs no focus.
        /// </summary>
        static void Key(Keys key) => Call(w, "MainWindow_KeyDown", w, new KeyEventArgs(key));
        static void Click(string button) => F<Button>(button).PerformClick();
        static PuttLabXmlFile Parse(string name) => PuttLabXmlFile.ParseFile(DataFile(name));
        /// <summary>
        /// Skips the dialog: the data file is parsed and handed straight to LoadPrimaryStrokes.
        /// </summary>
        static void Load(string name) => Call(w, "LoadPrimaryStrokes", Parse(name));

        /// <summary>Opens path by the key through Mono's file dialog; with a message, expects that message box.</summary>
        static void Open(string path, Keys key = Ctrl_O, string message = null)
        {
            string shown = null;
            OnForm("DialogForm", dialog =>
            {
                // Only a combo of exactly type ComboBox with empty text is taken, which excludes
                // derived combos in the dialog; the path goes there.
                All(dialog).OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.Text == "").Text = path;
                All(dialog).OfType<Button>().First(b => b.Text == "Open").PerformClick();
                // The message box appears only after Open is clicked, so its waiter is registered
                // from inside the dialog handler.
                if (message != null) OnForm("MessageBoxForm", box => { shown = Get<string>(box, "msgbox_text"); box.Close(); });
            });
            Key(key);
            // With no message expected, nothing sets shown and it must stay null.
            Assert.Equal(message, shown);
        }

        /// <summary>
        /// Polls every 50 ms for a visible open form whose type name matches. The timer is returned
        /// so a caller can dispose it if the form never shows.
        /// </summary>
        static Timer OnForm(string type, Action<Form> handler)
        {
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                var form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == type);
                // The timer is disposed before the handler runs, because a handler that opens a
                // modal form would otherwise be re-entered by later ticks.
                if (form != null) { timer.Dispose(); handler(form); }
            };
            timer.Start();
            return timer;
        }

        [Fact]
        public void OpenPrimaryAndComparisonFillCombosNamesTitleAndValues()
        {
            Run(Steps);
            IEnumerable<object> Steps()
            {
                Open(DataFile("Anna.xml"));
                // The primary file has three strokes and loading selects index 1, its second
                // stroke.
                Assert.Equal(new[] { "Stroke #1", "Stroke #2", "Stroke #3" }, F<ComboBox>("selectStroke").Items.Cast<object>().Select(i => i.ToString()));
                Assert.Equal(1, F<ComboBox>("selectStroke").SelectedIndex);
                Assert.Equal("Anna", Text("labelPrimaryName"));
                Assert.Equal("MITARIX 3D-Putt - Player: Anna Test", w.Text);
                Open(DataFile("Ben.xml"), Ctrl_Alt_O);
                Assert.Equal(0, F<ComboBox>("selectStroke2").SelectedIndex);
                Assert.Equal("Ben", Text("labelSecondaryName"));
                yield return null;
                // One Right press moves from the loaded position to 0.15 s, where the values in
                // this comment are read.
                Key(Keys.Right); // 0.15 s: Anna face 0.95, dir -1.3, rise -0.85, sp 1.24; Ben face 0.65
                // Values are rounded to one decimal and their sign becomes a word: face 0.95 gives
                // "1.0° open", direction -1.3 gives "1.3° left" and rise -0.85 gives "0.9° down".
                Assert.Equal("Face: 1.0° open", Text("face1"));
                Assert.Equal("Path: 1.3° left", Text("path1"));
                Assert.Equal("Rise: 0.9° down", Text("selectedParameter1"));
                Assert.Equal("Face: 0.7° open", Text("face2"));
                // The speed menu item switches the selectable value from rise to speed: 1.24 is
                // shown as "1.2 m/sec".
                F<ToolStripMenuItem>("speedToolStripMenuItem").PerformClick();
                Assert.Equal("Speed: 1.2 m/sec", Text("selectedParameter1"));
            }
        }

        [Theory]
        [InlineData("Face", -1.5f, 1f, true, "Face: 1.5° open")]
        [InlineData("Path", 0f, 1f, false, "Path: 0.0°")]
        [InlineData("Path", 2f, 0.1f, false, "Path: n/a")]
        [InlineData("HeightOverGround", -1.5f, 0.1f, false, "Height: -1.5 mm")]
        public void ValuesAreWordedBySignHandednessAndSpeed(string parameter, float value, float speed, bool leftHanded, string expected)
        {
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            var sample = new Sample { FaceAngle = value, PathAngle = value, Z1 = value, Speed = speed };
            var kind = typeof(MainWindow).GetNestedType("GolfParameter", BindingFlags.NonPublic);
            // FormatValue is found by reflection as the non-public static overload with four
            // parameters: sample, parameter kind, a float limit and handedness.
            var format = typeof(MainWindow).GetMethods(BindingFlags.NonPublic | BindingFlags.Static).Single(m => m.Name == "FormatValue" && m.GetParameters().Length == 4);
            // With the limit 0.2, the path case at speed 0.1 gives "n/a" but the height case at
            // the same speed still shows -1.5 mm. Face -1.5 reads "open" for a left-handed player,
            // while +0.95 reads "open" for the right-handed player in the first test.
            Assert.Equal(expected, format.Invoke(null, new object[] { sample, Enum.Parse(kind, parameter), 0.2f, leftHanded }));
        }

        [Fact]
        public void StrokeKeysWrapDigitsPickAndEachStrokeKeepsItsSelection()
        {
            Run(Steps);
            IEnumerable<object> Steps()
            {
                Load("Anna.xml");
                Ac().SelectedRange = new TimeRange(0.2f, 0.8f);
                // From index 1, PageDown gives 2, wraps to 0, and PageUp wraps back to 2. Digits
                // are 1-based: D1 gives 0, D4 is past the three strokes and keeps 0, and D3 gives
                // 2.
                foreach (var (key, index) in new[] { (Keys.PageDown, 2), (Keys.PageDown, 0), (Keys.PageUp, 2), (Keys.D1, 0), (Keys.D4, 0), (Keys.D3, 2) })
                {
                    Key(key);
                    Assert.Equal(index, F<ComboBox>("selectStroke").SelectedIndex);
                    // The controller holds the very stroke object from the file's list, not a
                    // copy.
                    Assert.Same(w.FirstFile.ListOfStrokes[index], Ac().CurrentStroke);
                }
                // The third stroke keeps its own range, from its first to its last marker,
                // untouched by the range set on the second stroke.
                Assert.Equal(new TimeRange(0.1f, 0.9f), Ac().SelectedRange);
                Key(Keys.D2);
                // Going back to the second stroke restores the range set before the loop.
                Assert.Equal(new TimeRange(0.2f, 0.8f), Ac().SelectedRange);
                yield break;
            }
        }

        [Fact]
        public void TimeBarShowsStrokeFromImpactAndDragsTimeAndSelection()
        {
            Run(Steps);
            IEnumerable<object> Steps()
            {
                Load("Anna.xml");
                var bar = F<TimeBar>("timeBar");
                Assert.Equal(new TimeRange(0f, 1f), bar.VisibleTimeRange);
                Assert.Equal(new TimeRange(0.1f, 0.9f), bar.SelectedRange);
                Assert.Equal(new[] { 0.1f, 0.4f, 0.7f, 0.9f }, bar.Bookmarks);
                // The offset is minus the impact time, so the label shows the time relative to
                // impact.
                Assert.Equal(-0.7f, bar.TimeOffset);
                Key(Keys.Tab);
                // Tab lands on the 0.4 s marker, shown as 0.4 − 0.7 = −0.30 s.
                Assert.Equal("Time: -0.30 s", Text("currentTime"));
                yield return null;
                // Maps a time in the visible range 0..1 to a pixel with 8 px margins at both ends:
                // at width 416, t = 0.8 gives 8 + 320 = 328.
                Func<float, int> x = t => 8 + (int)Math.Round(t * (bar.Width - 16));
                // A press at one font height plus 8 px hits the track and seeks; 10 px lower, a
                // press drags the selection instead.
                int onTrack = bar.Font.Height + 8, belowTrack = onTrack + 10;
                Ac().Play = true;
                Call(bar, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, x(0.8f), onTrack, 0));
                Assert.False(Ac().Play);
                // Precision 2 allows for rounding to a whole pixel. The label then reads 0.8 − 0.7
                // = +0.10 s.
                Assert.Equal(0.8f, Ac().AnimationProgress, 2);
                Assert.Equal("Time: +0.10 s", Text("currentTime"));
                // Pressing near the selection's end at 0.9 and moving to 0.6 drags only that end,
                // while the start stays at 0.1.
                Call(bar, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, x(0.9f), belowTrack, 0));
                Call(bar, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, x(0.6f), belowTrack, 0));
                Assert.Equal(0.1f, Ac().SelectedRange.FirstTime);
                Assert.Equal(0.6f, Ac().SelectedRange.LastTime, 2);
                // The bar clamps a range beyond its visible time: −1 becomes 0.
                Ac().SelectedRange = new TimeRange(-1f, 0.5f);
                Assert.Equal(new TimeRange(0f, 0.5f), bar.SelectedRange);
            }
        }

        [Fact]
        public void PlayControlsSpeedStepsMarkerButtonsAndTab()
        {
            // A saved replay speed of 40 % must appear as TimeScale 0.4. Run is told not to write
            // settings, so this value stays.
            WriteSettings(s => s.ReplaySpeedInPercent = 40);
            Run(Steps, false);
            // Read after the window has closed: the slider's 50 % was saved.
            Assert.Equal("50", System.Xml.Linq.XDocument.Load(SettingsPath).Root.Element("ReplaySpeedInPercent").Value);
            IEnumerable<object> Steps()
            {
                Load("Anna.xml");
                var ac = Ac();
                Assert.Equal(0.4f, ac.TimeScale);
                F<ReplaySpeedSlider>("replaySpeedSlider").CurrentPercentage = 50;
                Assert.Equal(0.5f, ac.TimeScale);
                // With looping off, playback stops at the selection's end, which the wait below
                // depends on.
                F<CheckBox>("autoLoop").Checked = false;
                Assert.False(ac.AutoLoop);
                Click("playPause");
                Assert.False(F<bool>("_showingPlayIcon"));
                while (ac.Play)
                    yield return null;
                Assert.Equal(0.9f, ac.AnimationProgress); // stopped at the selection's end
                Assert.True(F<bool>("_showingPlayIcon"));
                Key(Keys.Space);
                Assert.True(ac.Play);
                // Left pauses and steps back 0.05 s (0.9 to 0.85), and Right steps forward the
                // same amount.
                Key(Keys.Left);
                Assert.False(ac.Play);
                Assert.Equal(0.85f, ac.AnimationProgress, 4);
                Key(Keys.Right);
                Assert.Equal(0.9f, ac.AnimationProgress, 4);
                // Each marker button jumps to its marker: start 0.1, impact 0.7, backswing end
                // 0.4, end 0.9.
                foreach (var (button, time) in new[] { ("showStartIndex", 0.1f), ("showImpactIndex", 0.7f), ("showBackswingEndIndex", 0.4f), ("showEndIndex", 0.9f) })
                {
                    Click(button);
                    Assert.Equal(time, ac.AnimationProgress);
                }
                // From the end marker, Tab wraps to the first marker at 0.1, and Shift+Tab from
                // there wraps back to 0.9.
                Key(Keys.Tab);
                Assert.Equal(0.1f, ac.AnimationProgress);
                Key(Keys.Tab | Keys.Shift);
                Assert.Equal(0.9f, ac.AnimationProgress);
            }
        }

        [Fact]
        public void ClosingWhilePlayingAfterPuttInfoWasShownEndsTheLoopAndSavesSettings()
        {
            WriteSettings(s => s.ReplaySpeedInPercent = 100); // so that each frame changes the time label
            Run(Steps, false);
            w.Dispose(); // Mono's close left it half disposed (its owned form's removal failed on the disposed image lists)
            // The window width set in the steps must be in the settings written on close.
            Assert.Equal("1000", System.Xml.Linq.XDocument.Load(SettingsPath).Root.Element("WindowSize").Element("Width").Value);
            IEnumerable<object> Steps()
            {
                w.Width = 1000;
                Load("Anna.xml");
                // The first click shows putt info and the yield lets it appear; the second click
                // toggles it off again before playback starts.
                Click("buttonPuttInfo1");
                yield return null;
                Click("buttonPuttInfo1");
                Click("playPause");
                yield return null;
                Assert.True(Ac().Play);
                w.Close(); // as its close box does: the loop must end before the next frame
                yield return null;
                // Reached only if the steps are resumed after the close, which means another frame
                // ran.
                throw new Exception("The render loop went on after the window closed");
            }
        }

        [Fact]
        public void CompareAlignsSecondStrokeAtImpactAndUnloadEndsIt()
        {
            Run(Steps);
            IEnumerable<object> Steps()
            {
                Load("Anna.xml");
                // The comparison file's first stroke is shifted 0.1 s later before it is loaded.
                var ben = Parse("Ben.xml").ListOfStrokes[0]; // moved 0.1 s later: impact at 0.8 s
                foreach (var sample in ben.ListOfSamples)
                    sample.Time += 0.1f;
                ben.ListOfSamples = ben.ListOfSamples;
                Call(w, "LoadSecondaryStrokes", ben.Parent);
                Click("showImpactIndex");
                // The impact button puts each controller at its own stroke's impact, so the second
                // one sits at 0.8 while the first is at 0.7.
                Assert.Equal(0.8f, Ac(2).AnimationProgress, 4);
                Ac().Play = true;
                for (var i = 0; i < 5; ++i)
                    yield return null;
                // After five frames of playback the 0.1 s offset between the two strokes is still
                // there.
                Assert.Equal(Ac().AnimationProgress + 0.1f, Ac(2).AnimationProgress, 4);
                Click("buttonUnloadXml2");
                Assert.Null(Ac(2).CurrentStroke);
                Assert.Null(w.SecondFile);
                Assert.Equal("", Text("labelSecondaryName"));
                Assert.False(F<Control>("face2").Visible);
            }
        }

        [Fact]
        public void BadFileAndHandednessMismatchKeepWhatWasLoaded()
        {
            // Both bad files go into their own folder under the temp path.
            var dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "playback-errors")).FullName;
            File.WriteAllText(Path.Combine(dir, "broken.xml"), "<PL3D><Stroke>");
            // The comparison file with its handedness flag flipped, so that it parses but does not
            // match the primary.
            File.WriteAllText(Path.Combine(dir, "lefty.xml"), File.ReadAllText(DataFile("Ben.xml")).Replace("<leftHand>0<", "<leftHand>1<"));
            Run(Steps);
            IEnumerable<object> Steps()
            {
                var opened = false; // no primary yet: Ctrl+Alt+O opens no dialog
                // The using disposes the waiting timer, because no dialog ever appears to stop it.
                using (OnForm("DialogForm", d => { opened = true; d.Close(); }))
                    Key(Ctrl_Alt_O);
                Assert.False(opened);
                Open(DataFile("Anna.xml"));
                Open(Path.Combine(dir, "broken.xml"), Ctrl_O, "Error parsing xml file!");
                // After the parse error, the primary loaded before is still in place.
                Assert.Equal("Anna", w.FirstFile.DisplayName);
                Open(Path.Combine(dir, "lefty.xml"), Ctrl_Alt_O, "Can not compare a left handed player to a right handed player!");
                Assert.Null(w.SecondFile);
                yield break;
            }
        }
    }
}
