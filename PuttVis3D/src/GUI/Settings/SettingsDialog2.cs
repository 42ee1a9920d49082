using System;
using System.Collections.Generic;
using System.Windows.Forms;
using PuttVis3D.Data;

namespace PuttVis3D.GUI.Settings
{
    /// <summary>
    /// Lets the user choose the putter model, listed by display name, and the speed below which
    /// the variable values show n/a. MainWindow reads SelectedPutterModel after OK and stores it
    /// itself; OK writes the speed into the settings it is given.
    /// </summary>
    public partial class SettingsDialog2 : Form
    {
        private readonly Persistence.SettingsFileType settings_;

        public SettingsDialog2(List<PutterModel> putterModels, PutterModel selectedPutterModel, Persistence.SettingsFileType settings)
        {
            settings_ = settings;
            InitializeComponent();
            listBoxPutterModels.DisplayMember = "DisplayName";
            listBoxPutterModels.Items.AddRange(putterModels.ToArray());
            listBoxPutterModels.SelectedItem = selectedPutterModel;
            numericHideData.Value = ((decimal)settings.HideDataWhenSpeedBelow).Clamp(numericHideData.Minimum, numericHideData.Maximum);
        }

        public PutterModel SelectedPutterModel
        {
            get { return (PutterModel)listBoxPutterModels.SelectedItem; }
        }

        private void listBoxPutterModels_SelectedIndexChanged(object sender, EventArgs e)
        {
            buttonOK.Enabled = listBoxPutterModels.SelectedItem != null;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            settings_.HideDataWhenSpeedBelow = (float)numericHideData.Value;
        }
    }
}
