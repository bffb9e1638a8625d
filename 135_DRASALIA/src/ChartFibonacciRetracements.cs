using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DRASALIA.Properties;
using DRASALIA.Tags;

namespace DRASALIA
{
    /// <summary>
    /// A retracement built on ChartRectangle. The two corner points span the range that the
    /// Fibonacci levels divide.
    /// </summary>
    public class ChartFibonacciRetracements : ChartRectangle
    {
        private FibonacciTag _tag;
        internal List<LineWithText> FiboLines;
        private bool _logarithmicScale;
        private ChartPanel _referencePanel;
        public bool ShowText = true;
        /// <summary>
        /// int.MinValue marks that no drawing coordinate has been calculated yet.
        /// </summary>
        private int _firstDrawingCoordinateCalc = int.MinValue;
        private bool _firstPriceUpdate = true;

        public int PriceDigits
        {
            get
            {
                return 0;
            }
            set
            {
            }
        }

        public bool UseLogarithmicScale
        {
            get
            {
                return _logarithmicScale;
            }
            set
            {
                _logarithmicScale = value;
            }
        }

        public ChartFibonacciRetracements()
        {
        }

        public ChartFibonacciRetracements(bool isDrawingMode)
            : base(isDrawingMode)
        {
        }

        public ChartFibonacciRetracements(DateTime x1, double y1, DateTime x2, double y2)
            : base(x1, y1, x2, y2)
        {
        }

        public ChartFibonacciRetracements(DateTime x1, double y1, DateTime x2, double y2, int priceDigits) 
            : base(x1, y1, x2, y2)
        {
            PriceDigits = priceDigits;
        }

        protected override void OnTagAdded(Tag tag)
        {
            // A style tag with this Id must be a FibonacciTag or the cast throws. A later matching
            // tag replaces the stored one.
            if (tag is DrawingStyleTag && ((DrawingStyleTag)tag).Id == "ChartFibonacciRetracements_BaseStyle")
            {
                _tag = (FibonacciTag)tag;
            }
        }

        private void InitTag()
        {
        }

        public override void Paint(ChartPanel pnl, PaintEventArgs e)
        {
        }

        /// <summary>
        /// This always returns false, so mouse operations never hit this drawing through this test.
        /// </summary>
        public override bool MouseTest(ChartPanel spnl, ChartPanel dpnl, int x, int y, MouseOperation mop)
        {
            return false;
        }

        /// <summary>
        /// This returns null for every panel and for both values of forScale.
        /// </summary>
        public override ProjectionRectangle GetBounds(ChartPanel pnl, bool forScale = false)
        {
            return null;
        }

        /// <summary>
        /// This always returns an empty, zero-sized rectangle.
        /// </summary>
        public override Rectangle GetDrawingSize(ChartPanel panel)
        {
            return new Rectangle();
        }

        /// <summary>
        /// Adjustment relies entirely on the rectangle base class.
        /// </summary>
        internal override void AdjustDrawing()
        {
            base.AdjustDrawing();
        }

        private void AdjustPoints(List<LineWithText> lines)
        {
        }

        public override Tag PropertiesTag
        {
            get
            {
                return null;
            }
        }
    }
}
