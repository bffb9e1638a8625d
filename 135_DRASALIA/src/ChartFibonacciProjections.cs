/*
 * Draws Fibonacci projections from three anchors. The move from the first point to the second is
 * scaled by each visible level and added to the third point's price. Each result is drawn as a
 * labelled horizontal line from the third point's time to the plot's right edge. Paint also draws
 * the path through the three anchors, while MouseTest treats only the level lines as hits. Both
 * take their levels from the same Levels sequence, so drawn and hit-tested lines match. Levels
 * come from the attached style tag, or from the shared retracement default until OnTagAdded
 * supplies one.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DRASALIA.Properties;
using DRASALIA.Tags;

namespace DRASALIA
{
    public class ChartFibonacciProjections : Chart3PDrawing
    {
        public bool ShowText = true;
        private int _firstDrawingCoordinateCalc = int.MinValue;
        private FibonacciTag _tag;

        /// <summary>
        /// The levels and how they are shown (the workspace keeps them with the drawing).
        /// </summary>
        public FibonacciTag.DisplayOptions DisplayOptions => (_tag ?? FibonacciTag.RetracementsDefault).Options;
        public FibonacciTag.TextPosition TextPosition => (_tag ?? FibonacciTag.RetracementsDefault).PositionOfText;
        public List<FibonacciNumber> Numbers => (_tag ?? FibonacciTag.RetracementsDefault).Numbers;
        private bool _logarithmicScale;
        /// <summary>
        /// This may be negative. Labels clamp it to zero decimals before rounding.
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
                return GetTag<TagDrawingProperties>();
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
            _priceDigits = priceDigits;
        }

        /// <summary>
        /// The levels: from the third point, the move from the first point to the second times each Fibonacci
        /// number, a line from the third point's time to the plot's right edge.
        /// </summary>
        private IEnumerable<KeyValuePair<FibonacciNumber, int>> Levels(ChartPanel pnl)
        {
            // For example, Y1 = 100, Y2 = 120, Y3 = 110 and level 1.618 give 110 + 20 * 1.618 =
            // 142.36, returned as a pixel y on this panel. A falling first move projects downward
            // from the third point.
            foreach (FibonacciNumber n in (_tag ?? FibonacciTag.RetracementsDefault).Numbers)
                if (!n.IsHidden)
                    yield return new KeyValuePair<FibonacciNumber, int>(n, Geometry.GetYByPrice(pnl, Y3 + (Y2 - Y1) * n.Number));
        }

        public override void Paint(ChartPanel pnl, PaintEventArgs e)
        {
            if (!IsVisible)
                return;
            // This is called before any pixel field is read, both here and in MouseTest.
            PerformMouseAction(pnl, 0, 0);
            var pen = (PropertiesTag as TagDrawingProperties)?.Pen ?? TagDrawingProperties.DefaultDrawingBluePen;
            e.Graphics.DrawLines(pen, new[] { new System.Drawing.Point(_x1, _y1), new System.Drawing.Point(_x2, _y2), new System.Drawing.Point(_x3, _y3) });
            // Level lines stop at the right side of the plot area, not at the full view width.
            int right = pnl.master.ViewWidth - pnl.master.RightMargin;
            foreach (var level in Levels(pnl))
            {
                // A level's own pen overrides the drawing's pen for both its line colour and its
                // label colour.
                e.Graphics.DrawLine(level.Key.Pen ?? pen, _x3, level.Value, right, level.Value);
                // Labels sit one font height above their line, at the third point's x. Level 1.618
                // from the example reads "161.8% 142.36" when PriceDigits is 2. Math.Max stops a
                // negative PriceDigits from reaching Math.Round, which rejects negative digit
                // counts.
                if (ShowText)
                    using (var brush = new System.Drawing.SolidBrush((level.Key.Pen ?? pen).Color))
                        e.Graphics.DrawString(string.Format("{0:0.0}% {1}", level.Key.Number * 100, Math.Round(Y3 + (Y2 - Y1) * level.Key.Number, Math.Max(0, PriceDigits))),
                            Fonts.ChartLabelsFont, brush, _x3, level.Value - Fonts.ChartLabelsFont.Height);
            }
            // Selection handles mark all three anchors.
            if (ShouldDrawSelection(pnl.master, this))
                DrawSelection(e.Graphics, pen, new System.Drawing.Point(_x1, _y1), new System.Drawing.Point(_x2, _y2), new System.Drawing.Point(_x3, _y3));
        }

        /// <summary>
        /// Hit on one of the level lines.
        /// </summary>
        public override bool MouseTest(ChartPanel spnl, ChartPanel dpnl, int x, int y, MouseOperation mop)
        {
            if (dpnl == null || !IsVisible)
                return false;
            if (IsDrawingMode)
                return DrawingTest(dpnl, x, y, mop);
            PerformMouseAction(dpnl, x, y);
            // The hit span matches the span Paint uses for the level lines.
            int right = dpnl.master.ViewWidth - dpnl.master.RightMargin;
            foreach (var level in Levels(dpnl))
                if (IsMouseNearLine(x, y, _x3, level.Value, right, level.Value, false))
                    return MoveTest(dpnl, x, y, mop, true);
            return MoveTest(dpnl, x, y, mop, false);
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
            pnl?.Invalidate();
        }

        public override ProjectionRectangle GetBounds(ChartPanel pnl, bool forScale = false)
        {
            // No bounds are given for price scaling. Otherwise the box spans from the first
            // point's time to the third's, across the first two prices.
            return forScale ? null : new ProjectionRectangle(X1, Math.Min(Y1, Y2), X3, Math.Max(Y1, Y2));
        }

        protected override void OnTagAdded(Tag tag)
        {
            // Only the style tag with this drawing's id is taken as its Fibonacci settings.
            if (tag is DrawingStyleTag && ((DrawingStyleTag)tag).Id == "ChartFibonacciProjections_BaseStyle")
            {
                _tag = (FibonacciTag)tag;
            }
        }

        private void InitTag()
        {
        }

        public override void Sync(IChartPanelObject sourceObject)
        {
            base.Sync(sourceObject);
        }
    }
}
