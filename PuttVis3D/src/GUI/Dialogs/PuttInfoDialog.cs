using System.Windows.Forms;

namespace PuttVis3D.GUI.Dialogs
{
    /// <summary>
    /// Tool window with the information of the primary stroke file. MainWindow keeps one instance
    /// and shows and hides it, so closing it only hides it.
    /// </summary>
    public partial class PuttInfoDialog : Form
    {
        public PuttInfoDialog()
        {
            InitializeComponent();
        }

        public void SetPuttInfo(PuttLabXmlFile file)
        {
            valueName.Text = file.DisplayName;
            valuePlayer.Text = file.Player;
            valueDate.Text = file.Date;
            valueProject.Text = file.Project;
            valueSession.Text = file.Session;
            valueRecord.Text = file.Record;
            valuePutts.Text = file.Putts;
            valueHand.Text = file.LeftHanded ? "Left" : "Right";
            valueStrokes.Text = file.ListOfStrokes == null ? "0" : file.ListOfStrokes.Length.ToString();
            valueVersion.Text = file.Version;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }
    }
}
