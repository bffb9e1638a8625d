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
    public class ChartTriangleUp : ChartDrawingOne
    {
        private TagDrawingProperties _propertiesTag;

        public ChartTriangleUp()
        {
        }

        public ChartTriangleUp(bool isDrawingMode) : base(isDrawingMode)
        {
        }

        public ChartTriangleUp(DateTime x, double y) : base(x, y)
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
                return typeof(ChartTriangleUp);
            }
        }

        public override void Paint(ChartPanel pnl, PaintEventArgs e)
        {
#if UNRESOLVED_API // ChartPanel.TheChart.PaintPlotArea and ChartDrawingOne.GetBrush stand nowhere; GetBounds gives no pixel box here
            var bounds = GetBounds(pnl);
            // Bounds are shifted by the plot area offset, as in the downward marker.
            int xS = bounds.Left + ChartPanel.TheChart.PaintPlotArea.Left;
            int xE = bounds.Right + ChartPanel.TheChart.PaintPlotArea.Left;
            int yS = bounds.Top + ChartPanel.TheChart.PaintPlotArea.Top;
            int yE = bounds.Bottom + ChartPanel.TheChart.PaintPlotArea.Top;
            int h = yE - yS;
            int w = xE - xS;
            // Apex at top centre and base along the bottom edge, so the triangle points up. The
            // vertices are in the reverse winding of the other marker; a filled solid polygon
            // looks the same either way.
            Point p1 = new Point(xS + w/2, yS);
            Point p2 = new Point(xE, yE);
            Point p3 = new Point(xS, yE);
            // The smoothing mode is restored after the fill so later painting on this Graphics
            // keeps the default mode.
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            e.Graphics.FillPolygon(GetBrush(pnl), new Point[] {p1, p2, p3});
            e.Graphics.SmoothingMode = SmoothingMode.Default;
#else
            if (!IsVisible)
                return;
            int x = (int)Geometry.GetDoubleXByDate(pnl.master, X), y = (int)Geometry.GetDoubleYByPrice(pnl, Y);
            int w = Size, h = Size;
            int xS = x - w / 2, xE = xS + w;
            int yS = y, yE = yS + h;
            // A triangle pointing up, its apex at the drawing's time and price.
            Point p1 = new Point(xS + w / 2, yS);
            Point p2 = new Point(xS, yS + h);
            Point p3 = new Point(xS + w, yS + h);
            // The smoothing mode is restored after the fill so later painting on this Graphics
            // keeps the default mode.
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            e.Graphics.FillPolygon(_propertiesTag?.BackColor ?? Brushes.Blue, new Point[] {p1, p2, p3});
            e.Graphics.SmoothingMode = SmoothingMode.Default;
#endif
        }
    }
}
