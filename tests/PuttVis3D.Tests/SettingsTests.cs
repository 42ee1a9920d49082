/*
 * Checks settings and putter models: the settings dialog switches the putter for the running scene
 * and a second start keeps it, Persistence reads back the written fields, a truncated file yields
 * a kept exception plus defaults, and PutterModelLoader skips broken putter folders. Window tests
 * run through Harness and collect results into locals that are asserted once the window is gone.
 * The loader test copies the putters folder into a temp folder, breaks files there and runs the
 * loader with the current directory pointed at the copy, restoring the directory and deleting the
 * copy in finally.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Mogre;
using PuttVis3D.Data;
using PuttVis3D.GUI.Settings;
using Xunit;

namespace PuttVis3D.Tests
{
    /// <summary>
    /// Tests in one xunit collection never run in parallel, so these do not overlap with other
    /// tests touching program data.
    /// </summary>
    [Collection("Program data")]
    public class SettingsTests
    {
        [Fact]
        public void DialogSwitchesThePutterModelAndTheNextStartKeepsIt()
        {
            // Filled inside the dialog handler and asserted after the window has closed.
            var listed = new List<string>();
            string selected = null;
            Harness.RunMainWindow(window =>
            {
                Harness.WhenShown<SettingsDialog2>(dlg =>
                {
                    // The list holds PutterModel objects; the asserts compare DisplayName, while
                    // the scene reports FolderName.
                    var list = Harness.Get<ListBox>(dlg, "listBoxPutterModels");
                    listed.AddRange(list.Items.Cast<PutterModel>().Select(m => m.DisplayName));
                    selected = ((PutterModel)list.SelectedItem).DisplayName;
                    // Selects the model whose folder is Mallet, listed as Mallet putter.
                    list.SelectedItem = list.Items.Cast<PutterModel>().Single(m => m.FolderName == "Mallet");
                    // Read back after the second start as HideDataWhenSpeedBelow, whose default is
                    // 0.2 per the corrupt-file test.
                    Harness.Get<NumericUpDown>(dlg, "numericHideData").Value = 0.5m;
                    Harness.Get<Button>(dlg, "buttonOK").PerformClick();
                });
                // Opens the dialog; the handler fills it and clicks OK, after which the scene is
                // checked straight away.
                Harness.Get<Button>(window, "buttonSettings").PerformClick();
                var scene = Harness.Get<MainScene>(window, "_scene");
                Assert.Equal("Mallet", scene.PutterModel.FolderName);
                // Both putters in the scene must switch their head mesh to the Mallet group.
                foreach (var putter in new[] { "_putter", "_putter2" })
                    Assert.Equal("Mallet", Harness.Get<Entity>(Harness.Get<object>(scene, putter), "_headMesh").MeshGroup);
                // Reads Mogre's private group table: the group named after the previous model's
                // folder, Default, must be gone after the switch.
                var groups = Harness.Get<IDictionary>(ResourceGroupManager.Singleton, "_groups");
                Assert.False(groups.Contains("Default"));
                // No further steps: all checks above run at once.
                return new object[0];
            });
            // Sorted, so the order in the dialog's list does not matter.
            Assert.Equal(new[] { "Blade putter", "Mallet putter" }, listed.OrderBy(n => n));
            // The model selected before the switch.
            Assert.Equal("Blade putter", selected);

            // Second start without rewriting settings, so it reads what the first run saved.
            Harness.RunMainWindow(window =>
            {
                Assert.Equal("Mallet", Harness.Get<MainScene>(window, "_scene").PutterModel.FolderName);
                return new object[0];
            }, writeSettings: false);
            // A fresh Persistence shows the hide threshold was saved too.
            using (var persistence = new Persistence())
                Assert.Equal(0.5f, persistence.SettingsFile.HideDataWhenSpeedBelow);
        }

        [Fact]
        public void SettingsFileKeepsTheChoicesAcrossStarts()
        {
            // Writes the file through the harness, then reads it back with a new Persistence as a
            // round trip.
            Harness.WriteSettings(s =>
            {
                s.WindowLocation = new Point(5, 6);
                s.WindowSize = new Size(700, 500);
                s.WindowState = FormWindowState.Maximized;
                s.ReplaySpeedInPercent = 60;
                s.Screenshot3DOnly = true;
                s.ScreenshotJpegQuality = 90;
                s.StartScreenRecordingDialogState.RecordWholeScreen = true;
                // A nullable set to null must come back null, not as a default value.
                s.StartScreenRecordingDialogState.EnlargeMouseCursor = null;
                s.LastContentSavePath = "/saved";
            });
            using (var persistence = new Persistence())
            {
                var s = persistence.SettingsFile;
                Assert.Null(persistence.LoadException);
                // Location and size combined into one rectangle to compare both at once.
                Assert.Equal(new Rectangle(5, 6, 700, 500), new Rectangle(s.WindowLocation.Value, s.WindowSize.Value));
                Assert.Equal(FormWindowState.Maximized, s.WindowState);
                Assert.Equal(60, s.ReplaySpeedInPercent);
                Assert.True(s.Screenshot3DOnly && s.StartScreenRecordingDialogState.RecordWholeScreen);
                Assert.Equal(90, s.ScreenshotJpegQuality);
                Assert.Null(s.StartScreenRecordingDialogState.EnlargeMouseCursor);
                Assert.Equal("/saved", s.LastContentSavePath);
                // Not set above; only checked to be positive.
                Assert.True(s.LastUpdateCheckDays > 0);
            }
        }

        [Fact]
        public void CorruptSettingsFileGivesItsExceptionAndDefaults()
        {
            // Unclosed XML, so loading fails.
            File.WriteAllText(Harness.SettingsPath, "<SettingsFileType><ReplaySpeedInPercent>");
            using (var persistence = new Persistence())
            {
                // The failure is kept in LoadException instead of being thrown.
                Assert.NotNull(persistence.LoadException);
                // Defaults after a failed load: Default putter folder, no replay speed, 0.2 hide
                // threshold.
                Assert.Equal("Default", persistence.SettingsFile.SelectedPutterModelFolderName);
                Assert.Null(persistence.SettingsFile.ReplaySpeedInPercent);
                Assert.Equal(0.2f, persistence.SettingsFile.HideDataWhenSpeedBelow);
            }
            // A second Persistence loads without error, so the broken file did not outlive the
            // first one.
            using (var persistence = new Persistence())
                Assert.Null(persistence.LoadException);
        }

        /// <summary>Each break deletes a mesh file or cuts a meta.xml in half.</summary>
        [Theory]
        [InlineData("Blade putter,Mallet putter")]
        [InlineData("Blade putter", "Mallet/meta.xml")]
        [InlineData("Blade putter", "Mallet/head.mesh")]
        [InlineData("", "Mallet/shaft.mesh", "Default/meta.xml")]
        public void LoaderSkipsPutterFoldersWithBrokenMetaOrMissingMesh(string loaded, params string[] breaks)
        {
            // A fresh folder per run through a Guid.
            var folder = Path.Combine(Path.GetTempPath(), "putters-" + Guid.NewGuid());
            // Keeps one folder level: …/putters/Mallet/head.mesh is copied to
            // folder/putters/Mallet/head.mesh.
            foreach (var file in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "putters"), "*", SearchOption.AllDirectories))
            {
                var copy = Path.Combine(folder, "putters", Path.GetFileName(Path.GetDirectoryName(file)), Path.GetFileName(file));
                Directory.CreateDirectory(Path.GetDirectoryName(copy));
                File.Copy(file, copy);
            }
            // Break paths are relative to the copied putters folder, e.g. Mallet/meta.xml.
            foreach (var broken in breaks.Select(b => Path.Combine(folder, "putters", b)))
                if (broken.EndsWith(".mesh"))
                    File.Delete(broken);
                else
                    File.WriteAllText(broken, File.ReadAllText(broken).Substring(0, 120));
            var previous = Environment.CurrentDirectory;
            // The loader runs against the copy through the current directory.
            Environment.CurrentDirectory = folder;
            try
            {
                var loader = new PutterModelLoader();
                // The flag is set exactly when some break was applied; with no breaks both folders
                // load.
                Assert.Equal(breaks.Length > 0, loader.AtLeastOnePutterModelCouldNotBeLoaded);
                // The last case breaks both folders, so no model loads and the join is empty.
                Assert.Equal(loaded, string.Join(",", loader.PutterModels.Select(m => m.DisplayName).OrderBy(n => n)));
                // Each loaded model keeps its pairing: Blade putter from Default, Mallet putter
                // from Mallet.
                Assert.All(loader.PutterModels, m => Assert.Equal(m.DisplayName == "Blade putter" ? "Default" : "Mallet", m.FolderName));
            }
            finally
            {
                // Restored before deleting, so the folder being deleted is not the current
                // directory.
                Environment.CurrentDirectory = previous;
                Directory.Delete(folder, true);
            }
        }
    }
}
