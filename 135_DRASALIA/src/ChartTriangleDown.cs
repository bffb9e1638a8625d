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
        }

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
            var bounds = GetBounds(pnl);
            // Bounds from GetBounds are relative to the plot area, so the plot area's top-left
            // corner is added to get panel coordinates for painting.
            int xS = bounds.Left + ChartPanel.TheChart.PaintPlotArea.Left;
            int xE = bounds.Right + ChartPanel.TheChart.PaintPlotArea.Left;
            int yS = bounds.Top + ChartPanel.TheChart.PaintPlotArea.Top;
            int yE = bounds.Bottom + ChartPanel.TheChart.PaintPlotArea.Top;
            int h = yE - yS;
            int w = xE - xS;
            // Apex at top centre, base along the bottom edge, so the triangle points up. With w
            // odd, w / 2 rounds down and the apex sits one pixel left of true centre.
            Point p1 = new Point(xS + w / 2, yS);
            Point p2 = new Point(xS , yS + h);
            Point p3 = new Point(xS + w, yS + h);
            // Antialiasing is switched on only for the fill and reset to Default afterwards, so
            // later drawing on the same Graphics is not affected.
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            e.Graphics.FillPolygon(GetBrush(pnl), new Point[] { p1, p2, p3 });
            e.Graphics.SmoothingMode = SmoothingMode.Default;
        }

    }
}
