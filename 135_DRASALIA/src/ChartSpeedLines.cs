using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DRASALIA.Tags;

namespace DRASALIA
{
    /// <summary>
    /// Speed resistance lines: from the first point through the second point's time at one third, two thirds and
    /// all of the price move between the points, run on to the plot's edge.
    /// </summary>
    public class ChartSpeedLines : ChartDrawing
    {
        private static readonly double[] Speeds = { 1d / 3, 2d / 3, 1d };

        private int _x1, _y1, _x2, _y2;

        public ChartSpeedLines()
        {
        }

        public ChartSpeedLines(bool isDrawingMode) : base(isDrawingMode)
        {
        }

        public ChartSpeedLines(DateTime x1, double y1, DateTime x2, double y2) : base(x1, y1, x2, y2)
        {
        }

        /// <summary>
        /// Lines from the first of the points through the second.
        /// </summary>
        public ChartSpeedLines(ProjectionPoint[] points) : this(points[0].Time, points[0].Price, points[1].Time, points[1].Price)
        {
        }

        public override Tag PropertiesTag => GetTag<TagDrawingProperties>();

        private IEnumerable<PointF> Ends(ChartPanel pnl)
        {
            _x1 = Geometry.GetXByDate(pnl.master, X1);
            _y1 = Geometry.GetYByPrice(pnl, Y1);
            _x2 = Geometry.GetXByDate(pnl.master, X2);
            _y2 = Geometry.GetYByPrice(pnl, Y2);
            if (_x2 == _x1)
                yield break;
            float edge = _x2 > _x1 ? pnl.master.ViewWidth - pnl.master.RightMargin : pnl.master.LeftMargin;
            foreach (double speed in Speeds)
                yield return new PointF(edge, (float)(_y1 + (_y2 - _y1) * speed * (edge - _x1) / (_x2 - _x1)));
        }

        public override void Paint(ChartPanel pnl, PaintEventArgs e)
        {
            if (!IsVisible)
                return;
            foreach (PointF end in Ends(pnl))
                e.Graphics.DrawLine(Pen, _x1, _y1, end.X, end.Y);
            if (ShouldDrawSelection(pnl.master, this))
                DrawSelection(e.Graphics, Pen, new PointF(_x1, _y1), new PointF(_x2, _y2));
        }

        public override bool MouseTest(ChartPanel spnl, ChartPanel dpnl, int x, int y, MouseOperation mop)
        {
            if (dpnl == null || !IsVisible)
                return false;
            if (IsDrawingMode)
                return DrawingTest(dpnl, x, y, mop);
            foreach (PointF end in Ends(dpnl))
                if (IsMouseNearLine(x, y, _x1, _y1, (int)end.X, end.Y, false))
                    return MoveTest(dpnl, x, y, mop, true);
            return MoveTest(dpnl, x, y, mop, false);
        }

        public override void OnSelect(bool selected, ChartPanel pnl)
        {
            pnl?.Invalidate();
        }

        public override ProjectionRectangle GetBounds(ChartPanel pnl, bool forScale = false)
        {
            return forScale ? null : new ProjectionRectangle(X1, Math.Min(Y1, Y2), X2, Math.Max(Y1, Y2));
        }
    }
}
