/*
 * Draws a small dockable timer box on a chart panel, showing either just Text or a sectioned
 * progress bar filled to Value percent with Text beside it. Paint measures the text and sizes the
 * box for the chosen style. It then places Bounds by DockPosition inside the panel's plot area and
 * calls DrawDefault to paint into those Bounds. MouseTest checks against the same Bounds, so it
 * follows the last paint. Sync copies value, style, enabled state, sections and text from another
 * timer after the base copy, and Dispose releases the StringFormat shared by measuring and
 * drawing.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using ValbeZa.Controls;
using ValbeZa.Plugins;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using ValbeZa.API;
using ValbeZa.Helper;
using DRASALIA.Tags;

namespace DRASALIA
{
    public sealed class ChartBarTimer : ChartDockObject, IDisposable
    {
        /// <summary>
        /// TimerBar draws the sectioned bar and the text in a wider box; Text draws the text alone
        /// in a smaller box.
        /// </summary>
        public enum TimerStyle { TimerBar, Text }

        /// <summary>
        /// Starts at 30, so a new timer's bar is 30% of 60 = 18 px full.
        /// </summary>
        private double _value=30.0;
        private TimerStyle _style = TimerStyle.TimerBar;
        /// <summary>
        /// Starts false, so a new timer paints nothing and takes no mouse hits until Enabled is
        /// set.
        /// </summary>
        private bool _enabled = false;
        /// <summary>
        /// Number of equal sections the bar is split into; DrawDefault draws any value below 1 as a
        /// single section.
        /// </summary>
        public int Sections = 5;
        /// <summary>
        /// Null is treated as an empty string both when measuring and when drawing.
        /// </summary>
        public string Text;
        /// <summary>
        /// The same format is used by MeasureString and DrawString, so the measured size matches
        /// the drawn text.
        /// </summary>
        private readonly StringFormat _stringFormat = new StringFormat();

        #region Properties

        /// <summary>
        /// How much of the current bar has passed, in percent (0 to 100); the timer bar is filled so far.
        /// </summary>
        public double Value
        {
            get
            {
                return _value;
            }
            set
            {
                // Clamps into 0..100: for example, 150 becomes 100 and -5 becomes 0, so the filled
                // width never runs past the bar.
                _value = Math.Max(0, Math.Min(100, value));
            }
        }


        public TimerStyle Style
        {
            get
            {
                return _style;
            }
            set
            {
                _style = value;
            }
        }

        /// <summary>
        /// A timer that is not enabled is neither painted nor hit by the mouse.
        /// </summary>
        public bool Enabled
        {
            get
            {
                return _enabled;
            }
            set
            {
                _enabled = value;
            }
        }

        #endregion


        #region Construction
        public ChartBarTimer()
        {


        }
        #endregion Construction

        #region Overrides
        /// <summary>
        /// Paints the timer at its dock place in the panel's plot area: the time left of the bar as text, or the bar
        /// of sections filled by the part of the bar that has passed, with the time left beside it.
        /// </summary>
        public override void Paint(ChartPanel pnl, PaintEventArgs e)
        {
            // Returns before Bounds is updated, so the old Bounds remain, but MouseTest also
            // checks _enabled and so takes no hits.
            if (!_enabled)
                return;
            var textSize = Size.Ceiling(e.Graphics.MeasureString(Text ?? string.Empty, Fonts.ChartFont, PointF.Empty, _stringFormat));
            // Text style adds 4 px of width and 2 px of height around the text. Bar style reserves
            // the 60 px bar and 6 px of gaps before the text, and its height is the taller of the
            // bar (10) and the text, plus 2. For example, text of 40x14 gives a 106x16 box.
            var size = _style == TimerStyle.Text ? new Size(textSize.Width + 4, textSize.Height + 2)
                : new Size(BarWidth + 6 + textSize.Width, Math.Max(BarHeight, textSize.Height) + 2);
            // Plot area edges: horizontally from the master's left margin across the panel's
            // width, vertically from the panel's absolute top down its absolute height.
            int left = pnl.master.LeftMargin, top = pnl.AbsoluteTop, right = left + pnl.Width, bottom = top + pnl.AbsoluteHeight;
            switch (DockPosition)
            {
                case DockPosition.TopLeft: Bounds = new Rectangle(left, top, size.Width, size.Height); break;
                // (left + right - width) / 2 centres the box; for example, left 50, right 450 and
                // width 100 give x = 200.
                case DockPosition.TopCenter: Bounds = new Rectangle((left + right - size.Width) / 2, top, size.Width, size.Height); break;
                case DockPosition.TopRight: Bounds = new Rectangle(right - size.Width, top, size.Width, size.Height); break;
                case DockPosition.BottomLeft: Bounds = new Rectangle(left, bottom - size.Height, size.Width, size.Height); break;
                case DockPosition.BottomCenter: Bounds = new Rectangle((left + right - size.Width) / 2, bottom - size.Height, size.Width, size.Height); break;
                case DockPosition.Center: Bounds = new Rectangle((left + right - size.Width) / 2, (top + bottom - size.Height) / 2, size.Width, size.Height); break;
                // Custom offsets are measured from the plot area's top-left corner.
                case DockPosition.Custom: Bounds = new Rectangle(left + DistanceX, top + DistanceY, size.Width, size.Height); break;
                // Any other dock position, bottom-right among them, puts the box in the
                // bottom-right corner.
                default: Bounds = new Rectangle(right - size.Width, bottom - size.Height, size.Width, size.Height); break;
            }
            DrawDefault(pnl, e.Graphics);
        }

        public override bool MouseTest(ChartPanel spnl, ChartPanel dpnl, int x, int y, MouseOperation mop)
        {
            // Uses the Bounds set by the last Paint.
            return _enabled && Bounds.Contains(x, y);
        }

        /// <summary>
        /// The timer stands at a dock place, not at a price and time: it has no bounds to scale the panel by (its
        /// pixel bounds are Bounds).
        /// </summary>
        public override ProjectionRectangle GetBounds(ChartPanel pnl, bool forScale = false)
        {
            return null;
        }

        public override void Sync(IChartPanelObject sourceObject)
        {
            // The base copies the shared dock state first; a source of any other type stops after
            // that.
            base.Sync(sourceObject);
            var o = sourceObject as ChartBarTimer;
            if (o == null)
                return;
            _value = o._value;
            _style = o._style;
            _enabled = o._enabled;
            Sections = o.Sections;
            Text = o.Text;
        }

        #endregion


        #region Helper Functions
        /// <summary>
        /// Fixed pixel size of the bar; Paint reserves this space when it sizes the box.
        /// </summary>
        private const int BarWidth = 60, BarHeight = 10;

        private void DrawDefault(ChartPanel panel, Graphics graphics)
        {
            // Semi-transparent white (alpha 200) backing keeps the bar and text readable over
            // chart content.
            using (var back = new SolidBrush(Color.FromArgb(200, Color.White)))
                graphics.FillRectangle(back, Bounds);
            // 2 px left padding inside the box.
            int x = Bounds.Left + 2;
            if (_style == TimerStyle.TimerBar)
            {
                // The sections that have passed are filled, the one under way in part.
                var bar = new Rectangle(x, Bounds.Top + (Bounds.Height - BarHeight) / 2, BarWidth, BarHeight);
                // Keeps zero or negative Sections from dividing by zero in the divider loop.
                int sections = Math.Max(1, Sections);
                // For example, a Value of 30 gives 0.3 * 60 = 18 px filled.
                float filled = (float)(_value / 100.0 * bar.Width);
                using (var fill = new SolidBrush(Color.SteelBlue))
                    graphics.FillRectangle(fill, bar.Left, bar.Top, filled, bar.Height);
                using (var pen = new Pen(Color.DimGray))
                {
                    graphics.DrawRectangle(pen, bar);
                    for (int i = 1; i < sections; i++)
                    {
                        // Integer divider positions: with 5 sections the dividers fall 12, 24, 36
                        // and 48 px from the bar's left edge.
                        int sx = bar.Left + bar.Width * i / sections;
                        graphics.DrawLine(pen, sx, bar.Top, sx, bar.Bottom);
                    }
                }
                // Text starts 4 px after the bar; together with the 2 px left padding this uses
                // the 6 px Paint reserved.
                x = bar.Right + 4;
            }
            // The text top sits 1 px into the box, inside the 2 px of height padding.
            graphics.DrawString(Text ?? string.Empty, Fonts.ChartFont, Brushes.Black, x, Bounds.Top + 1, _stringFormat);
        }
        #endregion

        #region Proper Disposal of Class

        public void Dispose()
        {
            // Measuring or drawing after this would use a disposed StringFormat.
            _stringFormat.Dispose();
        }

        #endregion

        #region Bar Draw Functions

        private SolidBrush GetBrushByBar(ChartPanel panel)
        {

            return null;
        }

        private bool DrawHighLowLine()
        {

            return true;
        }

        private void DefaultDrawBox(ChartPanel panel, Graphics graphics)
        {

        }

        private void DrawBoxAndLines(int left, int right, TagCandleAppearance cap, Graphics graph, out int bodyTop, out int bodyBottom)
        {
            bodyTop = 0;
            bodyBottom = 0;
        }
        #endregion
    }

}
