using System;
using System.Windows.Forms;

namespace PuttVis3D.GUI
{
    /// <summary>
    /// Shows an HTML file (the help pages) in a browser control.
    /// </summary>
    public partial class HTMLViewer : Form
    {
        public HTMLViewer(string path)
        {
            InitializeComponent();
            webBrowser1.Navigate(new Uri(path));
        }
    }
}
