/*
 * Exercises the Twitter, Facebook and YouTube sharing popups end to end against local endpoints:
 * SocialMediaEnv points each platform at per-run folders through environment variables and starts
 * a Python Graph server, and the tests read what those stores received. Each test queues named
 * steps with When, then triggers a share. A 50 ms timer matches newly visible forms to queued
 * steps by type name, runs each step once through BeginInvoke and records message box texts in
 * said. Exceptions inside steps are kept in failure and surfaced by Check, and the fixture's
 * stored files, apart from tokens.txt, are wiped before each test.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using System.Windows.Forms;
using SocialMedia.platforms.facebook;
using SocialMedia.platforms.twitter;
using SocialMedia.platforms.youtube;
using Xunit;
using Timer = System.Windows.Forms.Timer;

namespace PuttVis3D.Tests;

// ApplicationData in a temp folder (Mono reads XDG_CONFIG_HOME on each call), the stand-ins'
// stores there, and the Facebook Graph stand-in on a free port.
public sealed class SocialMediaEnv : IDisposable
{
    /// <summary>
    /// An N-format Guid gives each fixture its own root folder.
    /// </summary>
    public readonly string Root = Path.Combine(Path.GetTempPath(), "social-" + Guid.NewGuid().ToString("N"));
    /// <summary>
    /// Saved so Dispose can restore XDG_CONFIG_HOME.
    /// </summary>
    readonly string config = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
    readonly Process graph;
    public string Dir(string name) => Path.Combine(Root, name.ToLower());
    /// <summary>
    /// CallerFilePath makes the compiler pass this source file's path, used to find the server
    /// script from the test sources.
    /// </summary>
    static string Source([CallerFilePath] string path = "") => path;

    public SocialMediaEnv()
    {
        // Port 0 lets the OS pick a free port; the listener is stopped again so the Python server
        // can bind it.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        // Sets the url both in FacebookGraph.url in this process and in the environment variable.
        string url = FacebookGraph.url = $"http://127.0.0.1:{port}/";
        Environment.SetEnvironmentVariable("FACEBOOK_GRAPH_URL", url);
        Environment.SetEnvironmentVariable("TWITTER_STANDIN_STORE", Dir("twitter"));
        Environment.SetEnvironmentVariable("YOUTUBE_STANDIN_STORE", Dir("youtube"));
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Dir("config"));
        // Script path relative to this source file's folder, in stubs/FacebookGraph.
        string server = Path.Combine(Path.GetDirectoryName(Source()), "../../stubs/FacebookGraph/graph_server.py");
        // The server stores under the facebook folder and reports Pat Putter as the signed-in
        // name, which the Facebook greeting test expects.
        graph = Process.Start(new ProcessStartInfo("python3", $"\"{server}\" --port {port} --store \"{Dir("facebook")}\" --name \"Pat Putter\"") { UseShellExecute = false });
        // Polls dialog/oauth every 100 ms until the server answers; WebException is swallowed only
        // within 20 s, after which it propagates and the fixture fails.
        for (var end = DateTime.Now.AddSeconds(20); ; Thread.Sleep(100))
            try { new WebClient().DownloadString(url + "dialog/oauth"); break; }
            catch (WebException) when (DateTime.Now < end) { }
    }

    public void Dispose()
    {
        // Waits for the process to end before the root folder it wrote to is deleted.
        graph.Kill();
        graph.WaitForExit();
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", config);
        Directory.Delete(Root, true);
    }
}

// Shares as a user does: popups are found among the open forms, filled and clicked.
[Collection("Program data")]
public sealed class SocialMediaTests : IClassFixture<SocialMediaEnv>, IDisposable
{
    readonly SocialMediaEnv env;
    /// <summary>
    /// A Windows Forms timer ticks on the UI thread, which the tests pump with Application.DoEvents
    /// or a modal loop.
    /// </summary>
    readonly Timer timer = new Timer { Interval = 50 };
    /// <summary>
    /// Forms already given an act, so no form is acted on twice.
    /// </summary>
    readonly HashSet<Form> handled = new HashSet<Form>();
    /// <summary>
    /// Queued steps keyed by form type name; the first match is removed when used, so one name
    /// queued twice serves two forms in turn.
    /// </summary>
    readonly List<(string form, Action<Form> act)> steps = new List<(string, Action<Form>)>();
    /// <summary>
    /// Message box texts in the order the boxes appeared.
    /// </summary>
    readonly List<string> said = new List<string>();
    /// <summary>
    /// The first exception from a step, or the timeout; later ones are dropped.
    /// </summary>
    Exception failure;

    // A new form that a step names gets its act (a message box: kept in said and closed), posted to
    // the message loop so that a dialog act opens doesn't hold the timer (Mono ticks no timer
    // whose Tick is inside ShowDialog).
    public SocialMediaTests(SocialMediaEnv env)
    {
        this.env = env;
        // Clears files earlier tests stored, keeping tokens.txt.
        foreach (var file in Directory.GetFiles(env.Root, "*", SearchOption.AllDirectories).Where(f => !f.EndsWith("tokens.txt")))
            File.Delete(file);
        // One 40 s deadline for the whole test, counted from construction.
        var end = DateTime.Now.AddSeconds(40);
        timer.Tick += (s, e) => {
            // A snapshot of the visible forms not yet handled.
            foreach (var form in Application.OpenForms.Cast<Form>().Where(f => f.Visible && !handled.Contains(f)).ToList())
            {
                // With no matching step, FirstOrDefault gives the default tuple, whose act is
                // null.
                var step = steps.FirstOrDefault(w => w.form == form.GetType().Name);
                // A message box always gets this act, even when no step names it.
                if (form.GetType().Name == "MessageBoxForm")
                    step.act = box => { said.Add(Get<string>(box, "msgbox_text")); box.Close(); };
                // Unnamed forms stay unhandled and are looked at again on later ticks, so a step
                // queued afterwards still reaches them.
                if (step.act == null)
                    continue;
                handled.Add(form);
                steps.Remove(step);
                // The posted act catches its own exception; recording the first one and closing
                // every form ends any modal loop the test is waiting in.
                form.BeginInvoke((Action)(() => {
                    try { step.act(form); }
                    catch (Exception ex) { failure = failure ?? ex; CloseAll(); }
                }));
            }
            // Past the deadline each tick records a timeout, unless something failed earlier, and
            // closes all forms.
            if (DateTime.Now > end)
            {
                failure = failure ?? new TimeoutException("a popup stayed open");
                CloseAll();
            }
        };
        timer.Start();
    }

    public void Dispose()
    {
        // The timer is stopped first so no act is posted during teardown; DoEvents then lets the
        // closing forms process their messages.
        timer.Dispose();
        CloseAll();
        Application.DoEvents();
    }

    void When(string form, Action<Form> act) => steps.Add((form, act));

    static void CloseAll() => Application.OpenForms.Cast<Form>().ToList().ForEach(f => f.Close());

    /// <summary>
    /// Turns a step failure into an assertion on the test thread.
    /// </summary>
    void Check() => Assert.True(failure == null, "Step failed: " + failure);

    /// <summary>
    /// Pumps messages so the timer and posted acts run while waiting; fails after 30 s, listing the
    /// message box texts seen so far.
    /// </summary>
    void Until(Func<bool> done)
    {
        for (var end = DateTime.Now.AddSeconds(30); !done(); Thread.Sleep(10))
        {
            Application.DoEvents();
            Check();
            Assert.True(DateTime.Now < end, "timed out " + string.Join(" ", said));
        }
    }

    static T Get<T>(object o, string name) => Harness.Get<T>(o, name);
    static string Text(object o, string name) => Get<Control>(o, name).Text;
    static void Type(Form f, string box, string text) => Get<TextBox>(f, box).Text = text;
    static void Click(object o, string button) => Get<Button>(o, button).PerformClick();

    static void ClickLink(Form f, string name)
    {
        var link = Get<LinkLabel>(f, name);
        // Raises the link's click by calling its protected OnLinkClicked through Harness with its
        // first link.
        Harness.Call(link, "OnLinkClicked", new LinkLabelLinkClickedEventArgs(link.Links[0]));
    }

    /// <summary>
    /// Always 40 pixels high; the width lets tests tell pictures apart by size or bytes.
    /// </summary>
    static byte[] Jpeg(int width = 64)
    {
        using (var bitmap = new Bitmap(width, 40))
            return (byte[])new ImageConverter().ConvertTo(bitmap, typeof(byte[]));
    }

    /// <summary>
    /// Files the server side stored for a site, leaving out tokens.txt.
    /// </summary>
    string[] Stored(string store, string pattern) => Directory.GetFiles(env.Dir(store), pattern).Where(f => !f.EndsWith("tokens.txt")).ToArray();

    // ---- Twitter, Facebook: site is the prefix of its popups' names

    static string Saved(string site) => SocialMedia.platforms.Share.ShareFolderPath + "UserData_" + site.ToLower() + ".bin";

    /// <summary>
    /// Triggers the platform's post call directly with the picture bytes.
    /// </summary>
    static void Share(string site, byte[] picture)
    {
        if (site == "Twitter")
            TwitterInterface.post(picture);
        else
            FacebookInterface.post(picture);
    }

    // Shares with no saved sign-in: types a code in the login popup, then runs inPost in the post popup.
    void SignIn(string site, byte[] picture, Action<Form> inPost, Action share = null)
    {
        // The post step is queued inside the login act, so it matches only a post popup shown
        // after this login.
        When(site + "LoginPopup", login => {
            When(site + "PostPopup", inPost);
            // Twitter's input is textBox_pin, Facebook's textBox_code.
            Type(login, site == "Twitter" ? "textBox_pin" : "textBox_code", "4711");
            Click(login, "button_send");
        });
        (share ?? (() => Share(site, picture)))();
        // Reports any failure from the acts run while sharing.
        Check();
    }

    static void Send(string site, Form post, string text)
    {
        Type(post, "textBox_message", text);
        Click(post, site == "Twitter" ? "button_tweet" : "button_post");
    }

    [Theory, InlineData("Twitter"), InlineData("Facebook")]
    public void FirstPostSignsInSavesItAndOpensPostPopupWithPictureAndUser(string site)
    {
        // Twitter expects the user name and a handle with spaces turned into underscores, e.g.
        // user x y gives Hello x y (@x_y); Facebook shows the name passed to the server.
        string user = Environment.UserName, hello = site == "Twitter" ? $"Hello {user} (@{user.Replace(' ', '_')})" : "Hello Pat Putter";
        SignIn(site, Jpeg(), post => {
            // The sign-in is already saved when the post popup appears.
            Assert.True(File.Exists(Saved(site)));
            Assert.Equal(hello, Text(post, "label_hallo") + " " + Text(post, "label_name"));
            // The popup shows the 64×40 picture at its original size.
            Assert.Equal(new Size(64, 40), post.Controls.OfType<PictureBox>().Single().Image.Size);
            if (site == "Twitter")
            {
                // The counter shows 140 minus the message length, so ten characters give 130.
                Assert.Equal((140 - Text(post, "textBox_message").Length).ToString(), Text(post, "label_counter"));
                Type(post, "textBox_message", "ten chars!");
                Assert.Equal("130", Text(post, "label_counter"));
            }
            post.Close();
        });
    }

    [Theory, InlineData("Twitter"), InlineData("Facebook")]
    public void PostSendsPictureWithTextAndSaysUploadFinish(string site)
    {
        var picture = Jpeg(80);
        SignIn(site, picture, post => Send(site, post, "fresh sign-in putt"));
        // The upload confirmation is the only message box shown.
        Assert.Equal(new[] { "Upload Finish!" }, said);
        // Exactly one text and one picture were stored, the picture identical byte for byte.
        Assert.Equal("fresh sign-in putt", File.ReadAllText(Stored(site, "*.txt").Single()));
        Assert.Equal(picture, File.ReadAllBytes(Stored(site, "*.jpg").Single()));
    }

    [Theory, InlineData("Twitter"), InlineData("Facebook")]
    public void NextPostGoesStraightToPostPopup(string site)
    {
        // The first share signs in and saves it; the popup closes without posting.
        SignIn(site, Jpeg(), post => post.Close());
        // Throws if a login popup appears, which fails the test through failure.
        When(site + "LoginPopup", login => throw new Exception("asked to sign in again"));
        When(site + "PostPopup", post => Send(site, post, "saved sign-in putt"));
        Share(site, Jpeg());
        Check();
        Assert.Equal("saved sign-in putt", File.ReadAllText(Stored(site, "*.txt").Single()));
    }

    [Fact]
    public void WrongTwitterPinSaysLoginFailedAndTheNextPinSignsIn()
    {
        // Both PINs are typed in one act: the blank PIN brings up the failure message, then 4711
        // on the same popup signs in.
        When("TwitterLoginPopup", login => {
            When("TwitterPostPopup", post => post.Close());
            Type(login, "textBox_pin", " ");
            Click(login, "button_send");
            Type(login, "textBox_pin", "4711");
            Click(login, "button_send");
        });
        TwitterInterface.post(Jpeg());
        Check();
        // The only message box is the failed login.
        Assert.Equal(new[] { "Login failed: the PIN was not accepted." }, said);
        Assert.True(File.Exists(Saved("Twitter")));
    }

    [Theory, InlineData("Twitter", true), InlineData("Facebook", false)]
    public void SavedSignInOfAnotherTypeOrBrokenAsksToSignIn(string site, bool otherType)
    {
        // Twitter gets a serialized Facebook user object, Facebook a single byte; both must end in
        // the login popup.
        using (var file = File.Create(Saved(site)))
            if (otherType)
                new BinaryFormatter().Serialize(file, new FacebookUserData { user_name = "someone else" });
            else
                file.WriteByte(42);
        bool asked = false;
        // Closing the login popup ends the share.
        When(site + "LoginPopup", login => { asked = true; login.Close(); });
        Share(site, Jpeg());
        Check();
        Assert.True(asked);
    }

    // The screenshot dialog's buttons hand the chosen picture (here the 3D view) to the site as a JPEG.
    [Theory, InlineData("Twitter"), InlineData("Facebook")]
    public void ScreenshotDialogSharesTheChosenPictureAsJpeg(string site)
    {
        // The two bitmaps differ in size, so the stored JPEG's size shows the view was shared.
        using (var window = new Bitmap(120, 90))
        using (var view = new Bitmap(100, 60))
        using (var dialog = new GUI.Dialogs.SaveScreenshotDlg(window, view, true, 75, env.Root, env.Root))
            SignIn(site, null, post => Send(site, post, "from the dialog"), () => Harness.Call(dialog, "button" + site + "_Click", dialog, EventArgs.Empty));
        using (var stored = Image.FromFile(Stored(site, "*.jpg").Single()))
            Assert.Equal(new Size(100, 60), stored.Size);
    }

    // Both shares from one shown screenshot dialog, in either order; the dialog still saves after them.
    [Theory, InlineData("Facebook", "Twitter"), InlineData("Twitter", "Facebook")]
    public void ScreenshotDialogSharesOnOneSiteThenTheOtherAndStillSaves(string first, string second)
    {
        using (var window = new Bitmap(120, 90))
        using (var view = new Bitmap(100, 60))
        using (var dialog = new GUI.Dialogs.SaveScreenshotDlg(window, view, true, 75, env.Root, env.Root))
        {
            // Here the dialog runs modally, so both shares and the save run as one act on the
            // dialog itself.
            When("SaveScreenshotDlg", d => {
                foreach (var site in new[] { first, second })
                    SignIn(site, null, post => Send(site, post, "from " + first), () => Click(d, "button" + site));
                Type(d, "textBoxFileName", "shared");
                Click(d, "buttonSave");
            });
            // Clicking buttonSave ends the dialog with OK.
            Assert.Equal(DialogResult.OK, dialog.ShowDialog());
        }
        Check();
        Assert.Equal(new[] { "Upload Finish!", "Upload Finish!" }, said);
        Assert.Equal(new[] { "from " + first, "from " + first }, new[] { first, second }.Select(site => File.ReadAllText(Stored(site, "*.txt").Single())));
        // Saved under env.Root, the folder passed to the dialog.
        Assert.True(File.Exists(Path.Combine(env.Root, "shared.jpg")));
    }

    // Twitter asks to sign in again at once, Facebook at the next post.
    [Theory, InlineData("Twitter"), InlineData("Facebook")]
    public void SignOutDeletesSavedSignInAndAsksToSignInAgain(string site)
    {
        // Stays null if the login popup never reappears, and then Assert.False fails.
        bool? saved = null;
        SignIn(site, Jpeg(), post => {
            // Queued inside the post act; records whether the saved sign-in is gone when login
            // shows again.
            When(site + "LoginPopup", login => { saved = File.Exists(Saved(site)); login.Close(); });
            ClickLink(post, "linkLabel_signout");
        });
        // Facebook asks again only at the next share, so a second share brings up its login.
        if (site == "Facebook")
            Share(site, Jpeg());
        Check();
        Assert.False(saved);
    }

    // ---- YouTube

    string Video(string name, int length)
    {
        // Bytes count up and wrap through the cast: index 256 gives 0, so copies are compared byte
        // for byte.
        File.WriteAllBytes(env.Dir(name), Enumerable.Range(0, length).Select(i => (byte)i).ToArray());
        return env.Dir(name);
    }

    static Form StartYouTube(string video)
    {
        // The popup is looked up right after start, so start returns while the popup stays open.
        YouTubeInterface.start(video, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "client_secrets.json"));
        return Application.OpenForms.OfType<YoutubePostPopup>().Single();
    }

    static UploadRow Upload(string video, Action<Form> fill = null)
    {
        var popup = StartYouTube(video);
        fill?.Invoke(popup);
        Click(popup, "button_upload");
        // The new upload's row is the last one in the upload window.
        return Rows().Last();
    }

    /// <summary>
    /// Rows sit in the first child control of the shared upload window.
    /// </summary>
    static IEnumerable<UploadRow> Rows() => YouTubeInterface.youtubeUpload.Controls[0].Controls.OfType<UploadRow>();
    /// <summary>
    /// A row counts as done once all three buttons are enabled.
    /// </summary>
    static bool Done(UploadRow row) => new[] { "button_youtube", "button_preview", "button_save" }.All(b => Get<Button>(row, b).Enabled);

    [Fact]
    public void YouTubePopupUploadsVideoWithTitleDescriptionPrivacyCategoryAndTags()
    {
        string video = Video("putt.wmv", 300000);
        var row = Upload(video, popup => {
            Type(popup, "textBox_title", "My putt");
            Type(popup, "textBox_description", "from the green");
            Get<ComboBox>(popup, "comboBox_privacy").SelectedIndex = 2;
            Get<ComboBox>(popup, "comboBox_category").SelectedIndex = 3;
            Type(popup, "textBox_tags", "green, stroke");
        });
        // Clicking upload closes the popup at once; the upload carries on in its row.
        Assert.Empty(Application.OpenForms.OfType<YoutubePostPopup>());
        Until(() => Done(row));
        var meta = Stored("youtube", "*.txt").Single();
        // One value per line: title, privacy, category, tags with the space after the comma
        // removed, then description.
        Assert.Equal(new[] { "My putt", "private", "27", "green,stroke", "from the green" }, File.ReadAllLines(meta));
        // The stored video shares the metadata file's name, with the extension .video.
        Assert.Equal(File.ReadAllBytes(video), File.ReadAllBytes(Path.ChangeExtension(meta, ".video")));
    }

    // Go to YouTube and preview call Process.Start, which finds no opener under Mono here: only the link is checked.
    [Fact]
    public void YouTubeRowFollowsUploadAndWhenDoneLinksAndSavesTheVideo()
    {
        string video = Video("putt.wmv", 700000), copy = env.Dir("kept.wmv");
        var row = Upload(video);
        var bar = Get<ProgressBar>(row, "progressBar_upload");
        // The progress maximum equals the file size in bytes.
        Assert.Equal(700000, bar.Maximum);
        Until(() => Done(row) && bar.Value == bar.Maximum);
        // The stored file's name is the video id used in the link.
        string id = Path.GetFileNameWithoutExtension(Stored("youtube", "*.video").Single());
        Assert.Equal("https://www.youtube.com/watch?v=" + id, Get<VideoData>(row, "video").link);
        // The save dialog appears as a form named DialogForm that holds its FileDialog in owner;
        // the act types the target name and confirms.
        When("DialogForm", dialog => {
            var owner = Get<FileDialog>(dialog, "owner");
            Get<ComboBox>(owner, "fileNameComboBox").Text = copy;
            Click(owner, "openSaveButton");
        });
        Click(row, "button_save");
        Check();
        Assert.Equal(File.ReadAllBytes(video), File.ReadAllBytes(copy));
    }

    [Fact]
    public void YouTubeSecondUploadWhileOneRunsGetsItsOwnRowInSameWindow()
    {
        // The first, larger video is still uploading when the second starts.
        var first = Upload(Video("first.wmv", 2000000));
        var window = YouTubeInterface.youtubeUpload;
        var second = Upload(Video("second.wmv", 300000));
        // The second upload reuses the same window object.
        Assert.Same(window, YouTubeInterface.youtubeUpload);
        Assert.Equal(new[] { first, second }, Rows());
        Until(() => Done(first) && Done(second));
        Assert.Equal(2, Stored("youtube", "*.video").Length);
    }

    // MainWindow moves or deletes the recording once the dialog closes: the upload keeps a copy.
    [Fact]
    public void RecordingDialogUploadsACopyThatOutlivesTheTempFile()
    {
        string video = Video("recording.wmv", 5000);
        var content = File.ReadAllBytes(video);
        // The dialog's YouTube handler is called directly; the popup it opens stays open after the
        // dialog is disposed.
        using (var dialog = new GUI.Dialogs.FinalizeScreenCapture(video, env.Root))
            Harness.Call(dialog, "buttonYouTube_Click", dialog, EventArgs.Empty);
        // The source is deleted before upload is clicked, so the stored bytes must come from a
        // copy.
        File.Delete(video);
        Click(Application.OpenForms.OfType<YoutubePostPopup>().Single(), "button_upload");
        var row = Rows().Last();
        Until(() => Done(row));
        Assert.Equal(content, File.ReadAllBytes(Stored("youtube", "*.video").Single()));
    }

    [Fact]
    public void YouTubeSignOutDeletesTokenSaysLogoutSuccessAndClosesPopup()
    {
        string video = Video("putt.wmv", 1000);
        var row = Upload(video);
        Until(() => Done(row));
        // The token file the Google auth library keeps under the redirected config folder.
        string token = Path.Combine(env.Dir("config"), "Google.Apis.Auth", "Google.Apis.Auth.OAuth2.Responses.TokenResponse-user");
        Assert.True(File.Exists(token));
        // A second popup is opened only to sign out from it.
        var popup = StartYouTube(video);
        ClickLink(popup, "linkLabel_signout");
        Check();
        Assert.Equal(new[] { "Logout success!" }, said);
        Assert.False(File.Exists(token));
        // Signing out disposes the popup.
        Assert.True(popup.IsDisposed);
    }
}
