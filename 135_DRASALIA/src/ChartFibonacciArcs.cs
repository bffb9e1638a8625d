using System;
using System.Drawing;
using System.Windows.Forms;
using DRASALIA.Properties;
using DRASALIA.Tags;

namespace DRASALIA
{
    public partial class ChartFibonacciArcs : ChartDrawing
    {
        private DrawingLine _line;
        private FibonacciTag _tag;
        private BaseCoords _baseCoords;

        private int _x1;
        private int _y1;
        private int _x2;
        private int _y2;
        public bool ShowText = true;

        public ChartFibonacciArcs()
        {
        }

        public ChartFibonacciArcs(bool isDrawingMode) : base(isDrawingMode)
        {
        }

        public ChartFibonacciArcs(DateTime x1, double y1, DateTime x2, double y2)
            : base(x1, y1, x2, y2)
        {
        }

        protected override void OnTagAdded(Tag tag)
        {
            // The Id is matched before the cast, and the cast to FibonacciTag throws
            // InvalidCastException if a style tag with this Id is of another DrawingStyleTag type.
            // Tags with any other Id are ignored.
            if (tag is DrawingStyleTag && ((DrawingStyleTag)tag).Id == "ChartFibonacciArcs_BaseStyle")
            {
                _tag = (FibonacciTag)tag;
                // The point limit is copied only when base coordinates already exist. A tag
                // attached before that does not set MaximumPoints here.
                if (_baseCoords != null)
                {
                    _baseCoords.MaximumPoints = _tag.MaximumPoints;
                }
            }
        }

        public override void Paint(ChartPanel pnl, PaintEventArgs e)
        {
        }

        /// <summary>
        /// This always reports no hit, so mouse operations never select or move this drawing
        /// through this test.
        /// </summary>
        public override bool MouseTest(ChartPanel spnl, ChartPanel dpnl, int x, int y, MouseOperation mop)
        {
            return false;
        }

        protected void PerformMouseAction(ChartPanel dpnl, int x, int y)
        {
        }

        public override void OnSelect(bool selected, ChartPanel pnl)
        {
        }

        /// <summary>
        /// This returns null rather than an empty rectangle, so callers get no bounds from it.
        /// </summary>
        public override ProjectionRectangle GetBounds(ChartPanel pnl, bool forScale = false)
        {
            return null;
        }

        public override Tag PropertiesTag
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// This always returns an empty rectangle at the origin with zero size.
        /// </summary>
        public override Rectangle GetDrawingSize(ChartPanel panel)
        {
            return new Rectangle();
        }
    }
}
