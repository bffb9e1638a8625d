using System;
using System.Drawing;
using System.Windows.Forms;
using DRASALIA;
using ValbeZa.API;

namespace ValbeZa.ChartManager
{
    /// <summary>
    /// Lets an indicator that draws for itself (its own OnPaint, such as the order-stream footprint) paint in its chart
    /// panel, with the panel's bounds and price range.
    /// </summary>
    internal sealed class IndicatorPaintObject : IChartPanelObject
    {
        private readonly IndicatorBase _indicator;

        public IndicatorPaintObject(IndicatorBase indicator)
        {
            _indicator = indicator;
        }

        /// <summary>
        /// True when the indicator's type overrides OnPaint(Graphics, Rectangle, double, double).
        /// </summary>
        public static bool PaintsItself(IndicatorBase indicator)
        {
            var method = indicator.GetType().GetMethod("OnPaint", new[] { typeof(Graphics), typeof(Rectangle), typeof(double), typeof(double) });
            return method != null && method.DeclaringType != typeof(ApiDataCombineBase);
        }

        public Type ObjectType => typeof(IndicatorPaintObject);

        public void Paint(ChartPanel pnl, PaintEventArgs e) => _indicator.OnPaint(e.Graphics, e.ClipRectangle, pnl.Min, pnl.Max);

        public bool MouseTest(ChartPanel spnl, ChartPanel dpnl, int x, int y, MouseOperation mop) => false;

        public void OnSelect(bool selected, ChartPanel pnl)
        {
        }

        public ProjectionRectangle GetBounds(ChartPanel pnl, bool forScale = false) => null;

        public void Sync(IChartPanelObject sourceObject)
        {
        }
    }
}
