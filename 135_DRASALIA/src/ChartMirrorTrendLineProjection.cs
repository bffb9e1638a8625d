/*
 * A chart drawing derived from Chart3PDrawing that keeps three time anchors (x1 to x3) with
 * matching prices (y1 to y3), a public fourth point (X4, Y4), three DrawingLine slots and a list
 * of LineWithText items. X1 to X3 read their stored fields, while Y1 to Y3 report 0. The hit-test
 * overrides accept any input, and the bounds and properties members return null.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DRASALIA;
using DRASALIA.Tags;
namespace DRASALIA
{
    public partial class ChartMirrorTrendLineProjection : Chart3PDrawing
    {
        private DateTime x1;
        private DateTime x2;
        private DateTime x3;
        private double y1;
        private double y2;
        private double y3;
        /// <summary>
        /// X4 and Y4 are plain public fields rather than overridden properties, so callers read and
        /// write them directly.
        /// </summary>
        public DateTime X4;
        public double Y4;
        private ChartPanel panel;
        private DrawingLine line1;
        private DrawingLine line2;
        private DrawingLine line3;
        /// <summary>
        /// Readonly fixes the list reference, though its contents can still change.
        /// </summary>
        private readonly List<LineWithText> lines;
        private int selectedIndex;
        /// <summary>
        /// X1 returns the stored x1, and its setter body is empty, so assignments through the
        /// property leave x1 unchanged; X2 and X3 follow the same pattern.
        /// </summary>
        public override DateTime X1
        {
            get
            {
                return x1;
            }
            set
            {
            }
        }
        public override DateTime X2
        {
            get
            {
                return x2;
            }
            set
            {
            }
        }
        public override DateTime X3
        {
            get
            {
                return x3;
            }
            set
            {
            }
        }
        /// <summary>
        /// Y1 returns the constant 0, independent of the y1 field; Y2 and Y3 do the same with y2
        /// and y3.
        /// </summary>
        public override double Y1
        {
            get
            {
                return 0;
            }
            set
            {
            }
        }
        public override double Y2
        {
            get
            {
                return 0;
            }
            set
            {
            }
        }
        public override double Y3
        {
            get
            {
                return 0;
            }
            set
            {
            }
        }
        private object state;
        public ChartMirrorTrendLineProjection()
        {
        }
        public ChartMirrorTrendLineProjection(bool isDrawingMode)
        {
        }
        public ChartMirrorTrendLineProjection(DateTime x1, double y1, DateTime x2, double y2, DateTime x3, double y3, DateTime x4, double y4)
        {
        }
        protected override void OnTagAdded(Tag tag)
        {
        }
        public override void Paint(ChartPanel pnl, PaintEventArgs e)
        {
        }
        /// <summary>
        /// Returns true for every panel pair, coordinate and mouse operation.
        /// </summary>
        public override bool MouseTest(ChartPanel spnl, ChartPanel dpnl, int x, int y, MouseOperation mop)
        {
            return true;
        }
        protected override void PerformMouseAction(ChartPanel dpnl, int x, int y)
        {
        }
        /// <summary>
        /// Returns true for any panel, coordinate and operation.
        /// </summary>
        protected override bool DrawingTest(ChartPanel dpnl, int x, int y, MouseOperation mop)
        {
            return true;
        }
        protected DRASALIA.Tags.FibonacciTag TagProperties;
        private void UpdateLines()
        {
        }
        private void InitializeLines(MarketChart chart, ChartPanel chartPanel)
        {
        }
        public override void OnSelect(bool selected, ChartPanel pnl)
        {
        }
        /// <summary>
        /// Returns null for both values of forScale, so callers must handle a null rectangle.
        /// </summary>
        public override ProjectionRectangle GetBounds(ChartPanel pnl, bool forScale = false)
        {
            return null;
        }
        /// <summary>
        /// Returns null, and the getter does not read the TagProperties field.
        /// </summary>
        public override DRASALIA.Tags.Tag PropertiesTag
        {
            get
            {
                return null;
            }
        }
    }
}
