/*
 * Wraps a caller-supplied paint delegate as a chart panel object. Paint forwards the panel and the
 * paint arguments to the delegate. The object takes no mouse hits, reports no type or scale
 * bounds, and copies nothing on Sync.
 */
using System;
using System.Windows.Forms;

namespace DRASALIA
{
    public class ChartCustomPaintObject : IChartPanelObject
    {

        private readonly CustomPaintDelegate _paintDelegate;

        public ChartCustomPaintObject(CustomPaintDelegate customPaint)
        {
            _paintDelegate = customPaint;
        }
        #region Overrides

        public Type ObjectType
        {
            get { return null; }
        }

        public void Paint(ChartPanel pnl, PaintEventArgs e)
        {
            // With a null delegate, painting does nothing.
            _paintDelegate?.Invoke(pnl, e);
        }

        public bool MouseTest(ChartPanel spnl, ChartPanel dpnl, int x, int y, MouseOperation mop)
        {
            return false;
        }

        public void OnSelect(bool selected, ChartPanel pnl)
        {
        }

        public ProjectionRectangle GetBounds(ChartPanel pnl, bool forScale = false)
        {
            return null;
        }

        public void Sync(IChartPanelObject sourceObject)
        {
        }

        #endregion




    }

}
