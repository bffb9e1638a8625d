/*
 * Draws Fibonacci arcs. Each arc is a half circle centred on the second anchor, with a radius
 * equal to a visible level times the pixel distance between the two anchors, and the line joining
 * the anchors is drawn as well. PerformMouseAction turns the stored dates and prices into pixel
 * fields. Radii calls it each time enumeration starts, so Paint and MouseTest both use coordinates
 * that are current for the panel they are given. Levels come from the attached style tag, or from
 * the shared arc default until OnTagAdded supplies one.
 */
using System;
using System.Collections.Generic;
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

        /// <summary>
        /// The levels and how they are shown (the workspace keeps them with the drawing).
        /// </summary>
        public FibonacciTag.DisplayOptions DisplayOptions => (_tag ?? FibonacciTag.ArcDefault).Options;
        public FibonacciTag.TextPosition TextPosition => (_tag ?? FibonacciTag.ArcDefault).PositionOfText;
        public List<FibonacciNumber> Numbers => (_tag ?? FibonacciTag.ArcDefault).Numbers;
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

        /// <summary>
        /// Only the style tag with this drawing's own id is taken as its Fibonacci settings. Its
        /// point limit is passed on to the base coordinates when they exist.
        /// </summary>
        protected override void OnTagAdded(Tag tag)
        {
            if (tag is DrawingStyleTag && ((DrawingStyleTag)tag).Id == "ChartFibonacciArcs_BaseStyle")
            {
                _tag = (FibonacciTag)tag;
                if (_baseCoords != null)
                {
                    _baseCoords.MaximumPoints = _tag.MaximumPoints;
                }
            }
        }



        /// <summary>
        /// The arcs: half circles around the second point, towards the first, of each Fibonacci number times the
        /// distance between the points.
        /// </summary>
        private IEnumerable<float> Radii(ChartPanel pnl)
        {
            // This runs when enumeration starts, so every foreach over Radii refreshes the pixel
            // fields before any radius, or any later line, uses them.
            PerformMouseAction(pnl, 0, 0);
            // This is a pixel distance. For example, anchors at (100,200) and (130,240) give 50,
            // so level 0.618 yields a radius of 30.9, while level 0.01 (0.5 px) is dropped by the
            // test below.
            double distance = Math.Sqrt((double)(_x2 - _x1) * (_x2 - _x1) + (double)(_y2 - _y1) * (_y2 - _y1));
            foreach (FibonacciNumber n in (_tag ?? FibonacciTag.ArcDefault).Numbers)
                if (!n.IsHidden && distance * n.Number >= 1)
                    yield return (float)(distance * n.Number);
        }

        public override void Paint(ChartPanel pnl, PaintEventArgs e)
        {
            if (!IsVisible)
                return;
            var pen = (PropertiesTag as TagDrawingProperties)?.Pen ?? TagDrawingProperties.DefaultDrawingBluePen;
            // GDI+ angles run clockwise from the x axis, so a start of 0 with a sweep of 180 draws
            // the lower half. Each arc therefore opens towards the first point's side of the
            // centre.
            foreach (float r in Radii(pnl))
                e.Graphics.DrawArc(pen, _x2 - r, _y2 - r, 2 * r, 2 * r, _y1 >= _y2 ? 0 : 180, 180);
            // This must come after the arc loop, because the pixel fields are refreshed inside
            // Radii and not here.
            e.Graphics.DrawLine(pen, _x1, _y1, _x2, _y2);
            if (ShouldDrawSelection(pnl.master, this))
                DrawSelection(e.Graphics, pen, new Point(_x1, _y1), new Point(_x2, _y2));
        }

        public override bool MouseTest(ChartPanel spnl, ChartPanel dpnl, int x, int y, MouseOperation mop)
        {
            if (dpnl == null || !IsVisible)
                return false;
            if (IsDrawingMode)
                return DrawingTest(dpnl, x, y, mop);
            // The sign test keeps hits to the half that is drawn: the mouse must be on the same
            // side of the centre's y as the first point, or level with it.
            foreach (float r in Radii(dpnl))
                if ((y - _y2) * (_y1 - _y2) >= 0 && Geometry.IsPointNearCircle(x, y, _x2, _y2, r))
                    return MoveTest(dpnl, x, y, mop, true);
            return MoveTest(dpnl, x, y, mop, IsMouseNearLine(x, y, _x1, _y1, _x2, _y2, false));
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
            return null;
        }

        public override Tag PropertiesTag
        {
            get
            {
                return GetTag<TagDrawingProperties>();
            }
        }

        public override Rectangle GetDrawingSize(ChartPanel panel)
        {
            return new Rectangle();
        }
    }
}
