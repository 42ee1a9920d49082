/*
 * Starts the application. It refuses a second instance and checks that the encoder assembly of the
 * required version can be loaded. It then loads the putter models and saved settings and hands
 * them to the main window. Each failed check shows a message box and returns from Main, which ends
 * the program. Failures that still leave something usable, such as some putter models or the
 * settings, only warn. The settings object lives in a using block, so it is disposed when the main
 * window's Run returns.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Application = System.Windows.Forms.Application;

using Mogre;

using PuttVis3D.Data;
using PuttVis3D.GUI.Dialogs;


namespace PuttVis3D
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // check if MITARIX 3D Putt is already running
            {
                // Under the debugger host the process name carries this suffix; it is cut off so
                // the name matches a normal start.
                const string debugAppName = ".vshost";

                // vshost -> called by Debugger
                string appProcessName = System.Diagnostics.Process.GetCurrentProcess().ProcessName;
                if (appProcessName.EndsWith(debugAppName))
                {
                    appProcessName = appProcessName.Substring(0, appProcessName.Length - debugAppName.Length);
                }

                // The list includes this process itself.
                var processesWithSameName = System.Diagnostics.Process.GetProcessesByName(appProcessName);
                // Mono lists every other program it hosts as "mono-sgen" or "mono": those whose
                // command line runs this exe count as well.
                if (Type.GetType("Mono.Runtime") != null)
                {
                    // Each /proc cmdline holds NUL-separated arguments; an argument matches when
                    // its file name without extension equals the process name.
                    processesWithSameName = processesWithSameName.Concat(new[] { "mono-sgen", "mono" }.SelectMany(System.Diagnostics.Process.GetProcessesByName)
                        .Where(p => System.IO.File.ReadAllText("/proc/" + p.Id + "/cmdline").Split('\0').Any(arg => System.IO.Path.GetFileNameWithoutExtension(arg) == appProcessName))).ToArray();
                }

                // refers to 'this' process as well, so "1" would mean it's the first start
                if (processesWithSameName.Length > 1)
                {
                    MessageBox.Show("MITARIX 3D-Putt application is already running on this computer.\n\nThe software can only be started once - the startup will now be stopped!", 
                        "Info Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            }

            // The check runs before the loading screen opens, so a missing encoder stops the start
            // at once.
            if (!CheckExpressionVersion())
            {
                MessageBox.Show("Microsoft Expression Encoder 4 with Service Pack 2 or newer is not installed. Please reinstall the application.", "Critical Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            // The loading screen is handed to the main window's Run; only on the no-models path is
            // it closed here.
            var loadingScreen = new LoadingScreen();

            // Must run before any WPF window is created so the app resources exist; where WPF is
            // missing (Mono) the start goes on without it.
            try { DefineWpfApplicationResource(); } catch (System.IO.FileNotFoundException) { }

            var putterModelLoader = new PutterModelLoader();
            if (putterModelLoader.PutterModels.Count < 1)
            {
                loadingScreen.Close();
                System.Windows.Forms.MessageBox.Show("No putter models could be loaded. Exiting application.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            else if (putterModelLoader.AtLeastOnePutterModelCouldNotBeLoaded)
            {
                System.Windows.Forms.MessageBox.Show("At least one putter model could not be loaded.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

            using (var persistence = new Persistence())
            {
                if (persistence.LoadException != null)
                {
                    System.Windows.Forms.MessageBox.Show("Using default settings because exception occured when trying to load program settings: " + persistence.LoadException.Message, "Error");
                }

                // Selected putter model check
                if (!putterModelLoader.PutterModels.Any(pm => { return 0 == String.Compare(pm.FolderName, persistence.SettingsFile.SelectedPutterModelFolderName, true); }))
                {
                    // The saved folder name is compared case-insensitively; if no loaded model
                    // matches it, the first loaded model is selected.
                    persistence.SettingsFile.SelectedPutterModelFolderName = putterModelLoader.PutterModels.First().FolderName;
                }

                MainWindow mainWindow = new MainWindow(persistence.SettingsFile, new Favorites());
                mainWindow.Run(putterModelLoader, loadingScreen);
            }
        }

        /// <summary>
        /// Initializes an empty, non-instantiated "App" to retain the app's ResourceDictionary.
        /// </summary>
        private static void DefineWpfApplicationResource()
        {
            // Constructing App makes it the current WPF application, so a second call finds it and
            // does nothing.
            if (System.Windows.Application.Current == null)
            {
                new App();
            }
        }

        private static bool CheckExpressionVersion()
        {
            System.Reflection.Assembly a;

            try
            {
                // Loaded by full name; only FileNotFoundException counts as not installed, and
                // other load errors propagate.
                a = System.Reflection.Assembly.Load("Microsoft.Expression.Encoder, Version=4.0.0.0, " +
                                                                   "Culture=neutral, PublicKeyToken=31bf3856ad364e35");
            }
            catch (System.IO.FileNotFoundException)
            {
                return false;
            }

            var fileVersionAttributes = System.Linq.Enumerable.Cast<System.Reflection.AssemblyFileVersionAttribute>(a.GetCustomAttributes(typeof(System.Reflection.AssemblyFileVersionAttribute), false)); // there should be only one but just to get sure
            // Zero or several file version attributes both count as not installed.
            if (System.Linq.Enumerable.Count(fileVersionAttributes) != 1)
            {
                return false;
            }

            var versionStr = System.Linq.Enumerable.First(fileVersionAttributes).Version;

            int[] versionNumbers = System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(versionStr.Split('.'), (string str) =>
            {
                int result;
                // A part that is not a number becomes int.MinValue, which fails every comparison
                // that follows.
                return int.TryParse(str, out result) ? result : int.MinValue;
            }));

            // 4.0.4276.0 SP2

            if ((versionNumbers.Length >= 1 && versionNumbers[0] > 4) ||
                (versionNumbers.Length >= 2 && versionNumbers[0] == 4 && versionNumbers[1] > 0) ||
                (versionNumbers.Length >= 3 && versionNumbers[0] == 4 && versionNumbers[1] == 0 && versionNumbers[2] >= 4276))
            {
                return true;
            }
            else       
            {
                return false;
            }
        }
    }
}
