/*
 * Drives MainWindow through its screenshot, putt info and help controls inside the Harness run,
 * with step iterators that yield null between actions. Dialogs are answered as they appear:
 * WhenShown fills SaveScreenshotDlg, and a polling timer answers message boxes found among the
 * open forms. The screenshot test checks each saved JPEG's size and first quantizer against the
 * chosen area and quality, then the stored settings. The help test forces a trailing separator on
 * the AppDomain base, then moves the Help folder aside and restores it in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PuttVis3D.GUI;
using PuttVis3D.GUI.Dialogs;
using Xunit;
using static PuttVis3D.Tests.Harness;

namespace PuttVis3D.Tests
{
    /// <summary>Screenshot, putt info and help through MainWindow's buttons and keys.</summary>
    [Collection("Program data")]
    public class ScreenshotTests
    {
        /// <summary>Answers each message box until disposed (Yes where it asks, else OK) and logs its text.</summary>
        internal static Timer AnswerMessageBoxes(List<string> log)
        {
            // A Windows Forms timer ticks on the UI thread; callers dispose it through using,
            // which stops the polling.
            var timer = new Timer { Interval = 50 };
            // Remembers the box last answered, so a box still visible on the next tick is not
            // logged or answered twice.
            Form last = null;
            timer.Tick += (s, e) =>
            {
                // Message boxes are recognised only by the form type's name, and only while
                // visible.
                var box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == "MessageBoxForm");
                if (box == null || box == last) return;
                // Reads the box's private fields through Harness.Get: msgbox_text for the log,
                // msgbox_buttons to pick the answer.
                log.Add(Get<string>(last = box, "msgbox_text"));
                // Setting DialogResult on a modal form closes it; a YesNo box gets Yes, any other
                // button set gets OK.
                box.DialogResult = Get<MessageBoxButtons>(box, "msgbox_buttons") == MessageBoxButtons.YesNo ? DialogResult.Yes : DialogResult.OK;
            };
            timer.Start();
            return timer;
        }

        /// <summary>Mono keeps shown message boxes owned; MainWindow.Dispose then fails on its disposed image lists and exits the Application.</summary>
        static void Screenshot(MainWindow w, bool only3D, int quality, string name)
        {
            // Registered before the click, so the handler is in place when the button opens the
            // dialog.
            WhenShown<SaveScreenshotDlg>(dlg =>
            {
                Get<RadioButton>(dlg, only3D ? "radio3DOnly" : "radioWholeWindow").Checked = true;
                Get<TrackBar>(dlg, "trackBarQuality").Value = quality;
                Get<TextBox>(dlg, "textBoxFileName").Text = name;
                Get<Button>(dlg, "buttonSave").PerformClick();
            });
            // The click opens the dialog that the handler above fills and saves.
            Get<Button>(w, "screenshot").PerformClick();
        }

        /// <summary>libjpeg's first luminance quantizer: 27 at quality 30, 2 at quality 95.</summary>
        static int FirstQuantizer(string jpeg)
        {
            var b = File.ReadAllBytes(jpeg);
            // Finds the first DQT marker, FF DB; two marker bytes and two length bytes are
            // followed by the precision and table id byte at +4, so +5 is the table's first entry.
            return b[Enumerable.Range(0, b.Length).First(i => b[i] == 0xFF && b[i + 1] == 0xDB) + 5];
        }

        [Fact]
        public void ScreenshotSavesWindowOr3DViewAsJpegOfChosenQualityAndStoresChoice()
        {
            // Deleted first, so the folder exists afterwards only if saving the screenshots
            // created it.
            var folder = Path.Combine(Path.GetTempPath(), "puttvis-shots", "new");
            if (Directory.Exists(folder)) Directory.Delete(folder, true);
            // The saved files are then expected in this folder.
            WriteSettings(s => s.LastContentSavePath = folder);
            RunMainWindow(Steps, false);
            IEnumerable<object> Steps(MainWindow w)
            {
                yield return null;
                // A name without extension: the file is expected as window.jpg, while view.jpg
                // below keeps its single extension.
                Screenshot(w, false, 30, "window");
                Screenshot(w, true, 95, "view.jpg");
                // Whole-window shots match the form's client area, 3D-only shots match the render
                // panel's client area.
                using (var window = Image.FromFile(Path.Combine(folder, "window.jpg")))
                using (var view = Image.FromFile(Path.Combine(folder, "view.jpg")))
                    Assert.Equal(new[] { w.ClientSize, Get<Control>(w, "renderPanel").ClientSize }, new[] { window.Size, view.Size });
                // Pairs each file with its quality: window was saved at 30, view at 95.
                Assert.Equal(new[] { 27, 2 }, new[] { "window.jpg", "view.jpg" }.Select(f => FirstQuantizer(Path.Combine(folder, f))));
                // The stored choice is the last one made, 3D only, together with the folder the
                // shots went to.
                var settings = Get<Persistence.SettingsFileType>(w, "settings_");
                Assert.Equal((true, folder), (settings.Screenshot3DOnly, settings.LastContentSavePath));
            }
        }

        [Fact]
        public void PuttInfoButtonShowsAndHidesDialogThatFollowsLoadedFile()
        {
            RunMainWindow(Steps);
            IEnumerable<object> Steps(MainWindow w)
            {
                // One dialog instance held by the window, so this reference stays valid across
                // showing and hiding.
                var dlg = Get<PuttInfoDialog>(w, "_puttInfoDlg");
                var button = Get<Button>(w, "buttonPuttInfo1");
                // Calls the private loader by reflection with the parsed file, skipping the
                // open-file dialog.
                Call(w, "LoadPrimaryStrokes", PuttLabXmlFile.ParseFile(DataFile("Anna.xml")));
                button.PerformClick();
                yield return null;
                Assert.True(dlg.Visible);
                Assert.Equal("Anna Test", Get<Label>(dlg, "valuePlayer").Text);
                // Loading another file while the dialog is shown updates its player label in
                // place.
                Call(w, "LoadPrimaryStrokes", PuttLabXmlFile.ParseFile(DataFile("Ben.xml")));
                Assert.Equal("Ben Test", Get<Label>(dlg, "valuePlayer").Text);
                // The same button toggles: a click while visible hides the dialog.
                button.PerformClick();
                Assert.False(dlg.Visible);
                button.PerformClick();
                dlg.Close(); // its close box only hides it, so the button shows it again
                // Lets the close take effect before the visibility check.
                yield return null;
                Assert.False(dlg.Visible);
                button.PerformClick();
                Assert.True(dlg.Visible);
            }
        }

        [Fact]
        public void F1OpensHelpPageAndHelpButtonWarnsWithoutIt()
        {
            // openMainHelp appends to BaseDirectory, which ends in a separator for the exe but not
            // in xunit's domain under Mono.
            var setup = (AppDomainSetup)typeof(AppDomain).GetProperty("SetupInformationNoCopy", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(AppDomain.CurrentDomain);
            // Trimming first keeps exactly one slash: both /x and /x/ become /x/.
            setup.ApplicationBase = setup.ApplicationBase.TrimEnd('/') + "/";
            var help = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Help");
            var log = new List<string>();
            RunMainWindow(Steps);
            IEnumerable<object> Steps(MainWindow w)
            {
                // Calls the key handler directly with F1 rather than sending a key press.
                Call(w, "MainWindow_KeyDown", w, new KeyEventArgs(Keys.F1));
                yield return null;
                // Exactly one help viewer must be open.
                var viewer = Application.OpenForms.OfType<HTMLViewer>().Single();
                Assert.Equal("Main application help", viewer.Text);
                Assert.Contains("Ctrl+O\tOpen a PuttLab file", viewer.Controls["textView"].Text);
                viewer.Close();
                // With Help moved away the text cannot load; the finally moves it back even if the
                // click throws, so later tests find it.
                Directory.Move(help, help + ".away");
                // The timer answers the warning box the click shows, and using stops it
                // afterwards.
                using (AnswerMessageBoxes(log))
                    try { Get<Button>(w, "buttonHelp").PerformClick(); }
                    finally { Directory.Move(help + ".away", help); }
                // No viewer opens when loading fails.
                Assert.Empty(Application.OpenForms.OfType<HTMLViewer>());
            }
            // Checked after the window run ends: exactly one message must have been logged.
            Assert.StartsWith("The HELP text could not be loaded", log.Single());
        }
    }
}
