using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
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

        /// <summary>Runs xdotool on the test's display, waiting at most a minute for it; true when it succeeds.</summary>
        static bool Xdotool(string args)
        {
            using (var xdotool = Process.Start(new ProcessStartInfo("timeout", "60 xdotool " + args) { UseShellExecute = false }))
            {
                xdotool.WaitForExit();
                return xdotool.ExitCode == 0;
            }
        }

        // Two starts of the exe in its folder, as a user does (under Mono both are "mono" processes);
        // windows are told apart by their process, as closed windows of earlier tests may linger.
        [Fact]
        public void SecondStartSaysTheProgramRunsAndStopsWhileTheFirstGoesOn()
        {
            Harness.WriteSettings();
            Process Start() => Process.Start(new ProcessStartInfo("mono", "PuttVis3D.exe") { UseShellExecute = false, WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory });
            Process first = Start(), second = null;
            try
            {
                // The first has started once its window shows and its loading screen has closed; the
                // second comes a little later (under Mono a first start still settling after its
                // loading screen was seen to end with an X "Fatal IO error" when the second came at once).
                Assert.True(Xdotool("search --sync --onlyvisible --pid " + first.Id + " --name \"^MITARIX 3D-Putt\""));
                for (var tries = 0; tries < 100 && Xdotool("search --onlyvisible --pid " + first.Id + " --name \"^Start a new stroke\""); tries++)
                    Thread.Sleep(100);
                Thread.Sleep(5000);
                second = Start();
                // A click on its message box's OK, again until it takes.
                for (var tries = 0; tries < 10 && !second.HasExited; second.WaitForExit(2000), tries++)
                    Assert.True(Xdotool("search --sync --onlyvisible --pid " + second.Id + " --name \"^OK$\" mousemove --window %1 10 10 click 1") || second.HasExited);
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
