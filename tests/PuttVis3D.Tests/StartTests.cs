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
        static void Xdotool(string args)
        {
            using (var xdotool = Process.Start(new ProcessStartInfo("timeout", "60 xdotool " + args) { UseShellExecute = false }))
            {
                xdotool.WaitForExit();
                Assert.Equal(0, xdotool.ExitCode);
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
                Xdotool("search --sync --name \"^Info Message$\" windowfocus key Return");
                Assert.True(second.WaitForExit(20000));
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
