using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PuttVis3D.Data;
using PuttVis3D.GUI.Dialogs;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PuttVis3D.Tests
{
    /// <summary>
    /// Every test class belongs to this collection: the program data folder (settings, favorites,
    /// downloads) is moved aside before the first test and put back as it was after the last.
    /// </summary>
    [CollectionDefinition("Program data")]
    public sealed class ProgramDataKept : ICollectionFixture<ProgramDataKept>, IDisposable
    {
        // PathManager's folder, named here since PathManager creates it on first use.
        static readonly string Folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "GarriVex", "Example 3D-Putt");
        readonly string aside = Folder + " (kept while testing)";
        readonly bool parentExisted = Directory.Exists(Path.GetDirectoryName(Folder));

        public ProgramDataKept()
        {
            if (Directory.Exists(aside)) // a run that was cut short: what it moved aside is the user's
                Dispose();
            if (Directory.Exists(Folder))
                Directory.Move(Folder, aside);
        }

        public void Dispose()
        {
            if (Directory.Exists(Folder))
                Directory.Delete(Folder, true);
            if (Directory.Exists(aside))
                Directory.Move(aside, Folder);
            else if (!parentExisted)
                Directory.Delete(Path.GetDirectoryName(Folder), true);
        }
    }

    /// <summary>
    /// Starts the main window the way Program.Main joins it (loading screen, putter models,
    /// settings.xml, favorites, Run with its render loop), runs a test's steps on the UI thread
    /// from inside the loop, then closes the window, which ends Run and saves settings.xml.
    /// </summary>
    static class Harness
    {
        public static string SettingsPath => Path.Combine(PathManager.SharedProgramData.FullName, "settings.xml");
        public static string DataFile(string name) => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TestData", name);

        /// <summary>Writes settings.xml with a recent update-check day, so the update dialog stays away.</summary>
        public static void WriteSettings(Action<Persistence.SettingsFileType> change = null)
        {
            File.Delete(SettingsPath);
            using (var persistence = new Persistence())
            {
                persistence.SettingsFile.LastUpdateCheckDays = (DateTime.UtcNow - new DateTime(1970, 1, 1)).Days;
                // On the screen whole, so screenshots and recordings of it can be taken.
                persistence.SettingsFile.WindowLocation = new System.Drawing.Point(0, 0);
                persistence.SettingsFile.WindowSize = new System.Drawing.Size(1200, 900);
                change?.Invoke(persistence.SettingsFile);
            }
        }

        /// <summary>
        /// steps is an iterator run on the UI thread: each yield lets the render loop run (frames,
        /// animation, camera) until the next timer tick. The window closes when it ends, or after
        /// a minute.
        /// </summary>
        public static void RunMainWindow(Func<MainWindow, IEnumerable<object>> steps, bool writeSettings = true)
        {
            if (writeSettings)
                WriteSettings();
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            Exception failure = null;
            IEnumerator<object> stepper = null;
            var loadingScreen = new LoadingScreen();
            var putterModelLoader = new PutterModelLoader();
            using (var persistence = new Persistence())
            {
                var mainWindow = new MainWindow(persistence.SettingsFile, new Favorites());
                var end = DateTime.Now.AddMinutes(1);
                var timer = new Timer { Interval = 20 };
                timer.Tick += (s, e) =>
                {
                    timer.Stop();
                    try
                    {
                        stepper = stepper ?? steps(mainWindow).GetEnumerator();
                        if (stepper.MoveNext())
                        {
                            if (DateTime.Now > end)
                                throw new TimeoutException("Test steps did not finish in time");
                            timer.Start();
                            return;
                        }
                    }
                    catch (Exception ex) { failure = ex; }
                    // Mono closes forms still owned by the window (putt info, message boxes) in a way
                    // that ends the message loop for every later window of the run.
                    foreach (var form in mainWindow.OwnedForms)
                        form.Owner = null;
                    mainWindow.Close();
                };
                mainWindow.Shown += (s, e) => timer.Start();
                mainWindow.Run(putterModelLoader, loadingScreen);
                timer.Dispose();
            }
            if (stepper == null)
                failure = failure ?? new Exception("The window's steps never ran");
            if (failure != null)
                throw new Xunit.Sdk.XunitException("Step failed: " + failure);
        }

        /// <summary>
        /// Runs handler on the first open form of type T once it shows (a modal dialog or a message
        /// box), from a timer that ticks inside the dialog's own message loop.
        /// </summary>
        public static void WhenShown<T>(Action<T> handler) where T : Form
        {
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                var form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (form == null)
                    return;
                timer.Stop();
                timer.Dispose();
                handler(form);
            };
            timer.Start();
        }

        /// <summary>Reads a private field or property of the program's own classes.</summary>
        public static T Get<T>(object target, string name)
        {
            var type = target.GetType();
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
            for (; type != null; type = type.BaseType)
            {
                var field = type.GetField(name, flags);
                if (field != null)
                    return (T)field.GetValue(target);
                var property = type.GetProperty(name, flags);
                if (property != null)
                    return (T)property.GetValue(target);
            }
            throw new MissingMemberException(target.GetType().Name, name);
        }

        /// <summary>Calls a private method of the program's own classes.</summary>
        public static object Call(object target, string name, params object[] args)
        {
            var method = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .Single(m => m.Name == name && m.GetParameters().Length == args.Length);
            try { return method.Invoke(target, args); }
            catch (TargetInvocationException e) { throw e.InnerException; }
        }
    }
}
