using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace PuttVis3D.Tests
{
    [Collection("Program data")]
    public class StartTests
    {
        [Fact]
        public void MainWindowStartsRunsFramesAndSavesBoundsOnClose()
        {
            Harness.RunMainWindow(Steps);

            var settings = XDocument.Load(Harness.SettingsPath).Root;
            Assert.Equal("900", settings.Element("WindowSize").Element("Width").Value);
            Assert.Equal("40", settings.Element("WindowLocation").Element("X").Value);
        }

        static IEnumerable<object> Steps(MainWindow window)
        {
            var frames = 0;
            Harness.Get<MogreManager>(window, "_mogreMgr").Frame += seconds => frames++;
            window.Bounds = new System.Drawing.Rectangle(40, 30, 900, 700);
            while (frames < 3)
                yield return null;
            Assert.True(window.Visible);
        }

        /// <summary>Runs xdotool on the test's display, waiting at most a minute for it.</summary>
        static void Xdotool(string args, bool check = true)
        {
            using (var xdotool = Process.Start(new ProcessStartInfo("timeout", "60 xdotool " + args) { UseShellExecute = false }))
            {
                xdotool.WaitForExit();
                Assert.True(!check || xdotool.ExitCode == 0, "xdotool " + args);
            }
        }

        // Two starts of the exe in its folder, as a user does (under Mono both are "mono" processes).
        [Fact]
        public void SecondStartSaysTheProgramRunsAndStopsWhileTheFirstGoesOn()
        {
            Harness.WriteSettings();
            Process Start() => Process.Start(new ProcessStartInfo("mono", "PuttVis3D.exe") { UseShellExecute = false, WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory });
            Process first = Start(), second = null;
            try
            {
                Xdotool("search --sync --name \"^MITARIX 3D-Putt\"");
                second = Start();
                // Enter on the shown message box, again until it takes (its focus may come later).
                for (var tries = 0; tries < 10 && !second.HasExited; second.WaitForExit(2000), tries++)
                    Xdotool("search --sync --onlyvisible --name \"^Info Message$\" windowfocus --sync key Return", check: tries == 0);
                Assert.True(second.HasExited);
                Assert.Equal(0, second.ExitCode);
                Assert.False(first.HasExited);
            }
            finally
            {
                foreach (var process in new[] { first, second }.Where(p => p != null && !p.HasExited))
                {
                    process.Kill();
                    process.WaitForExit();
                }
            }
        }
    }
}
