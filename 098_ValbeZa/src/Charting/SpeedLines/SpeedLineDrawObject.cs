/*
 * Stores a two-anchor speed-line drawing on a DrawObjectBase<ChartSpeedLines> and reports
 * DrawType.SpeedLine. Each anchor is kept as separate BarsAgo, X and Y values.
 */
using ValbeZa.Plugins;
using DrawingBase;
using DRASALIA;
using System;
using System.Drawing;

namespace Charting.SpeedLines
{
    internal class SpeedLineDrawObject : DrawObjectBase<ChartSpeedLines>, ISpeedLine, IDrawObject
    {
        public override DrawType DrawType
        {
            get { return DrawType.SpeedLine; }
        }

        public int BarsAgo1 { get; set; }

        public int BarsAgo2 { get; set; }

        public DateTime X1 { get; set; }

        public DateTime X2 { get; set; }

        public double Y1 { get; set; }

        public double Y2 { get; set; }

        /// <summary>
        /// Stores the Pen reference it is given; nothing here copies or disposes it.
        /// </summary>
        public Pen Pen { get; set; }

        public override string ToString()
        {
            return null;
        }
    }
}
