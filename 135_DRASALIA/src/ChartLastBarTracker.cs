/*
 * A dock object meant to follow the chart's last bar; in the code here it paints nothing, reports
 * no scale bounds and copies nothing on Sync.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Timers;
using ValbeZa.Controls;
using ValbeZa.Plugins;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using ValbeZa.API;
using ValbeZa.Helper;

namespace DRASALIA
{
    public sealed class ChartLastBarTracker : ChartDockObject
    {
        /// <summary>
        /// Starts as an empty rectangle.
        /// </summary>
        private Rectangle _lastRectangle = Rectangle.Empty;


        #region Construction
        public ChartLastBarTracker()
        {
        }
        #endregion Construction

        #region Overrides
        public override void Paint(ChartPanel pnl, PaintEventArgs e)
        {

        }

        public override bool MouseTest(ChartPanel spnl, ChartPanel dpnl, int x, int y, MouseOperation mop)
        {
            return true;
        }

        public override ProjectionRectangle GetBounds(ChartPanel pnl, bool forScale = false)
        {
            // Returning null means the tracker adds nothing to the panel's scale.
            return null;
        }

        public override void Sync(IChartPanelObject sourceObject)
        {
        }

        #endregion

    }

}
