/*
 * Tests the update check dialog against a throwaway HTTP server on the loopback interface. Serve
 * picks a free port, points UpdateCheckDialog.UpdateCheckUrl at it, and answers the check request
 * and the download requests. The tests run the dialog two ways: through the main window's startup
 * prompt, and directly. The scenario methods are iterators that the harness steps through while
 * the window runs; they click handlers by name and answer message boxes. Run cannot return while a
 * dialog is open, so the download scenarios record what they see in a list that the tests compare
 * afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using PuttVis3D.GUI.Dialogs;
using Xunit;
using static PuttVis3D.Tests.RemoteControlTests;

namespace PuttVis3D.Tests
{
    /// <summary>
    /// Tests in this collection share the settings file and the program data folder, so xUnit runs
    /// them one at a time.
    /// </summary>
    [Collection("Program data")]
    public class UpdateCheckTests
    {
        /// <summary>
        /// Whole days since the Unix epoch in UTC, the unit the settings store; a stored value of
        /// Today - 31 means the last check was 31 days ago.
        /// </summary>
        static readonly int Today = (DateTime.UtcNow - new DateTime(1970, 1, 1)).Days;
        static readonly string UpdateFile = Path.Combine(PathManager.SharedProgramData.FullName, "3dputtupdate.exe");
        const string Invalid = "Updates check failed - invalid information from update server.";
        const string Newer = "<Update><Version>1.0.0.1</Version><Website>URL/u.exe</Website></Update>";

        /// <summary>Points the dialog at a free 127.0.0.1 port serving answer (none when null) and, slowly, file (when failing, with a server error after the first time).</summary>
        static HttpListener Serve(string answer, byte[] file = null, bool failing = false)
        {
            // Binding to port 0 lets the OS choose a free port, and the probe is stopped so that
            // the HttpListener can take that port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
            probe.Stop();
            // This is set before the null return, so a test with no answer still targets this
            // port, where nothing listens and the request fails.
            UpdateCheckDialog.UpdateCheckUrl = url + "check";
            var listener = new HttpListener();
            if (answer == null)
                return listener;
            listener.Prefixes.Add(url);
            listener.Start();
            // Counts file requests across the per-request threads, hence the Interlocked
            // increment.
            var files = 0;
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    var context = listener.GetContext();
                    // Each request gets its own thread, so a slow download does not block the
                    // check request or a later download.
                    new Thread(() =>
                    {
                        // Any path other than /check gets the file; URL/ in the answer becomes
                        // this server's address, so Newer's Website points back here.
                        var body = context.Request.Url.AbsolutePath == "/check" ? Encoding.UTF8.GetBytes(answer.Replace("URL/", url)) : file;
                        // When failing, the first file request is served normally and every later
                        // one gets status 500 with an empty body.
                        if (body == file && failing && Interlocked.Increment(ref files) > 1)
                            (context.Response.StatusCode, body) = (500, new byte[0]);
                        context.Response.ContentLength64 = body.Length;
                        // Sending 2000 bytes every 40 ms keeps a download running long enough for
                        // Stop to be clicked and for the bar to show a value between 0 and 100.
                        for (var i = 0; i < body.Length; i += 2000, Thread.Sleep(40))
                            context.Response.OutputStream.Write(body, i, Math.Min(2000, body.Length - i));
                        context.Response.Close();
                    }).Start();
                }
            }) { IsBackground = true }.Start();
            return listener;
        }

        /// <summary>
        /// Calls the handler named after the button directly, so it runs synchronously on the
        /// calling thread.
        /// </summary>
        static void Click(Form dialog, string button) => Harness.Call(dialog, button + "_Click", null, EventArgs.Empty);
        static bool Visible(Form dialog, string control) => Harness.Get<Control>(dialog, control).Visible;
        /// <summary>
        /// Reads the day stored as the last update check back from the settings XML.
        /// </summary>
        static int StoredDay() => int.Parse(XDocument.Load(Harness.SettingsPath).Root.Element("LastUpdateCheckDays").Value);

        [Theory]
        [InlineData(31, "Last update check was done 31 days ago", "button_Skip", true, true)]
        [InlineData(31, "Last update check was done 31 days ago", "button_Skip", false, false)]
        [InlineData(-1, "No update check done so far.", "button_Cancel", false, true)]
        [InlineData(30, null, "button_Skip", false, false)]
        public void PromptAfterThirtyDaysAndItsResultStoresTheCheckDay(int daysAgo, string text, string button, bool skip, bool stored)
        {
            // A negative daysAgo stands for never checked, stored as 0; otherwise 31 gives Today -
            // 31. Per the rows, only more than 30 days prompts, and Today is stored only after
            // Skip with the checkbox set or after Cancel on a first check.
            var last = daysAgo < 0 ? 0 : Today - daysAgo;
            string shown = null;
            Harness.WriteSettings(s => s.LastUpdateCheckDays = last);
            Harness.RunMainWindow(w => Prompt(button, skip, t => shown = t), false);
            // Only the first line of the prompt text is compared, and shown stays null when no
            // dialog opened, as in the 30-day row.
            Assert.Equal(text, shown?.Split('\n')[0]);
            Assert.Equal(stored ? Today : last, StoredDay());
        }

        static IEnumerable<object> Prompt(string button, bool skip, Action<string> shown)
        {
            // The first tick runs in the dialog's loop if Run shows it, else in the render loop after it.
            var dialog = Application.OpenForms.OfType<UpdateCheckDialog>().SingleOrDefault();
            if (dialog == null)
                yield break;
            shown(Harness.Get<Label>(dialog, "label_UpdateText").Text);
            Harness.Get<CheckBox>(dialog, "checkBox_CheckAgain").Checked = skip;
            Click(dialog, button);
            yield return null;
        }

        [Theory]
        [InlineData(Newer, "Update information:", "new")]
        [InlineData("<Update><Version>1.0.0.0</Version></Update>", "Update information:", "same")]
        [InlineData("Service unavailable", Invalid, "")]
        [InlineData("<Update><Version>1.0.a.1</Version></Update>", Invalid, "")]
        [InlineData(null, "Updates check failed - please check your internet connection.", "")]
        public void CheckShowsTheServersAnswer(string answer, string status, string result)
        {
            // A null answer leaves the server unstarted, which yields the connection failure text.
            using (Serve(answer))
            using (var dialog = new UpdateCheckDialog(1, 31, Path.GetTempPath()))
            {
                dialog.Show();
                // The check finishes inside the handler, so the status label can be asserted right
                // after the click.
                Click(dialog, "button_CheckUpdates");
                Assert.Equal(status, Harness.Get<Label>(dialog, "label_Status").Text);
                Assert.Equal(result == "new", Visible(dialog, "button_UpdateNow"));
                Assert.Equal(result == "same", Visible(dialog, "label_NoUpdate") && Visible(dialog, "pictureBox_UpToDate"));
            }
        }

        [Fact]
        public void UpdateNowDownloadsWithProgressStopDeletesYesStartsItAndClosesTheProgram()
        {
            var file = File.ReadAllBytes(typeof(Xunit.Abstractions.ITest).Assembly.Location); // managed, so Mono can start it
            var seen = new List<object>();
            UpdateCheckDialog dialog = null;
            using (Serve(Newer, file))
            {
                // Day 0 is far more than 30 days ago, so the prompt opens when the main window
                // starts.
                Harness.WriteSettings(s => s.LastUpdateCheckDays = 0);
                Harness.RunMainWindow(w => Download(seen, d => dialog = d), false);
            }
            Assert.True(dialog.IsDisposed); // else Mono's finalizer disposes it while its owner closes, and the process dies
            // The missing final note in this list shows that answering Yes ended the run before
            // the scenario could add it.
            Assert.Equal(new object[] { "Download cancelled by user.", false, true, "Download completed!\nDo you want to start the update process now?" }, seen);
            Assert.Equal(file, File.ReadAllBytes(UpdateFile));
            Assert.Equal(Today, StoredDay());
        }

        [Fact]
        public void FailedDownloadSaysSoAndOffersUpdateNowAgain()
        {
            var seen = new List<object>();
            using (Serve(Newer, new byte[4000], failing: true))
            {
                Harness.WriteSettings(s => s.LastUpdateCheckDays = 0);
                Harness.RunMainWindow(w => FailedDownload(seen), false);
            }
            // The 500 on the file request produces the error text, leaves no file behind, and
            // enables Update now again for a retry.
            Assert.Equal(new object[] { "Error occured while trying to download update file.", false, true }, seen);
        }

        static IEnumerable<object> FailedDownload(List<object> seen)
        {
            var dialog = Application.OpenForms.OfType<UpdateCheckDialog>().Single();
            Click(dialog, "button_CheckUpdates");
            Click(dialog, "button_UpdateNow");
            foreach (var step in Until(() => MessageBox() != null))
                yield return step;
            seen.Add(Answer(DialogResult.OK).Split('\n')[0]);
            yield return null;
            seen.Add(File.Exists(UpdateFile));
            seen.Add(Harness.Get<Button>(dialog, "button_UpdateNow").Enabled);
            dialog.Close();
            yield return null; // the window closes once Run has left the dialog
        }

        /// <summary>Answers the message box showing and gives its text (null when none shows).</summary>
        static string Answer(DialogResult result)
        {
            var box = MessageBox();
            if (box == null)
                return null;
            // Setting DialogResult closes the box with that answer once its loop runs, and the
            // text is read from the box's field.
            box.DialogResult = result;
            return Harness.Get<string>(box, "msgbox_text");
        }

        /// <summary>Notes what shows instead of asserting, since Run cannot end under an open dialog.</summary>
        static IEnumerable<object> Download(List<object> seen, Action<UpdateCheckDialog> shown)
        {
            var dialog = Application.OpenForms.OfType<UpdateCheckDialog>().Single();
            shown(dialog);
            var bar = Harness.Get<ProgressBar>(dialog, "progressBar_Download");
            Click(dialog, "button_CheckUpdates");
            Click(dialog, "button_UpdateNow");
            // Waits until bytes arrive, so Stop cancels a download that is already in progress.
            foreach (var step in Until(() => bar.Value > 0))
                yield return step;
            Click(dialog, "button_StopDownload");
            foreach (var step in Until(() => MessageBox() != null))
                yield return step;
            seen.Add(Answer(DialogResult.OK));
            // One step lets the cancelled download finish before the scenario checks that the file
            // is gone.
            yield return null;
            seen.Add(File.Exists(UpdateFile));
            var partial = false;
            Click(dialog, "button_UpdateNow");
            // partial records whether any value strictly between 0 and 100 was seen before the
            // completion box appeared.
            foreach (var step in Until(() => { partial |= bar.Value > 0 && bar.Value < 100; return MessageBox() != null; }))
                yield return step;
            seen.Add(partial);
            seen.Add(Answer(DialogResult.Yes));
            yield return null;
            // Reached only if Yes left the program running; the test expects this note never to be
            // added.
            seen.Add("Yes did not close the program");
            dialog.Close();
        }
    }
}
