using System.Collections.Generic;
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
    }
}
