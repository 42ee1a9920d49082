using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace PuttVis3D.GUI
{
    /// <summary>
    /// Shows an HTML file (the help pages) in a browser control. Mono's WebBrowser has no engine
    /// and shows nothing, so there the page's text is shown instead: a line per row, heading or
    /// paragraph, table cells split by tabs.
    /// </summary>
    public partial class HTMLViewer : Form
    {
        public HTMLViewer(string path)
        {
            InitializeComponent();
            if (Type.GetType("Mono.Runtime") == null)
            {
                webBrowser1.Navigate(new Uri(path));
                return;
            }
            var html = Regex.Replace(File.ReadAllText(path), @"<head.*?</head>|\s+", m => m.Value.StartsWith("<") ? "" : " ", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            html = Regex.Replace(html, @"\s*<(/td|/th)>\s*", "\t", RegexOptions.IgnoreCase);
            html = Regex.Replace(html, @"\s*<(/tr|/h\d|/p|/li|br\s*/?)>\s*", "\r\n", RegexOptions.IgnoreCase);
            var lines = WebUtility.HtmlDecode(Regex.Replace(html, @"<[^>]*>", "")).Split('\n').Select(line => line.Trim());
            var textView = new TextBox
            {
                Name = "textView", Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Dock = DockStyle.Fill,
                Text = string.Join("\r\n", lines).Trim()
            };
            Controls.Remove(webBrowser1);
            Controls.Add(textView);
            Shown += (sender, e) => textView.Select(0, 0);
        }
    }
}
