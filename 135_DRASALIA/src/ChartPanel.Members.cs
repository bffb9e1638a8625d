using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DRASALIA
{
    public partial class ChartPanel
    {
        /// <summary>
        /// Set while a chart is drawn to an image or its cached bitmap: panels whose prices are
        /// all NaN then take no room.
        /// </summary>
        public static bool ShouldExcludeNanPricePanel;

        /// <summary>
        /// Scale the price range to the visible objects at each paint.
        /// </summary>
        public bool mAutoScale = true;
        public bool AutoValid;
        public bool NeedsInitialization = true;
        public int TopLeftOffset;
        public Rectangle mRectClient;
        public Rectangle mRectClipTmp;
        public ChartPanelBase mPanelBase;
        public object Owner;
        public bool IsScored;
        public int UpperMargin = 5;
        public int LowerMargin = 5;

        /// <summary>
        /// The render target the panel painted to last; cleared when the rendering mode changes.
        /// </summary>
        public object Target;

        public event EventHandler PanelRangeChanged;

        public int MinBar { get; private set; }
        public int MaxBar { get; private set; }

        public int Width => master.ViewWidth - master.LeftMargin - master.RightMargin;
        public int Height => AbsoluteHeight;
        public int Index => master.Panels.IndexOf(this);
        public Control.ControlCollection Controls => master.Controls;
        public MarketChart MarketChart => master;

        public void Refresh()
        {
            master.Invalidate();
        }

        public void PerformInitialization()
        {
            mPanelBase = new ChartPanelBase(this);
            NeedsInitialization = false;
        }

        /// <summary>
        /// Fits Min and Max to the bounds of the objects in the visible columns, with the upper
        /// and lower margins in percent of the range.
        /// </summary>
        public void ScaleToObjects()
        {
            double low = double.MaxValue, high = double.MinValue;
            foreach (IChartPanelObject o in Objects.ToArray())
            {
                ProjectionRectangle r = o.GetBounds(this, true);
                if (r == null || IsSomeInf(r.Top) || IsSomeInf(r.Bottom) || (r.Top == 0 && r.Bottom == 0))
                    continue;
                low = Math.Min(low, Math.Min(r.Top, r.Bottom));
                high = Math.Max(high, Math.Max(r.Top, r.Bottom));
            }
            if (low > high)
                return;
            if (low == high)
            {
                low -= 1;
                high += 1;
            }
            double range = high - low;
            double oldMin = Min, oldMax = Max;
            Min = low - range * LowerMargin / 100.0;
            Max = high + range * UpperMargin / 100.0;
            if ((oldMin != Min || oldMax != Max) && PanelRangeChanged != null)
                PanelRangeChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Paints the panel on the chart's graphics: background and grid, the objects in their
        /// order, and the price axis.
        /// </summary>
        public void DoPaint(Graphics g)
        {
            ProjectionX px = master.Projection;
            MinBar = Math.Max(0, (int)Math.Floor(px.StartViewCol));
            MaxBar = (int)Math.Ceiling(px.StartViewCol + px.ShowCols);
            if (mAutoScale && PriceObjects.Count == 0)
                ScaleToObjects();
            Projection.SetRange(Min, Max, AbsoluteHeight);

            Rectangle clip = new Rectangle(master.LeftMargin, AbsoluteTop, Width, AbsoluteHeight);
            var state = g.Save();
            g.SetClip(clip);
            var e = new PaintEventArgs(g, clip);
            Paint(e);
            foreach (IChartPanelObject o in Objects.ToArray())
                o.Paint(this, e);
            g.Restore(state);
            PaintPrices(new PaintEventArgs(g, new Rectangle(0, AbsoluteTop, master.ViewWidth, AbsoluteHeight)));
        }
    }

    /// <summary>
    /// Draws a panel's frame under its content.
    /// </summary>
    public class ChartPanelBase
    {
        readonly ChartPanel panel;

        public ChartPanelBase(ChartPanel panel)
        {
            this.panel = panel;
        }

        public void Draw(Color foreColor, Graphics g)
        {
            using (var pen = new Pen(foreColor))
                g.DrawRectangle(pen, panel.master.LeftMargin, panel.AbsoluteTop, panel.Width, panel.AbsoluteHeight - 1);
        }
    }
}
