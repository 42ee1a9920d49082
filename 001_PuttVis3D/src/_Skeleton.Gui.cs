// TEMPORARY placeholder declarations owned by the GUI helper; delete each as the real file is written.
namespace PuttVis3D
{
    public partial class TimeBar : System.Windows.Forms.Control { }
    public partial class ReplaySpeedSlider : System.Windows.Forms.Control { }
}
namespace PuttVis3D.GUI.Dialogs
{
    public partial class LoadingScreenForm : System.Windows.Forms.Form { }
    public partial class PuttInfoDialog : System.Windows.Forms.Form { }
}
namespace PuttVis3D.GUI.Settings
{
    public partial class SettingsDialog2 : System.Windows.Forms.Form { }
}
