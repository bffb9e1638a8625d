using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DRASALIA.Tags;

namespace DRASALIA
{
    /// <summary>
    /// Tirone levels over the bars between two times: from the highest high H and the lowest low L, the top
    /// line at H - (H - L) / 3, the middle at (H + L) / 2 and the bottom at L + (H - L) / 3, from the first time
    /// to the second.
    /// </summary>
    public class ChartTironeLevels : ChartDrawing
    {
        public ChartTironeLevels()
        {
        }

        public ChartTironeLevels(bool isDrawingMode) : base(isDrawingMode)
        {
        }

        public ChartTironeLevels(DateTime x1, DateTime x2) : base(x1, 0, x2, 0)
        {
        }

        public override Tag PropertiesTag => GetTag<TagDrawingProperties>();

        /// <summary>
        /// The three levels' prices, none when no bar stands between the times.
        /// </summary>
        public IList<double> GetLevels(MarketChart m)
        {
            double high = double.MinValue, low = double.MaxValue;
            DataChart data = m?.MasterDataChart;
            DateTime from = X1 < X2 ? X1 : X2, to = X1 < X2 ? X2 : X1;
            for (int i = 0; data != null && i < data.Count; i++)
            {
                var bar = data.Get(i) as CandleBar;
                if (bar == null || bar.Date < from || bar.Date > to)
                    continue;
                high = Math.Max(high, bar.High);
                low = Math.Min(low, bar.Low);
            }
            return high < low ? new double[0] : new[] { high - (high - low) / 3, (high + low) / 2, low + (high - low) / 3 };
        }

        private IEnumerable<int> Rows(ChartPanel pnl)
        {
            foreach (double level in GetLevels(pnl.master))
                yield return Geometry.GetYByPrice(pnl, level);
        }

        public override void Paint(ChartPanel pnl, PaintEventArgs e)
        {
            if (!IsVisible)
                return;
            int x1 = Geometry.GetXByDate(pnl.master, X1), x2 = Geometry.GetXByDate(pnl.master, X2);
            foreach (int y in Rows(pnl))
                e.Graphics.DrawLine(Pen, x1, y, x2, y);
        }

        /// <summary>
        /// While drawn, the first press and the drag give the two times.
        /// </summary>
        public override bool MouseTest(ChartPanel spnl, ChartPanel dpnl, int x, int y, MouseOperation mop)
        {
            if (dpnl == null || !IsVisible)
                return false;
            if (IsDrawingMode)
                return DrawingTest(dpnl, x, y, mop);
            int x1 = Geometry.GetXByDate(dpnl.master, X1), x2 = Geometry.GetXByDate(dpnl.master, X2);
            foreach (int row in Rows(dpnl))
                if (IsMouseNearLine(x, y, x1, row, x2, row, false))
                    return MoveTest(dpnl, x, y, mop, true);
            return MoveTest(dpnl, x, y, mop, false);
        }

        public override void OnSelect(bool selected, ChartPanel pnl)
        {
            pnl?.Invalidate();
        }

        public override ProjectionRectangle GetBounds(ChartPanel pnl, bool forScale = false)
        {
            return null;
        }
    }
}
