/*
 * Provides a horizontal two-thumb slider that selects a sub-range between a minimum and a maximum,
 * snapped to a step. The selection lives in start and end and changes only through the LowerValue
 * and UpperValue setters, which clamp the value, raise SelectionChanged and repaint. Mouse presses
 * pick a drag mode (one thumb or the whole band), and mouse moves turn pixel positions into values
 * through Scale. OnPaint draws the track, band, thumbs and a row of value labels whose spacing
 * UpdateLabelInterval picks from the pixel width of one step. SetMaxRange sets the step and
 * optional allowed ranges before SetRange fixes the bounds.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

using ValbeZa.EODScreener.InternalEod.PluginStates;

namespace ValbeZa.EODScreener.InternalEod.Controls
{
    public class AlroniaRangeSlider : UserControl
    {
        private enum DragMode
        {
            None,
            Min,
            Max,
            Range
        }

        private float minimum;
        private float maximum;
        private float labelWidth;
        private float labelInterval;
        private DragMode dragMode;
        /// <summary>
        /// Allowed sub-ranges from SetMaxRange; when non-empty, a drag is dropped unless both ends
        /// fall inside some listed range.
        /// </summary>
        private IList<FilterParamRangeState> ranges;
        private Func<float, string> valueFormatting;
        /// <summary>
        /// Pointer position at mouse-down; a Range drag measures its offset from mouseDownX.
        /// </summary>
        private float mouseDownX;
        private float mouseDownY;
        /// <summary>
        /// LowerValue at the start of a Range drag, so the band moves by the total pointer offset
        /// rather than adding up small moves.
        /// </summary>
        private float dragStartValue;
        private readonly float thumbSize;
        private readonly Pen trackPen;
        private Color activeAreaColor;
        private Color activeSpotColor;
        private Color trackColor;
        private double start;
        private double end;
        private EventHandler selectionChanged;
        private IContainer components;

        internal event Func<float, string> ValueFormatting
        {
            add { valueFormatting += value; }
            remove { valueFormatting -= value; }
        }

        private float LowerValue
        {
            get
            {
                return (float)start;
            }
            set
            {
                // Clamps into [minimum, maximum - Step], so at least one step always stays free
                // for the upper thumb. Example: min 0, max 10, step 1, value 12 stores 9.
                var resultValue = value;
                if (resultValue < minimum)
                    resultValue = minimum;

                if (resultValue > maximum - Step)
                    resultValue = maximum - Step;

                // Events and repaints happen only on a real change, so setting the same value
                // again does nothing.
                if (Math.Abs(resultValue - start) > float.Epsilon)
                {
                    start = resultValue;
                    selectionChanged?.Invoke(this, EventArgs.Empty);
                    Invalidate();
                }
            }
        }

        private float UpperValue
        {
            get
            {
                return (float)end;
            }
            set
            {
                var resultValue = value;
                // Clamps against the current lower value first, so LowerValue must be set before
                // UpperValue when both change (as SetRange does).
                if (resultValue < LowerValue + Step)
                    resultValue = LowerValue + Step;

                if (resultValue > maximum)
                    resultValue = maximum;

                if (Math.Abs(resultValue - end) > float.Epsilon)
                {
                    end = resultValue;
                    selectionChanged?.Invoke(this, EventArgs.Empty);
                    Invalidate();
                }
            }
        }

        private float TrackWidth
        {
            // Track length in pixels between the left and right padding; never negative when the
            // control is narrower than its padding.
            get { return Math.Max(0, Width - Padding.Horizontal); }
        }

        private float Step { get; set; }

        private float PixelsPerValue
        {
            get
            {
                var range = maximum - minimum;
                // Zero for an empty or inverted range, which makes UpdateLabelInterval skip the
                // labels.
                return range > 0 ? TrackWidth / range : 0;
            }
        }

        private Pen TrackPen => trackPen;

        public Color ActiveAreaColor
        {
            get { return activeAreaColor; }
            set { activeAreaColor = value; Invalidate(); }
        }

        public Color ActiveSpotColor
        {
            get { return activeSpotColor; }
            set { activeSpotColor = value; Invalidate(); }
        }

        public Color TrackColor
        {
            get { return trackColor; }
            set { trackColor = value; Invalidate(); }
        }

        public double Start
        {
            get
            {
                return start;
            }
        }

        public double End
        {
            get
            {
                return end;
            }
        }

        public int Length
        {
            get
            {
                // Example: min 0, max 10, step 1 gives (int)10 - 1 = 9; the result is floored at
                // 0.
                return Math.Max(0, (int)((maximum - minimum) / Step) - 1);
            }
        }

        public float Min
        {
            get { return minimum; }
            set
            {
                minimum = value;
                Invalidate();
            }
        }

        public float Max
        {
            get { return maximum; }
            set
            {
                maximum = value;
                Invalidate();
            }
        }

        public double SelectionStart
        {
            get { return Start; }
            set { LowerValue = (float)value; }
        }

        public double SelectionEnd
        {
            get { return End; }
            set { UpperValue = (float)value; }
        }

        public float SelectedMin
        {
            get { return LowerValue; }
            set { LowerValue = value; }
        }

        public float SelectedMax
        {
            get { return UpperValue; }
            set { UpperValue = value; }
        }

        public event EventHandler SelectionChanged
        {
            add { selectionChanged += value; }
            remove { selectionChanged -= value; }
        }

        public AlroniaRangeSlider()
        {
            InitializeComponent();

            // thumbSize must be set before UpdateMargins at the end, since the horizontal padding
            // is derived from it.
            thumbSize = 10f;
            trackPen = new Pen(SystemColors.ActiveBorder, 2f);
            Step = 1f;

            // Double-buffered user painting with a redraw on resize, so the track and labels are
            // redrawn to the new width.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
                     ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);

            ActiveAreaColor = SystemColors.Highlight;
            ActiveSpotColor = SystemColors.ActiveCaption;
            TrackColor = SystemColors.ActiveBorder;

            UpdateMargins();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            var g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            // The track sits halfway up the area above the bottom padding, which UpdateMargins
            // reserves for the label row.
            var trackY = (Height - Padding.Bottom) / 2f;

            // Draw track.
            TrackPen.Color = TrackColor;
            g.DrawLine(TrackPen, Padding.Left, trackY, Width - Padding.Right, trackY);

            // Draw selected area.
            var left = Convert.ToSingle(PositionFromValue(LowerValue));
            var right = Convert.ToSingle(PositionFromValue(UpperValue));
            using (var brush = new SolidBrush(ActiveAreaColor))
            {
                // The band is half a thumb tall, centred on the track, from the lower to the upper
                // thumb position.
                g.FillRectangle(brush, left, trackY - thumbSize / 4f, right - left, thumbSize / 2f);
            }

            // Draw thumbs.
            DrawThumb(g, new RectangleF(left - thumbSize / 2f, trackY - thumbSize / 2f, thumbSize, thumbSize));
            DrawThumb(g, new RectangleF(right - thumbSize / 2f, trackY - thumbSize / 2f, thumbSize, thumbSize));

            // Draw numbers.
            UpdateLabelInterval();
            if (labelInterval <= 0)
                return;

            using (var brush = new SolidBrush(ForeColor))
            {
                // Labels start at minimum and advance by labelInterval while they stay at or below
                // maximum; each is centred on its value and bottom-aligned.
                for (var index = 0; minimum + index * labelInterval <= maximum; index++)
                {
                    var value = minimum + index * labelInterval;
                    var text = FormatValue(value);
                    var size = g.MeasureString(text, Font);
                    var x = Convert.ToSingle(PositionFromValue(value)) - size.Width / 2.0f;

                    g.DrawString(text, Font, brush, x, Height - size.Height);
                }
            }
        }

        private void DrawThumb(Graphics g, RectangleF bounds)
        {
            // Thumbs take ActiveSpotColor while the control has focus, which is why OnGotFocus
            // repaints.
            using (var brush = new SolidBrush(Focused ? ActiveSpotColor : ActiveAreaColor))
            {
                g.FillEllipse(brush, bounds);
            }

            g.DrawEllipse(TrackPen, bounds);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            Invalidate();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            if (e.Button != MouseButtons.Left)
                return;

            var relativeX = Convert.ToSingle(PositionFromValue(LowerValue));
            var relativeX2 = Convert.ToSingle(PositionFromValue(UpperValue));
            var trackY = (Height - Padding.Bottom) / 2f;
            // Hit area for a whole-band drag: between the two thumb centres and one thumb size
            // above and below the track.
            var selectedRange = new RectangleF(
                relativeX, trackY - thumbSize, relativeX2 - relativeX, thumbSize * 2);

            var radius = thumbSize;
            // The lower thumb is tested first, so when the thumbs overlap a press grabs the lower
            // thumb.
            if (Math.Abs(e.X - relativeX) <= radius
                && Math.Abs(e.Y - trackY) <= radius)
            {
                mouseDownX = e.X;
                mouseDownY = e.Y;
                dragMode = DragMode.Min;
            }
            else if (Math.Abs(e.X - relativeX2) <= radius
                && Math.Abs(e.Y - trackY) <= radius)
            {
                mouseDownX = e.X;
                mouseDownY = e.Y;
                dragMode = DragMode.Max;
            }
            else if (selectedRange.Contains(e.X, e.Y))
            {
                mouseDownX = e.X;
                mouseDownY = e.Y;
                dragMode = DragMode.Range;
                dragStartValue = LowerValue;
            }
            else
            {
                // A press outside both thumbs and the band starts no drag.
                mouseDownX = 0;
                mouseDownY = 0;
                dragMode = DragMode.None;
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            // Releasing the left button outside the control still ends the drag on the next move.
            if (e.Button != MouseButtons.Left)
                dragMode = DragMode.None;

            if (dragMode == DragMode.None)
            {
                Cursor = Cursors.Default;
                return;
            }

            if (mouseDownX == e.X && mouseDownY == e.Y)
                return;

            // The resize cursor shows only after the pointer has moved past the system drag
            // threshold from the press point.
            Cursor = (Math.Abs(e.X - mouseDownX) > SystemInformation.DragSize.Width ||
                      Math.Abs(e.Y - mouseDownY) > SystemInformation.DragSize.Height) ? Cursors.SizeWE : Cursors.Default;

            // The pointer is clamped to the track ends, so dragging past the control maps to
            // minimum or maximum.
            float localX = e.X;
            if (localX < Padding.Left)
                localX = Padding.Left;
            if (localX > Width - Padding.Right)
                localX = Width - Padding.Right;

            var value = SnapToStep(ValueFromPosition(localX));
            var lower = LowerValue;
            var upper = UpperValue;

            switch (dragMode)
            {
                case DragMode.Min:
                    // The lower thumb cannot pass within one step of the upper; the Max case
                    // mirrors this.
                    lower = Math.Min(value, upper - Step);
                    break;

                case DragMode.Max:
                    upper = Math.Max(value, lower + Step);
                    break;

                case DragMode.Range:
                    var width = upper - lower;
                    // Example: step 1, band 3..6, press at value 4, pointer now at 6: lower = 3 +
                    // 6 - 4 = 5, upper = 8. The band is then pushed back inside the bounds with
                    // its width kept.
                    lower = dragStartValue + value - SnapToStep(ValueFromPosition(mouseDownX));
                    if (lower < minimum)
                        lower = minimum;
                    if (lower > maximum - width)
                        lower = maximum - width;
                    upper = lower + width;
                    break;
            }

            // The move is refused as a whole, leaving both thumbs where they were, if either end
            // lies outside every allowed range.
            if (ranges != null && ranges.Count > 0 &&
                (!ranges.Any(r => r.Start <= lower && lower <= r.End) ||
                 !ranges.Any(r => r.Start <= upper && upper <= r.End)))
                return;

            // Lower is assigned before upper because the UpperValue setter clamps against the new
            // lower value.
            LowerValue = lower;
            UpperValue = upper;
        }

        public void SetRange(float min, float max)
        {
            if (min > max)
                throw new ArgumentException();

            minimum = min;
            maximum = max;
            // Resets the selection to the full range; order matters for the same reason as in
            // OnMouseMove.
            LowerValue = minimum;
            UpperValue = maximum;

            Invalidate();
        }

        public void SetMaxRange(float min, float max, float step, IList<FilterParamRangeState> ranges)
        {
            if (min > max)
                throw new ArgumentException();

            // Step is stored before SetRange so the selection is clamped with the new step. An
            // empty ranges list turns off the range check.
            Step = step;
            this.ranges = ranges ?? throw new ArgumentNullException(nameof(ranges));

            SetRange(min, max);
        }

        public void ResetValue()
        {
            mouseDownY = -1;
            mouseDownX = 0;
            LowerValue = Min;
            UpperValue = Max;

            SetRange(Min, Max);
            Invalidate();
        }

        protected void UpdateMargins()
        {
            // Side padding of one whole thumb keeps the end thumbs inside the control; bottom
            // padding of one font line holds the labels.
            var horizontal = (int)Math.Ceiling(thumbSize);
            Padding = new Padding(horizontal, 0, horizontal, Font.Height);
            Invalidate();
        }

        private void UpdateLabelInterval()
        {
            labelInterval = 0;
            // labelInterval stays 0 (no labels) for tiny controls or a non-positive step.
            if (Width <= 10 || Height <= 10 || Step <= 0)
                return;

            var pixelsPerStep = PixelsPerValue * Step;
            if (pixelsPerStep <= 0)
                return;

            // Label width is the wider of the formatted minimum and maximum plus one thumb as a
            // gap.
            labelWidth = Math.Max(TextRenderer.MeasureText(FormatValue(minimum), Font).Width,
                             TextRenderer.MeasureText(FormatValue(maximum), Font).Width) + thumbSize;

            // Labels go every 1, 5 or 10 steps, whichever first gives each label room; past that the
            // interval is the fewest steps that give each label room.
            SetLabelInterval(1);
            if (labelWidth <= pixelsPerStep)
                return;

            SetLabelInterval(5);
            if (labelWidth <= pixelsPerStep * 5)
                return;

            SetLabelInterval(10);
            if (labelWidth <= pixelsPerStep * 10)
                return;

            // Example: 2 pixels per step and a 50-pixel label give a label every 25 steps.
            SetLabelInterval((int)Math.Ceiling(labelWidth / pixelsPerStep));
        }

        private void SetLabelInterval(int steps)
        {
            labelInterval = steps * Step;
        }

        private static double Scale(double value, double fromMin, double fromMax, double toMin, double toMax)
        {
            // Maps linearly from one range to another; a zero-width source range returns toMin so
            // nothing is divided by zero. Example: padding 10, width 210, values 0..100: value 50
            // maps to 10 + 50 * 200 / 100 = 110.
            if (Math.Abs(fromMax - fromMin) < double.Epsilon)
                return toMin;

            return toMin + (value - fromMin) * (toMax - toMin) / (fromMax - fromMin);
        }

        private float ValueFromPosition(double position)
        {
            return Convert.ToSingle(Scale(position, Padding.Left, Width - Padding.Right, minimum, maximum));
        }

        private double PositionFromValue(float value)
        {
            return Scale(value, minimum, maximum, Padding.Left, Width - Padding.Right);
        }

        private double ValueAt(int index)
        {
            return minimum + index * (double)Step;
        }

        private float SnapToStep(double value)
        {
            if (Step <= 0)
                return Convert.ToSingle(value);

            // Rounds to the nearest step counted from minimum; Convert.ToInt32 rounds halves to
            // even. Example: min 0, step 2, value 4.9: 2.45 rounds to 2, giving 4.
            return Convert.ToSingle(ValueAt(Convert.ToInt32((value - minimum) / Step)));
        }

        protected string FormatValue(float value)
        {
            var formatter = valueFormatting;
            // With several ValueFormatting handlers the multicast call returns only the last
            // handler's string; with none the current culture is used.
            return formatter != null ? formatter(value) : value.ToString(CultureInfo.CurrentCulture);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
                // The pen is created by this control, so it is disposed here.
                TrackPen?.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
