using System;
using System.Linq;
using System.Windows.Forms;
using PuttVis3D.Data;

namespace PuttVis3D.GUI.Dialogs
{
    /// <summary>
    /// Lists all favorites by name. Load closes with OK and SelectedFavorite; Delete removes the
    /// selected favorite and its file at once. Whether a loaded favorite becomes the primary or the
    /// comparison is decided by the button that opened the dialog.
    /// </summary>
    public partial class ManageFavorites2 : Form
    {
        private readonly Favorites favorites_;

        public ManageFavorites2(Favorites favorites)
        {
            favorites_ = favorites;
            InitializeComponent();
            listBoxFavorites.DisplayMember = "Name";
            listBoxFavorites.Items.AddRange(favorites.AllFavorites.OrderBy(fav => fav.Name, StringComparer.CurrentCultureIgnoreCase).ToArray());
            listBoxFavorites_SelectedIndexChanged(this, EventArgs.Empty);
        }

        public Favorite SelectedFavorite
        {
            get { return (Favorite)listBoxFavorites.SelectedItem; }
        }

        private void listBoxFavorites_SelectedIndexChanged(object sender, EventArgs e)
        {
            buttonLoad.Enabled = buttonDelete.Enabled = SelectedFavorite != null;
        }

        private void buttonLoad_Click(object sender, EventArgs e)
        {
            if (SelectedFavorite != null)
                DialogResult = DialogResult.OK;
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            var favorite = SelectedFavorite;
            favorites_.Remove(favorite);
            listBoxFavorites.Items.Remove(favorite);
        }
    }
}
