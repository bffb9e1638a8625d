using System;
using System.Windows.Forms;

namespace DRASALIA
{
    /// <summary>
    /// Routes the chart's mouse events: the object under the mouse on the panel under it gets
    /// the operation first; a drag that no object takes scrolls the chart by whole columns.
    /// </summary>
    internal class ChartMouseAction
    {
        readonly MarketChart chart;
        int dragX = -1;

        public ChartMouseAction(MarketChart chart)
        {
            this.chart = chart;
        }

        ChartPanel PanelAt(int y)
        {
            foreach (ChartPanel p in chart.Panels)
                if (y >= p.AbsoluteTop && y < p.AbsoluteTop + p.AbsoluteHeight)
                    return p;
            return null;
        }

        /// <summary>
        /// Offers the operation to the panel's objects, topmost first; true when one takes it.
        /// </summary>
        public bool MouseAction(MouseOperation mop, MouseEventArgs e)
        {
            ChartPanel panel = chart.MouseCapturePanel ?? PanelAt(e.Y);
            if (panel == null)
                return false;
            if (chart.MouseCaptureObject != null && chart.MouseCaptureObject.MouseTest(panel, panel, e.X, e.Y, mop))
                return true;
            var objects = panel.Objects.ToArray();
            for (int i = objects.Length - 1; i >= 0; i--)
                if (objects[i].MouseTest(panel, panel, e.X, e.Y, mop))
                {
                    chart.MouseHoverObject = objects[i];
                    chart.MouseHoverPanel = panel;
                    if (mop == MouseOperation.LeftDown)
                        chart.SelectChartObject(objects[i], panel);
                    chart.Mark2Invalidate(true);
                    return true;
                }
            chart.MouseHoverObject = null;
            if (mop == MouseOperation.LeftDown)
                dragX = e.X;
            return false;
        }

        public void MouseMove(MouseEventArgs e)
        {
            if (MouseAction(MouseOperation.Move, e) || e.Button != MouseButtons.Left || dragX < 0)
                return;
            double cols = Math.Truncate((e.X - dragX) / Math.Max(1e-3, chart.colWidth));
            if (cols != 0 && chart.ChartProperties != null)
            {
                chart.XAxisShiftCol(cols);
                dragX += (int)(cols * chart.colWidth);
                chart.Mark2Invalidate(true);
            }
        }

        public void MouseButtonUp(MouseEventArgs e)
        {
            dragX = -1;
            MouseAction(e.Button == MouseButtons.Right ? MouseOperation.RightUp : MouseOperation.LeftUp, e);
        }
    }
}
