using System;
using System.Collections.Generic;
using System.Windows.Forms;
using PuttVis3D.Data;

namespace PuttVis3D.GUI.Settings
{
    /// <summary>
    /// Lets the user choose the putter model, listed by display name. MainWindow reads
    /// SelectedPutterModel after OK and stores it in the settings itself, so the dialog does not
    /// write the settings it is given.
    /// </summary>
    public partial class SettingsDialog2 : Form
    {
        public SettingsDialog2(List<PutterModel> putterModels, PutterModel selectedPutterModel, Persistence.SettingsFileType settings)
        {
            InitializeComponent();
            listBoxPutterModels.DisplayMember = "DisplayName";
            listBoxPutterModels.Items.AddRange(putterModels.ToArray());
            listBoxPutterModels.SelectedItem = selectedPutterModel;
        }

        public PutterModel SelectedPutterModel
        {
            get { return (PutterModel)listBoxPutterModels.SelectedItem; }
        }

        private void listBoxPutterModels_SelectedIndexChanged(object sender, EventArgs e)
        {
            buttonOK.Enabled = listBoxPutterModels.SelectedItem != null;
        }
    }
}
