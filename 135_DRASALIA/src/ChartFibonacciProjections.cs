using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DRASALIA.Properties;
using DRASALIA.Tags;

namespace DRASALIA
{
    /// <summary>
    /// A three-point Fibonacci drawing. Painting, adjusting and selection defer to Chart3PDrawing.
    /// </summary>
    public class ChartFibonacciProjections : Chart3PDrawing
    {
        public bool ShowText = true;
        /// <summary>
        /// int.MinValue marks that no drawing coordinate has been calculated yet.
        /// </summary>
        private int _firstDrawingCoordinateCalc = int.MinValue;
        private FibonacciTag _tag;
        private bool _logarithmicScale;
        /// <summary>
        /// The default is -5 until a constructor or the property sets another digit count.
        /// </summary>
        private int _priceDigits = -5;
        internal List<LineWithText> FiboLines;
        private DrawingLine _baseLine;
        private DrawingLine _connectorLine;
        private ChartPanel _referencePanel;
        private bool _firstPriceUpdate = true;

        public int PriceDigits
        {
            get
            {
                return _priceDigits;
            }
            set
            {
                // The field is assigned only when the value differs, so setting the same value
                // does nothing.
                if (_priceDigits != value)
                {
                    _priceDigits = value;
                }
            }
        }

        public override Tag PropertiesTag
        {
            get
            {
                return null;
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

        public ChartFibonacciProjections()
        {
        }

        public ChartFibonacciProjections(bool isDrawingMode) : base(isDrawingMode)
        {
        }

        public ChartFibonacciProjections(DateTime x1, double y1, DateTime x2, double y2, DateTime x3, double y3)
            : base(x1, y1, x2, y2, x3, y3)
        {
        }

        public ChartFibonacciProjections(DateTime x1, double y1, DateTime x2, double y2, DateTime x3, double y3, int priceDigits)
            : base(x1, y1, x2, y2, x3, y3)
        {
            // The field is set directly, bypassing the property setter, because the base
            // constructor has already run.
            _priceDigits = priceDigits;
        }

        public override void Paint(ChartPanel pnl, PaintEventArgs e)
        {
            base.Paint(pnl, e);
        }

        /// <summary>
        /// This always returns false, so this override never reports a hit.
        /// </summary>
        public override bool MouseTest(ChartPanel spnl, ChartPanel dpnl, int x, int y, MouseOperation mop)
        {
            return false;
        }

        internal override void AdjustDrawing()
        {
            base.AdjustDrawing();
        }

        private void AdjustPoints(IEnumerable<LineWithText> lines)
        {
        }

        public override void OnSelect(bool selected, ChartPanel pnl)
        {
            base.OnSelect(selected, pnl);
        }

        /// <summary>
        /// This returns null regardless of the panel or forScale.
        /// </summary>
        public override ProjectionRectangle GetBounds(ChartPanel pnl, bool forScale = false)
        {
            return null;
        }

        protected override void OnTagAdded(Tag tag)
        {
            // Only a style tag with this Id is stored, and it must be a FibonacciTag or the cast
            // throws. Unlike the arcs and fan, no point limit is applied.
            if (tag is DrawingStyleTag && ((DrawingStyleTag)tag).Id == "ChartFibonacciProjections_BaseStyle")
            {
                _tag = (FibonacciTag)tag;
            }
        }

        private void InitTag()
        {
        }

        /// <summary>
        /// This always returns false, so no point of the drawing is hit here.
        /// </summary>
        protected override bool DrawingTest(ChartPanel dpnl, int x, int y, MouseOperation mop)
        {
            return false;
        }

        public override void Sync(IChartPanelObject sourceObject)
        {
        }
    }
}
