using System;
using System.Windows.Forms;
using DRASALIA.Tags;

namespace DRASALIA
{
    public partial class ChartEllipse : ChartDrawing
    {
        /// <summary>
        /// Property tag field; PropertiesTag still returns null and does not read it.
        /// </summary>
        private TagDrawingProperties _propertiesTag;

        private MouseAction _mouseAction;
        /// <summary>
        /// Integer coordinates held next to the DateTime/double anchors kept by the base class.
        /// </summary>
        private int _x1;
        private int _y1;
        private int _x2;
        private int _y2;

        public ChartEllipse()
        {

        }
        public ChartEllipse(bool isDrawingMode)
        {

        }
        public ChartEllipse(DateTime x1, double y1, DateTime x2, double y2)
        {

        }

        protected override void OnTagAdded(Tag tag)
        {
        }

        public override void Paint(ChartPanel pnl, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Reports a hit for every mouse position and operation.
        /// </summary>
        public override bool MouseTest(ChartPanel spnl, ChartPanel dpnl, int x, int y, MouseOperation mop)
        {
            return true;
        }

        void Set(ChartPanel pnl, int x, int y, MarketChart m)
        {

        }

        public override void OnSelect(bool selected, ChartPanel pnl)
        {
        }
        public override ProjectionRectangle GetBounds(ChartPanel pnl, bool forScale = false)
        {
            return null;
        }

        /// <summary>
        /// Always null, so callers must not dereference it.
        /// </summary>
        public override Tag PropertiesTag
        {
            get { return null; }
        }
    }
}
