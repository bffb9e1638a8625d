/*
 * Core contract for objects on a chart panel: painting, hit-testing mouse operations, selection,
 * bounds and copying state from another object.
 */
using System;
using System.Windows.Forms;


namespace DRASALIA
{
	public interface IChartPanelObject
	{
        Type ObjectType { get; }
        void Paint(ChartPanel pnl, PaintEventArgs e);
        bool MouseTest(ChartPanel spnl, ChartPanel dpnl, int x, int y, MouseOperation mop);
        void OnSelect(bool selected, ChartPanel pnl);
        ProjectionRectangle GetBounds(ChartPanel pnl, bool forScale = false);
        void Sync(IChartPanelObject sourceObject);
    }
}
