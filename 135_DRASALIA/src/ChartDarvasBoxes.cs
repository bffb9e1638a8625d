/*
 * A taggable chart panel object tied to a data chart; in the code here it draws nothing, its mouse
 * test fails, it reports no type or bounds, and selection and Sync change nothing.
 */
using System;
using System.Windows.Forms;

using System.Drawing.Drawing2D;
using System.Drawing.Design;

using ValbeZa.Controls;
using ValbeZa.Plugins;
using ValbeZa.Helper;
using DRASALIA.Tags;

namespace DRASALIA
{
    public class ChartDarvasBoxes : Taggable, IChartPanelObject
    {
        public DataChart DataChart;

        /// <summary>
        /// The chart argument is not stored, so DataChart stays null unless the public field is
        /// set.
        /// </summary>
        public ChartDarvasBoxes(DataChart dataChart)
        {
        }

        public Type ObjectType => null;

        public void Paint(ChartPanel pnl, PaintEventArgs e)
        {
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

    }
}
