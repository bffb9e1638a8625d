/*
 * Stores a trend line's two endpoints, each as separate BarsAgo, X and Y values, along with a Pen,
 * on a DrawObjectBase<ChartTrendLine>, and reports DrawType.TrendLine.
 */
using ValbeZa.Plugins;
using DrawingBase;
using DRASALIA;
using System;
using System.Drawing;

namespace Charting.TrendLines
{
    internal class TrendLineDrawObject : DrawObjectBase<ChartTrendLine>, ITrendLine, IDrawObject
    {
        public override DrawType DrawType
        {
            get { return DrawType.TrendLine; }
        }

        /// <summary>
        /// No code ties BarsAgo1 to X1 or Y1, so setting one leaves the others unchanged.
        /// </summary>
        public int BarsAgo1 { get; set; }

        public int BarsAgo2 { get; set; }

        public DateTime X1 { get; set; }

        public DateTime X2 { get; set; }

        public double Y1 { get; set; }

        public double Y2 { get; set; }

        public Pen Pen { get; set; }

        public override string ToString()
        {
            return null;
        }
    }
}
