using System.Windows;

namespace PuttVis3D
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        public App()
        {
            // Loads the markup that goes with this application.
            InitializeComponent();
        }
    }
}
