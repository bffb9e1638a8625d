using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DRASALIA;
#if UNRESOLVED_API // the namespace DRASALIA.Controls stands nowhere
using DRASALIA.Controls;
#endif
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
#if UNRESOLVED_API // ChartPanel.TheChart.PaintPlotArea and ChartDrawingOne.GetBrush stand nowhere; GetBounds gives no pixel box here
            var bounds = GetBounds(pnl);
            // Bounds from GetBounds are relative to the plot area, so the plot area's top-left
            // corner is added to get panel coordinates for painting.
            int xS = bounds.Left + ChartPanel.TheChart.PaintPlotArea.Left;
            int xE = bounds.Right + ChartPanel.TheChart.PaintPlotArea.Left;
            int yS = bounds.Top + ChartPanel.TheChart.PaintPlotArea.Top;
            int yE = bounds.Bottom + ChartPanel.TheChart.PaintPlotArea.Top;
            int h = yE - yS;
            int w = xE - xS;
            // Apex at bottom centre, base along the top edge, so the triangle points down. With w
            // odd, w / 2 rounds down and the apex sits one pixel left of true centre.
            Point p1 = new Point(xS + w / 2, yS + h);
            Point p2 = new Point(xS , yS);
            Point p3 = new Point(xS + w, yS);
            // Antialiasing is switched on only for the fill and reset to Default afterwards, so
            // later drawing on the same Graphics is not affected.
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            e.Graphics.FillPolygon(GetBrush(pnl), new Point[] { p1, p2, p3 });
            e.Graphics.SmoothingMode = SmoothingMode.Default;
#else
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
#endif
        }

    }
}
