/*
 * Test favorites against the real shared Favorites folder, which PrepareFolder empties and refills
 * before each test. The Program data collection keeps these tests from running alongside the other
 * tests that share that folder. Dialog tests register an action with Harness.WhenShown before
 * clicking the button that opens the dialog. Step methods yield between actions so the window can
 * handle them. Some checks run after RunMainWindow returns, on values captured inside the steps or
 * on the files left in the folder.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using PuttVis3D.Data;
using PuttVis3D.GUI.Dialogs;
using Xunit;

namespace PuttVis3D.Tests
{
    [Collection("Program data")]
    public class FavoritesTests
    {
        static readonly string Folder = Path.Combine(PathManager.SharedProgramData.FullName, "Favorites");
        static string FavoriteFile(string name) => Path.Combine(Folder, name + ".xml");
        static PuttLabXmlFile Anna => PuttLabXmlFile.ParseFile(Harness.DataFile("Anna.xml"));

        /// <summary>Empties the Favorites folder and puts Anna.xml and Ben.xml in as "Fav A" and "Fav B".</summary>
        static void PrepareFolder(bool withTwo)
        {
            // The instance is thrown away; it is made before the folder is listed, and GetFiles
            // throws if the folder is missing.
            new Favorites();
            foreach (var file in Directory.GetFiles(Folder))
                File.Delete(file);
            if (withTwo)
            {
                File.Copy(Harness.DataFile("Anna.xml"), FavoriteFile("Fav A"));
                File.Copy(Harness.DataFile("Ben.xml"), FavoriteFile("Fav B"));
            }
        }

        static T Control<T>(object owner, string name) => Harness.Get<T>(owner, name);

        /// <summary>Opens the favorites list with the button and loads (or deletes) the favorite of that name.</summary>
        static void UseList(MainWindow window, string button, string name, bool delete = false)
        {
            // The action is registered before the click below, since the dialog opens on that
            // click.
            Harness.WhenShown<ManageFavorites2>(dlg =>
            {
                var list = Control<ListBox>(dlg, "listBoxFavorites");
                list.SelectedItem = list.Items.Cast<Favorite>().Single(f => f.Name == name);
                Control<Button>(dlg, delete ? "buttonDelete" : "buttonLoad").PerformClick();
                // Delete leaves the dialog open, so the test closes it; after Load the test does
                // not close the dialog.
                if (delete)
                    dlg.Close();
            });
            Control<Button>(window, button).PerformClick();
        }

        [Fact]
        public void AddSavesPrimaryUnderTheGivenNameAndDisablesAdding()
        {
            PrepareFolder(false);
            // Captured inside the steps and checked once the window has closed.
            string offered = null;
            Harness.RunMainWindow(Steps);
            IEnumerable<object> Steps(MainWindow window)
            {
                Harness.Call(window, "LoadPrimaryStrokes", Anna);
                yield return null;
                Harness.WhenShown<InputBox2>(dlg =>
                {
                    var box = Control<TextBox>(dlg, "textBoxName");
                    offered = box.Text;
                    box.Text = "Mine";
                    Control<Button>(dlg, "buttonOK").PerformClick();
                });
                Control<Button>(window, "buttonAddPrimaryToFavorites").PerformClick();
                // Saving links the primary to the new favorite, so its label shows the favorite's
                // name and adding is turned off.
                Assert.Equal("Mine", Control<Label>(window, "labelPrimaryName").Text);
                Assert.False(Control<Button>(window, "buttonAddPrimaryToFavorites").Enabled);
            }

            // The default offered in the box is the name taken from the loaded file.
            Assert.Equal("Anna Test - Anna", offered);
            var saved = XDocument.Load(FavoriteFile("Mine")).Root;
            Assert.Equal("Mine", saved.Element("name").Value);
            Assert.Equal("1", saved.Element("mainStrokeIndex").Value);
        }

        [Theory]
        [InlineData("  ", "Please enter a name.")]
        [InlineData("fav a", "A favorite with this name already exists.")]
        public void InputBoxRefusesEmptyAndTakenNames(string name, string error)
        {
            PrepareFolder(true);
            // OK is pressed through its handler without showing the dialog. A whitespace-only
            // name, and one that differs from Fav A only in case, are both refused, which leaves
            // DialogResult at None and Response null.
            var dlg = new InputBox2(new Favorites(), name);
            Harness.Call(dlg, "buttonOK_Click", null, System.EventArgs.Empty);

            Assert.Equal(DialogResult.None, dlg.DialogResult);
            Assert.Null(dlg.Response);
            Assert.Equal(error, Control<Label>(dlg, "labelError").Text);
        }

        [Fact]
        public void ListLoadsFavoritesFromTheFolderAsLinkedPrimaryAndAsComparison()
        {
            PrepareFolder(true);
            Harness.RunMainWindow(Steps);
            IEnumerable<object> Steps(MainWindow window)
            {
                // Fav A goes in as the primary, linked to its favorite, and Fav B as the
                // comparison; each button opens its own list.
                UseList(window, "buttonListFavoritesPrimary", "Fav A");
                yield return null;
                UseList(window, "buttonListFavoritesSecondary", "Fav B");
                yield return null;

                Assert.Equal("Fav A", Control<Label>(window, "labelPrimaryName").Text);
                // Loading the favorite selects stroke index 1, the same index the add test finds
                // saved as mainStrokeIndex.
                Assert.Equal(1, Control<ComboBox>(window, "selectStroke").SelectedIndex);
                Assert.False(Control<Button>(window, "buttonAddPrimaryToFavorites").Enabled);
                Assert.Equal("Fav B", window.SecondFile.DisplayName);
            }
        }

        [Theory]
        [InlineData("MovePrimaryToSecondaryAndLoadPrimaryStrokes")]
        [InlineData("LoadPrimaryAndSecondaryStrokes")]
        public void NewPrimaryFromTheRemoteControlIsNoLongerTheFavorite(string load)
        {
            PrepareFolder(true);
            Harness.RunMainWindow(Steps);
            IEnumerable<object> Steps(MainWindow window)
            {
                UseList(window, "buttonListFavoritesPrimary", "Fav A");
                yield return null;
                var ben = PuttLabXmlFile.ParseFile(Harness.DataFile("Ben.xml"));
                // The move call takes only the new primary; the other call takes the primary and
                // then the secondary.
                Harness.Call(window, load, load.StartsWith("Move") ? new object[] { ben } : new object[] { ben, Anna });

                // Whichever way a new primary arrives, the link to the favorite is dropped, the
                // label shows the new file's name and adding is turned on again.
                Assert.Null(Control<Favorite>(window, "favoritePrimary_"));
                Assert.Equal("Ben", Control<Label>(window, "labelPrimaryName").Text);
                Assert.True(Control<Button>(window, "buttonAddPrimaryToFavorites").Enabled);
            }
        }

        [Theory]
        [InlineData("Fav A", true)]
        [InlineData("Fav B", false)]
        public void DeleteRemovesTheFileAndUnlinksOnlyTheLinkedPrimary(string deleted, bool addEnabled)
        {
            PrepareFolder(true);
            Harness.RunMainWindow(Steps);
            IEnumerable<object> Steps(MainWindow window)
            {
                UseList(window, "buttonListFavoritesPrimary", "Fav A");
                yield return null;
                // Deleting the linked Fav A unlinks the primary and turns adding on again;
                // deleting Fav B keeps the link, so adding stays off.
                UseList(window, "buttonListFavoritesPrimary", deleted, delete: true);

                Assert.Equal(addEnabled, Control<Button>(window, "buttonAddPrimaryToFavorites").Enabled);
            }
            Assert.False(File.Exists(FavoriteFile(deleted)));
            // Only the other of the two copied files is left.
            Assert.Single(Directory.GetFiles(Folder));
        }

        [Fact]
        public void AddedFavoriteIsReadBackWithInvalidFileNameCharactersReplaced()
        {
            PrepareFolder(false);
            // A slash is not allowed in a file name, so the favorite comes back as Anna_best; the
            // count of 3 strokes shows the whole file was saved with it.
            new Favorites().Add(new Favorite("Anna/best", Anna));

            var readBack = new Favorites().AllFavorites.Single();
            Assert.Equal("Anna_best", readBack.Name);
            Assert.Equal(3, readBack.Content.ListOfStrokes.Length);
        }
    }
}
