using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DRASALIA.Properties;
using DRASALIA.Tags;

namespace DRASALIA
{
    public partial class ChartFibonacciFan : ChartDrawing
    {
        /// <summary>
        /// One shared instance centres label text both ways. It is static and read-only, so every
        /// fan uses the same alignment.
        /// </summary>
        private static readonly StringFormat _stringFormat = new StringFormat
        {
            Alignment = StringAlignment.Center,
            LineAlignment = StringAlignment.Center
        };

        private DrawingLine _line;
        private List<LineWithText> _fibLines;
        private FibonacciTag _tag;
        private BaseCoords _baseCoords;

        private int _x1;
        private int _y1;
        private int _x2;
        private int _y2;

        public ChartFibonacciFan()
        {
        }

        public ChartFibonacciFan(bool isDrawingMode) : base(isDrawingMode)
        {
        }

        public ChartFibonacciFan(DateTime x1, double y1, DateTime x2, double y2)
            : base(x1, y1, x2, y2)
        {
        }

        protected override void OnTagAdded(Tag tag)
        {
            // Only the style tag with this exact Id is taken, and it must be a FibonacciTag or the
            // cast throws. A later matching tag replaces the earlier one.
            if (tag is DrawingStyleTag && ((DrawingStyleTag)tag).Id == "ChartFibonacciFan_BaseStyle")
            {
                _tag = (FibonacciTag)tag;
                // The maximum point count reaches the base coordinates only if they already exist
                // when the tag arrives.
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
        /// This always returns false, so no mouse operation is ever claimed by this drawing.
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
        /// This returns null for every panel and for both values of forScale.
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
        /// This always returns an empty rectangle.
        /// </summary>
        public override Rectangle GetDrawingSize(ChartPanel panel)
        {
            return new Rectangle();
        }
    }
}
