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

namespace PuttVis3D.Tests
{
    public class UpdateCheckTests
    {
        static readonly int Today = (DateTime.UtcNow - new DateTime(1970, 1, 1)).Days;
        static readonly string UpdateFile = Path.Combine(PathManager.SharedProgramData.FullName, "3dputtupdate.exe");

        /// <summary>
        /// An update server on a free 127.0.0.1 port that the dialog is pointed at: answers /check with
        /// answer (none when null) and any other path with file in slow 2000-byte chunks.
        /// </summary>
        sealed class Server : IDisposable
        {
            readonly HttpListener listener_ = new HttpListener();

            public Server(string answer, byte[] file = null)
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                var url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
                probe.Stop();
                UpdateCheckDialog.UpdateCheckUrl = url + "check";
                if (answer == null)
                    return;
                listener_.Prefixes.Add(url);
                listener_.Start();
                new Thread(() =>
                {
                    while (listener_.IsListening)
                    {
                        var context = listener_.GetContext();
                        new Thread(() =>
                        {
                            var body = context.Request.Url.AbsolutePath == "/check" ? Encoding.UTF8.GetBytes(answer.Replace("URL/", url)) : file;
                            context.Response.ContentLength64 = body.Length;
                            for (var i = 0; i < body.Length; i += 2000, Thread.Sleep(40))
                                context.Response.OutputStream.Write(body, i, Math.Min(2000, body.Length - i));
                            context.Response.Close();
                        }).Start();
                    }
                }) { IsBackground = true }.Start();
            }

            public void Dispose() => listener_.Close();
        }

        static void Click(Form dialog, string button) => Harness.Call(dialog, button + "_Click", null, EventArgs.Empty);
        static bool Visible(Form dialog, string control) => Harness.Get<Control>(dialog, control).Visible;
        static Form MessageBox() => Application.OpenForms.OfType<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.Visible);
        static IEnumerable<object> Until(Func<bool> done)
        {
            for (var i = 0; i < 500 && !done(); i++)
                yield return null;
        }

        static int StoredDay() => int.Parse(XDocument.Load(Harness.SettingsPath).Root.Element("LastUpdateCheckDays").Value);

        [Theory]
        [InlineData(31, "Last update check was done 31 days ago", "button_Skip", true, true)]
        [InlineData(31, "Last update check was done 31 days ago", "button_Skip", false, false)]
        [InlineData(-1, "No update check done so far.", "button_Cancel", false, true)]
        [InlineData(30, null, null, false, false)]
        public void PromptAfterThirtyDaysAndItsResultStoresTheCheckDay(int daysAgo, string text, string button, bool skip, bool stored)
        {
            var last = daysAgo < 0 ? 0 : Today - daysAgo;
            string shown = null;
            Harness.WriteSettings(s => s.LastUpdateCheckDays = last);
            Harness.RunMainWindow(w => Prompt(button ?? "button_Skip", skip, t => shown = t), false);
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
        [InlineData("<Update><Version>1.0.0.1</Version><Website>URL/u.exe</Website></Update>", "Update information:", "new")]
        [InlineData("<Update><Version>1.0.0.0</Version><Website>URL/u.exe</Website></Update>", "Update information:", "same")]
        [InlineData("Service unavailable", "Updates check failed - invalid information from update server.", "")]
        [InlineData("<Update><Version>1.0.a.1</Version></Update>", "Updates check failed - invalid information from update server.", "")]
        [InlineData(null, "Updates check failed - please check your internet connection.", "")]
        public void CheckShowsTheServersAnswer(string answer, string status, string result)
        {
            using (new Server(answer))
            using (var dialog = new UpdateCheckDialog(1, 31, Path.GetTempPath()))
            {
                dialog.Show();
                Click(dialog, "button_CheckUpdates");
                Assert.Equal(status, Harness.Get<Label>(dialog, "label_Status").Text);
                Assert.Equal(result == "new", Visible(dialog, "button_UpdateNow"));
                Assert.Equal(result == "same", Visible(dialog, "label_NoUpdate") && Visible(dialog, "pictureBox_UpToDate"));
            }
        }

        [Fact]
        public void UpdateNowDownloadsWithProgressStopDeletesYesStartsItAndClosesTheProgram()
        {
            // A managed file, so Mono can start it.
            var file = File.ReadAllBytes(typeof(Xunit.Abstractions.ITest).Assembly.Location);
            using (new Server("<Update><Version>1.0.0.1</Version><Website>URL/u.exe</Website></Update>", file))
            {
                Harness.WriteSettings(s => s.LastUpdateCheckDays = 0);
                Harness.RunMainWindow(w => ClosingDialogsOnFailure(Download()), false);
            }
            Assert.Equal(file, File.ReadAllBytes(UpdateFile));
            Assert.Equal(Today, StoredDay());
        }

        static IEnumerable<object> Download()
        {
            var dialog = Application.OpenForms.OfType<UpdateCheckDialog>().Single();
            var bar = Harness.Get<ProgressBar>(dialog, "progressBar_Download");
            Click(dialog, "button_CheckUpdates");
            Click(dialog, "button_UpdateNow");
            foreach (var step in Until(() => bar.Value > 0))
                yield return step;
            Click(dialog, "button_StopDownload");
            foreach (var step in Until(() => MessageBox() != null))
                yield return step;
            Assert.Equal("Download cancelled by user.", Harness.Get<string>(MessageBox(), "msgbox_text"));
            MessageBox().Close();
            yield return null;
            Assert.False(File.Exists(UpdateFile));
            var partial = false;
            Click(dialog, "button_UpdateNow");
            foreach (var step in Until(() => { partial |= bar.Value > 0 && bar.Value < 100; return MessageBox() != null; }))
                yield return step;
            Assert.True(partial);
            Assert.StartsWith("Download completed!", Harness.Get<string>(MessageBox(), "msgbox_text"));
            MessageBox().DialogResult = DialogResult.Yes;
            yield return null;
            throw new InvalidOperationException("Yes did not close the program");
        }

        /// <summary>
        /// Runs steps; a failure closes the update dialog and its message box first, since Run
        /// would not end with them open, and fails once the render loop runs.
        /// </summary>
        static IEnumerable<object> ClosingDialogsOnFailure(IEnumerable<object> steps)
        {
            Exception failure = null;
            using (var step = steps.GetEnumerator())
                while (true)
                {
                    try
                    {
                        if (!step.MoveNext())
                            yield break;
                    }
                    catch (Exception e) { failure = e; break; }
                    yield return step.Current;
                }
            for (var i = 0; i < 10; i++)
            {
                foreach (var form in Application.OpenForms.OfType<Form>().Where(f => f is UpdateCheckDialog || f == MessageBox()).Reverse().ToList())
                    form.Close();
                yield return null;
            }
            throw new Exception("Step failed", failure);
        }
    }
}
