using System;
using System.Drawing;
using System.Windows.Forms;

namespace PuttVis3D
{
    /// <summary>
    /// Replay speed in percent of the recorded speed: a slider with the value written below it.
    /// CurrentPercentageChanged is raised on every change, by the user or by code.
    /// </summary>
    public class ReplaySpeedSlider : UserControl
    {
        private const int MinimumPercentage = 5;
        private const int MaximumPercentage = 100;

        private readonly TrackBar trackBar_;
        private readonly Label label_;

        public ReplaySpeedSlider()
        {
            trackBar_ = new TrackBar
            {
                AutoSize = false, Dock = DockStyle.Top, Height = 22, TickStyle = TickStyle.None,
                Minimum = MinimumPercentage, Maximum = MaximumPercentage, SmallChange = 5, LargeChange = 25
            };
            label_ = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter };
            Controls.Add(label_);
            Controls.Add(trackBar_);
            trackBar_.ValueChanged += (sender, e) => { UpdateLabel(); OnCurrentPercentageChanged(); };
            UpdateLabel();
        }

        /// <summary>
        /// Values outside 5..100 are clamped.
        /// </summary>
        public int CurrentPercentage
        {
            get { return trackBar_.Value; }
            set { trackBar_.Value = System.Math.Max(MinimumPercentage, System.Math.Min(MaximumPercentage, value)); }
        }
        public event EventHandler CurrentPercentageChanged;
        protected void OnCurrentPercentageChanged()
        {
            if (CurrentPercentageChanged != null)
                CurrentPercentageChanged(this, EventArgs.Empty);
        }

        private void UpdateLabel()
        {
            label_.Text = String.Format("Speed: {0} %", trackBar_.Value);
        }
    }
}
