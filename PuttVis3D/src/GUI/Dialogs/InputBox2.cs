using System;
using System.Windows.Forms;
using PuttVis3D.Data;

namespace PuttVis3D.GUI.Dialogs
{
    /// <summary>
    /// Asks for the name of a new favorite. OK closes the dialog only for a name that is not empty
    /// and not taken (case-insensitive); Response is then the trimmed name.
    /// </summary>
    public partial class InputBox2 : Form
    {
        private readonly Favorites favorites_;

        public InputBox2(Favorites favorites, string defaultName)
        {
            favorites_ = favorites;
            InitializeComponent();
            textBoxName.Text = defaultName;
        }

        public string Response { get; private set; }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            var name = textBoxName.Text.Trim();
            if (name.Length == 0)
            {
                labelError.Text = "Please enter a name.";
            }
            else if (!favorites_.IsNameAvailable(name))
            {
                labelError.Text = "A favorite with this name already exists.";
            }
            else
            {
                Response = name;
                DialogResult = DialogResult.OK;
                return;
            }
            textBoxName.Focus();
            textBoxName.SelectAll();
        }
    }
}
