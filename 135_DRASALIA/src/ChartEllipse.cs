/*
 * Draws an ellipse inscribed in the rectangle spanned by the two date-price anchors kept by
 * ChartDrawing. Paint and MouseTest both refresh the pixel corners through Set before using them.
 * Placing and dragging go through the base DrawingTest and MoveTest, and the outline test decides
 * whether the mouse is on the drawing.
 */
using System;
using System.Windows.Forms;
using DRASALIA.Tags;

namespace DRASALIA
{
    public partial class ChartEllipse : ChartDrawing
    {
        /// <summary>
        /// Property tag field that PropertiesTag returns.
        /// </summary>
        private TagDrawingProperties _propertiesTag;

        private MouseAction _mouseAction;
        private int _x1;
        private int _y1;
        private int _x2;
        private int _y2;

        public ChartEllipse()
        {

        }
        public ChartEllipse(bool isDrawingMode)
        : base(isDrawingMode)
        {
        }
        public ChartEllipse(DateTime x1, double y1, DateTime x2, double y2)
        : base(x1, y1, x2, y2)
        {
        }

        /// <summary>
        /// The most recently added properties tag wins; other tags are ignored here.
        /// </summary>
        protected override void OnTagAdded(Tag tag)
        {
            if (tag is TagDrawingProperties p)
                _propertiesTag = p;
        }

        public override void Paint(ChartPanel pnl, PaintEventArgs e)
        {
            if (!IsVisible)
                return;
            Set(pnl, 0, 0, pnl.master);
            // Normalising the corners lets the two anchors lie in any order.
            var rect = System.Drawing.Rectangle.FromLTRB(Math.Min(_x1, _x2), Math.Min(_y1, _y2), Math.Max(_x1, _x2), Math.Max(_y1, _y2));
            if (_propertiesTag?.BackColor != null)
                e.Graphics.FillEllipse(_propertiesTag.BackColor, rect);
            // A missing pen, or one with zero alpha, falls back to the default blue pen and then
            // to the system blue pen.
            var pen = _propertiesTag?.Pen != null && _propertiesTag.Pen.Color.A > 0 ? _propertiesTag.Pen : TagDrawingProperties.DefaultDrawingBluePen ?? System.Drawing.Pens.Blue;
            e.Graphics.DrawEllipse(pen, rect);
            if (ShouldDrawSelection(pnl.master, this))
                DrawSelection(e.Graphics, pen, new System.Drawing.Point(_x1, _y1), new System.Drawing.Point(_x2, _y2));
        }

        public override bool MouseTest(ChartPanel spnl, ChartPanel dpnl, int x, int y, MouseOperation mop)
        {
            if (dpnl == null || !IsVisible)
                return false;
            if (IsDrawingMode)
                return DrawingTest(dpnl, x, y, mop);
            Set(dpnl, x, y, dpnl.master);
            // On the outline: the point's normalised distance from the centre is close to 1.
            double a = Math.Abs(_x2 - _x1) / 2.0, b = Math.Abs(_y2 - _y1) / 2.0;
            // An ellipse less than two pixels wide or tall never gets a hit, and MoveTest is not
            // reached, so it cannot be dragged.
            if (a < 1 || b < 1)
                return false;
            // Example: a = 100, b = 50 and the mouse 110 pixels right of the centre give d = 1.1.
            // The gap is then 0.1 × 50 = 5 pixels, and that is compared with Geometry.Deviation.
            double dx = (x - (_x1 + _x2) / 2.0) / a, dy = (y - (_y1 + _y2) / 2.0) / b;
            double d = Math.Sqrt(dx * dx + dy * dy);
            return MoveTest(dpnl, x, y, mop, Math.Abs(d - 1) * Math.Min(a, b) <= Geometry.Deviation);
        }

        /// <summary>
        /// x and y are not used; the corners come from the anchors alone.
        /// </summary>
        void Set(ChartPanel pnl, int x, int y, MarketChart m)
        {
            _x1 = Geometry.GetXByDate(m, X1);
            _y1 = Geometry.GetYByPrice(pnl, Y1);
            _x2 = Geometry.GetXByDate(m, X2);
            _y2 = Geometry.GetYByPrice(pnl, Y2);
        }

        public override void OnSelect(bool selected, ChartPanel pnl)
        {
            pnl?.Invalidate();
        }
        public override ProjectionRectangle GetBounds(ChartPanel pnl, bool forScale = false)
        {
            return forScale ? null : new ProjectionRectangle(X1, Math.Min(Y1, Y2), X2, Math.Max(Y1, Y2));
        }

        public override Tag PropertiesTag
        {
            get { return _propertiesTag; }
        }
    }
}
