/*
 * Draws a time axis and turns left-button drags into changes of the current time or of one end of
 * the selected range. Times map linearly onto Track across VisibleTimeRange, clamped to its ends,
 * and XToTime inverts that mapping for mouse input. OnMouseDown picks a DragMode once per press,
 * OnMouseMove keeps applying it through DragTo, and OnMouseUp clears it, so a drag begun on a
 * handle stays on that handle even if the pointer crosses the other one. Each setter acts only on
 * a real change, so equal values cause no repaint and no event.
 */
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace PuttVis3D
{
    /// <summary>
    /// Time axis of the play controls. Draws the visible range with a scale whose labels are
    /// shifted by TimeOffset (so impact reads 0), the selected range with a handle below each end,
    /// a bookmark per marker time and the current time. Dragging on the bar moves CurrentTime and
    /// raises Scroll; dragging a handle changes SelectedRange. The three ranges/times raise their
    /// XxxChanged events so they can be bound two-way.
    /// </summary>
    public class TimeBar : Control
    {
        /// <summary>
        /// None means no press is in progress, so mouse moves without a press do nothing.
        /// </summary>
        private enum DragMode { None, Time, SelectionStart, SelectionEnd }

        /// <summary>
        /// Horizontal inset of the track on both sides, leaving room for handles and the
        /// current-time marker at the ends.
        /// </summary>
        private const int SideMargin = 8;
        private const int TrackHeight = 10;
        /// <summary>
        /// Half-width of a selection handle triangle in pixels, and also the hit distance used in
        /// OnMouseDown.
        /// </summary>
        private const int HandleSize = 7;
        /// <summary>
        /// Tick spacings in seconds, ascending; DrawScale takes the first one wide enough for a
        /// label and falls back to the last when none is.
        /// </summary>
        private static readonly float[] ScaleSteps = { 0.01f, 0.02f, 0.05f, 0.1f, 0.2f, 0.5f, 1f, 2f, 5f, 10f, 30f, 60f };

        private DragMode _drag = DragMode.None;

        public TimeBar()
        {
            // Double-buffered user painting keeps drags from flickering, and ResizeRedraw repaints
            // on resize because every x position depends on Width.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
                     ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            Bookmarks = new ObservableCollection<float>();
            // Adding or removing a bookmark only repaints; no changed event is raised for the
            // collection.
            Bookmarks.CollectionChanged += (sender, e) => Invalidate();
        }

        /// <summary>
        /// Times (not offset) at which a bookmark is drawn.
        /// </summary>
        public ObservableCollection<float> Bookmarks { get; private set; }

        private TimeRange _visibleTimeRange;
        public TimeRange VisibleTimeRange
        {
            get { return _visibleTimeRange; }
            // Compared with Equals, so assigning an equal range back from a bound source neither
            // repaints nor raises the event again.
            set { if (!value.Equals(_visibleTimeRange)) { _visibleTimeRange = value; Invalidate(); OnVisibleTimeRangeChanged(); } }
        }
        public event EventHandler VisibleTimeRangeChanged;
        protected void OnVisibleTimeRangeChanged()
        {
            if (VisibleTimeRangeChanged != null)
                VisibleTimeRangeChanged(this, EventArgs.Empty);
        }

        private TimeRange _selectedRange;
        public TimeRange SelectedRange
        {
            get { return _selectedRange; }
            set { if (!value.Equals(_selectedRange)) { _selectedRange = value; Invalidate(); OnSelectedRangeChanged(); } }
        }
        public event EventHandler SelectedRangeChanged;
        protected void OnSelectedRangeChanged()
        {
            if (SelectedRangeChanged != null)
                SelectedRangeChanged(this, EventArgs.Empty);
        }

        private float _currentTime;
        public float CurrentTime
        {
            get { return _currentTime; }
            // Exact float comparison: any different value, even one differing by rounding alone,
            // repaints and raises CurrentTimeChanged.
            set { if (value != _currentTime) { _currentTime = value; Invalidate(); OnCurrentTimeChanged(); } }
        }
        public event EventHandler CurrentTimeChanged;
        protected void OnCurrentTimeChanged()
        {
            if (CurrentTimeChanged != null)
                CurrentTimeChanged(this, EventArgs.Empty);
        }

        private float _timeOffset;
        /// <summary>
        /// Added to every time for the scale labels only; -impact time makes impact read 0.
        /// </summary>
        public float TimeOffset
        {
            get { return _timeOffset; }
            // Only repaints and raises no event, since the offset changes the labels and not the
            // times.
            set { if (value != _timeOffset) { _timeOffset = value; Invalidate(); } }
        }

        /// <summary>
        /// Raised while the user drags the current time.
        /// </summary>
        public event EventHandler Scroll;
        protected void OnScroll()
        {
            if (Scroll != null)
                Scroll(this, EventArgs.Empty);
        }

        private Rectangle Track
        {
            // Placed one font height plus 4 pixels down to leave the label row above it; the width
            // is kept at least 1 so XToTime never divides by zero on a narrow control.
            get { return new Rectangle(SideMargin, Font.Height + 4, System.Math.Max(1, Width - 2 * SideMargin), TrackHeight); }
        }

        /// <summary>
        /// Zero or negative for an empty or inverted range; TimeToX, XToTime and DrawScale each
        /// guard against that.
        /// </summary>
        private float Duration { get { return _visibleTimeRange.LastTime - _visibleTimeRange.FirstTime; } }

        private float TimeToX(float time)
        {
            var track = Track;
            if (Duration <= 0)
                return track.Left;
            // Example: range 2 to 6 and time 3 give fraction 0.25, a quarter of the track from its
            // left; times outside the range are clamped, so they pin to the track edges instead of
            // vanishing.
            var fraction = (time - _visibleTimeRange.FirstTime) / Duration;
            return track.Left + System.Math.Max(0f, System.Math.Min(1f, fraction)) * track.Width;
        }

        private float XToTime(int x)
        {
            var track = Track;
            // Clamped so a drag past either end yields the first or last visible time; with a
            // non-positive Duration every x maps to FirstTime.
            var fraction = System.Math.Max(0f, System.Math.Min(1f, (x - track.Left) / (float)track.Width));
            return _visibleTimeRange.FirstTime + fraction * System.Math.Max(0f, Duration);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            var track = Track;
            var textColor = Enabled ? ForeColor : SystemColors.GrayText;

            g.FillRectangle(SystemBrushes.ControlDark, track);
            // Selection ends go through the same clamping, so a selection reaching outside the
            // visible range is drawn only up to the track edge.
            float selStart = TimeToX(_selectedRange.FirstTime), selEnd = TimeToX(_selectedRange.LastTime);
            using (var selection = new SolidBrush(Enabled ? SystemColors.Highlight : SystemColors.ControlDarkDark))
            {
                g.FillRectangle(selection, selStart, track.Top, selEnd - selStart, track.Height);
                // Each handle is a triangle with its tip just under the track at a selection end
                // and a base 2*HandleSize wide, 1.5*HandleSize lower; OnMouseDown hit-tests
                // presses below Track.Bottom against these x positions.
                foreach (var x in new[] { selStart, selEnd })
                    g.FillPolygon(selection, new[] { new PointF(x, track.Bottom + 1), new PointF(x - HandleSize, track.Bottom + 1 + HandleSize * 1.5f),
                                                     new PointF(x + HandleSize, track.Bottom + 1 + HandleSize * 1.5f) });
            }
            g.DrawRectangle(SystemPens.ControlDarkDark, track);

            // Drawn after the track so tick marks are not covered, and before bookmarks and the
            // current-time marker so those stay on top.
            DrawScale(g, track, textColor);

            using (var bookmarkPen = new Pen(Enabled ? Color.DarkOrange : SystemColors.GrayText, 2f))
                foreach (var time in Bookmarks)
                {
                    var x = TimeToX(time);
                    g.DrawLine(bookmarkPen, x, track.Top, x, track.Bottom);
                }

            // Painted last so the current-time line and its pointer above the track overlay the
            // selection and bookmarks.
            var current = TimeToX(_currentTime);
            using (var currentBrush = new SolidBrush(Enabled ? Color.Red : SystemColors.GrayText))
            using (var currentPen = new Pen(currentBrush, 2f))
            {
                g.DrawLine(currentPen, current, track.Top - 3, current, track.Bottom + 3);
                g.FillPolygon(currentBrush, new[] { new PointF(current - 4, track.Top - 5), new PointF(current + 4, track.Top - 5), new PointF(current, track.Top) });
            }
        }

        /// <summary>
        /// Ticks and labels at round multiples of the offset time, the smallest step whose labels
        /// do not overlap.
        /// </summary>
        private void DrawScale(Graphics g, Rectangle track, Color textColor)
        {
            if (Duration <= 0)
                return;
            // Example: a 400-pixel track over 4 seconds gives 100 pixels per second; if a label
            // needs 50 pixels, steps 0.01 to 0.2 give at most 20 pixels and 0.5 is taken.
            var pixelsPerSecond = track.Width / Duration;
            var labelWidth = TextRenderer.MeasureText("-00.00", Font).Width + 6;
            var step = ScaleSteps[ScaleSteps.Length - 1];
            foreach (var candidate in ScaleSteps)
                if (candidate * pixelsPerSecond >= labelWidth) { step = candidate; break; }
            // Decimal places follow the step: two below 0.1, one below 1, none otherwise.
            var format = step < 0.1f ? "0.00" : step < 1f ? "0.0" : "0";

            // Tick indices are counted on the offset time so labels land on round values, and the
            // 1e-4 slack keeps an end tick from being lost to float rounding. Example: range 1.23
            // to 2.0, offset -1.23, step 0.2 gives indices 0 to 3, labelled 0.0 to 0.6.
            var first = (int)System.Math.Ceiling((_visibleTimeRange.FirstTime + _timeOffset) / step - 1e-4);
            var last = (int)System.Math.Floor((_visibleTimeRange.LastTime + _timeOffset) / step + 1e-4);
            using (var textBrush = new SolidBrush(textColor))
            using (var tickPen = new Pen(textColor))
                for (var k = first; k <= last; ++k)
                {
                    // The tick is placed at the unshifted time while its label shows the shifted
                    // value.
                    var x = TimeToX(k * step - _timeOffset);
                    g.DrawLine(tickPen, x, track.Top - 3, x, track.Top);
                    var text = (k * step).ToString(format);
                    var width = g.MeasureString(text, Font).Width;
                    // Labels are centred on their tick but clamped inside the control, so those at
                    // the ends stay fully visible.
                    var left = System.Math.Max(0f, System.Math.Min(Width - width, x - width / 2));
                    g.DrawString(text, Font, textBrush, left, 0f);
                }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left)
                return;
            // Default for any left press, including on the track or the label row: move the
            // current time.
            _drag = DragMode.Time;
            if (e.Y > Track.Bottom)
            {
                // Below the track: the nearer selection handle, if the press is on one.
                float toStart = System.Math.Abs(e.X - TimeToX(_selectedRange.FirstTime));
                float toEnd = System.Math.Abs(e.X - TimeToX(_selectedRange.LastTime));
                // When both ends sit at the same x, a press left of them grabs the start and one
                // at or right of them grabs the end, so a collapsed selection can be reopened in
                // either direction.
                if (System.Math.Min(toStart, toEnd) <= HandleSize)
                    _drag = toStart < toEnd || (toStart == toEnd && e.X < TimeToX(_selectedRange.FirstTime))
                        ? DragMode.SelectionStart : DragMode.SelectionEnd;
            }
            // Applies the press position at once, so a click without any move already jumps there.
            DragTo(e.X);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (_drag != DragMode.None && e.Button == MouseButtons.Left)
                DragTo(e.X);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // Cleared on release of any button, which ends the drag.
            _drag = DragMode.None;
        }

        private void DragTo(int x)
        {
            var time = XToTime(x);
            switch (_drag)
            {
                case DragMode.Time:
                    // CurrentTimeChanged fires only if the value changed, while Scroll fires on
                    // every drag step.
                    CurrentTime = time;
                    OnScroll();
                    break;
                case DragMode.SelectionStart:
                    // The start is capped at the end, so dragging it past the end collapses the
                    // selection instead of inverting it; the end is held at or after the start the
                    // same way.
                    SelectedRange = new TimeRange(System.Math.Min(time, _selectedRange.LastTime), _selectedRange.LastTime);
                    break;
                case DragMode.SelectionEnd:
                    SelectedRange = new TimeRange(_selectedRange.FirstTime, System.Math.Max(time, _selectedRange.FirstTime));
                    break;
            }
        }
    }
}
