/*
 * Draws a Fibonacci fan. From the first anchor, one ray per visible level passes through the
 * second anchor's time at that share of the price move and runs on to the plot's left or right
 * edge; a base line joins the two anchors. Paint and MouseTest both call PerformMouseAction first
 * to turn the stored dates and prices into pixel fields. Both then walk the same FanLines
 * sequence, so drawing and hit testing agree on where each ray lies. Levels come from the attached
 * style tag, or from the shared fan default until OnTagAdded supplies one.
 */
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
        /// Centres each level label on the point where its ray crosses the second anchor's time.
        /// </summary>
        private static readonly StringFormat _stringFormat = new StringFormat
        {
            Alignment = StringAlignment.Center,
            LineAlignment = StringAlignment.Center
        };

        private DrawingLine _line;
        private List<LineWithText> _fibLines;
        private FibonacciTag _tag;

        /// <summary>
        /// The levels and how they are shown (the workspace keeps them with the drawing).
        /// </summary>
        public FibonacciTag.DisplayOptions DisplayOptions => (_tag ?? FibonacciTag.FanDefault).Options;
        public FibonacciTag.TextPosition TextPosition => (_tag ?? FibonacciTag.FanDefault).PositionOfText;
        public List<FibonacciNumber> Numbers => (_tag ?? FibonacciTag.FanDefault).Numbers;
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
            if (tag is DrawingStyleTag && ((DrawingStyleTag)tag).Id == "ChartFibonacciFan_BaseStyle")
            {
                _tag = (FibonacciTag)tag;
                if (_baseCoords != null)
                {
                    _baseCoords.MaximumPoints = _tag.MaximumPoints;
                }
            }
        }

        public override void Paint(ChartPanel pnl, PaintEventArgs e)
        {
            if (!IsVisible)
                return;
            PerformMouseAction(pnl, 0, 0);
            MarketChart m = pnl.master;
            // The tag's helper pen is used only when it is set and not fully transparent.
            // Otherwise the default blue pen is used, and failing that the stock blue pen.
            Pen linePen = _tag?.HelperPen != null && _tag.HelperPen.Color.A > 0 ? _tag.HelperPen : TagDrawingProperties.DefaultDrawingBluePen ?? Pens.Blue;
            e.Graphics.DrawLine(linePen, _x1, _y1, _x2, _y2);
            foreach (FanLine line in FanLines(pnl))
            {
                // A pen is built for each ray from the level's colour, or from a default the level
                // derives from the chart. It is disposed once that ray and its label are drawn.
                using (var pen = new Pen(line.Number.Pen?.Color ?? line.Number.GetDefaultPenColor(m)))
                {
                    e.Graphics.DrawLine(pen, _x1, _y1, line.End.X, line.End.Y);
                    using (var brush = new SolidBrush(pen.Color))
                        e.Graphics.DrawString(line.Number.Number.ToString("0.###"), Fonts.ChartLabelsFont, brush, _x2, line.Through, _stringFormat);
                }
            }
            if (ShouldDrawSelection(m, this))
                DrawSelection(e.Graphics, linePen, new Point(_x1, _y1), new Point(_x2, _y2));
        }

        /// <summary>
        /// The fan's lines: from the first point through the second point's time at each level of
        /// the price move between the points, run on to the plot's edge.
        /// </summary>
        private IEnumerable<FanLine> FanLines(ChartPanel pnl)
        {
            // If both anchors share the same x, the slope below would divide by zero, so no rays
            // are produced.
            if (_x2 == _x1)
                yield break;
            // Rays run the way the second point lies from the first: to the right edge of the plot
            // area, or to the left margin.
            float edge = _x2 > _x1 ? pnl.master.ViewWidth - pnl.master.RightMargin : pnl.master.LeftMargin;
            foreach (FibonacciNumber n in (_tag ?? FibonacciTag.FanDefault).Numbers)
            {
                if (n.IsHidden)
                    continue;
                // Level 0 passes through the second point and level 1 lies level with the first.
                // For example, y1 = 300, y2 = 100 and n = 0.382 give 176.4.
                float through = (float)(_y2 + (_y1 - _y2) * n.Number);
                // Extends the line from (x1,y1) through (x2,through) to the edge. With x1 = 100,
                // x2 = 200 and edge = 600, the example above ends at y = 300 - 123.6 * 5 = -318,
                // which is above the plot.
                yield return new FanLine { Number = n, Through = through, End = new PointF(edge, _y1 + (through - _y1) * (edge - _x1) / (_x2 - _x1)) };
            }
        }

        private struct FanLine
        {
            public FibonacciNumber Number;
            /// <summary>
            /// The pixel y where the ray crosses the second anchor's x; it is also where the label
            /// is placed.
            /// </summary>
            public float Through;
            public PointF End;
        }

        /// <summary>
        /// The drawing test while it is drawn; then a hit on its base line or one of its level lines.
        /// </summary>
        public override bool MouseTest(ChartPanel spnl, ChartPanel dpnl, int x, int y, MouseOperation mop)
        {
            if (dpnl == null || !IsVisible)
                return false;
            if (IsDrawingMode)
                return DrawingTest(dpnl, x, y, mop);
            PerformMouseAction(dpnl, x, y);
            // The base line is tested before any ray, so a hit on it wins.
            if (IsMouseNearLine(x, y, _x1, _y1, _x2, _y2, false))
                return MoveTest(dpnl, x, y, mop, true);
            foreach (FanLine line in FanLines(dpnl))
                if (IsMouseNearLine(x, y, _x1, _y1, (int)line.End.X, line.End.Y, false))
                    return MoveTest(dpnl, x, y, mop, true);
            return MoveTest(dpnl, x, y, mop, false);
        }

        protected void PerformMouseAction(ChartPanel dpnl, int x, int y)
        {
            _x1 = Geometry.GetXByDate(dpnl.master, X1);
            _y1 = Geometry.GetYByPrice(dpnl, Y1);
            _x2 = Geometry.GetXByDate(dpnl.master, X2);
            _y2 = Geometry.GetYByPrice(dpnl, Y2);
        }

        public override void OnSelect(bool selected, ChartPanel pnl)
        {
            pnl?.Invalidate();
        }

        public override ProjectionRectangle GetBounds(ChartPanel pnl, bool forScale = false)
        {
            // For price scaling the fan reports no bounds, so it never stretches the scale.
            // Otherwise the rectangle covers both anchors' times and their price range.
            return forScale ? null : new ProjectionRectangle(X1, Math.Min(Y1, Y2), X2, Math.Max(Y1, Y2));
        }

        public override Tag PropertiesTag
        {
            get
            {
                // This is null until a matching style tag has been added.
                return _tag;
            }
        }

        public override Rectangle GetDrawingSize(ChartPanel panel)
        {
            return new Rectangle();
        }
    }
}
