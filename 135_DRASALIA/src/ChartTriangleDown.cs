using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DRASALIA;
using DRASALIA.Tags;
namespace DRASALIA
{
    public class ChartTriangleDown : ChartDrawingOne
    {
        private TagDrawingProperties _propertiesTag;

        public ChartTriangleDown()
        {
        }

        public ChartTriangleDown(bool isDrawingMode) : base(isDrawingMode)
        {
        }

        public ChartTriangleDown(DateTime x, double y) : base(x, y)
        {
        }

        protected override void OnTagAdded(Tag tag)
        {
            if (tag is TagDrawingProperties p)
                _propertiesTag = p;
        }

        /// <summary>
        /// The side of the triangle in pixels.
        /// </summary>
        public int Size = 12;

        public override Tag PropertiesTag
        {
            get
            {
                return _propertiesTag;
            }
        }

        public override Type ObjectType
        {
            get
            {
                return typeof(ChartTriangleDown);
            }
        }

        public override void Paint(ChartPanel pnl, PaintEventArgs e)
        {
            if (!IsVisible)
                return;
            int x = (int)Geometry.GetDoubleXByDate(pnl.master, X), y = (int)Geometry.GetDoubleYByPrice(pnl, Y);
            int w = Size, h = Size;
            int xS = x - w / 2, xE = xS + w;
            int yS = y - h, yE = yS + h;
            // A triangle pointing down, its apex at the drawing's time and price.
            Point p1 = new Point(xS + w / 2, yE);
            Point p2 = new Point(xE, yS);
            Point p3 = new Point(xS, yS);
            // Antialiasing is switched on only for the fill and reset to Default afterwards, so
            // later drawing on the same Graphics is not affected.
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            e.Graphics.FillPolygon(_propertiesTag?.BackColor ?? Brushes.Blue, new Point[] { p1, p2, p3 });
            e.Graphics.SmoothingMode = SmoothingMode.Default;
        }

    }
}
