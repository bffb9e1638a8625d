using ValbeZa.Plugins;
using DrawingBase;
using DRASALIA;
using System;
using System.Drawing;

namespace Charting.Arcs
{
    /// <summary>
    /// An arc from a start point, each anchor stored as a bar offset, a time and a price, in its pen.
    /// </summary>
    internal class ArcDrawObject : DrawObjectBase<ChartArc>, IArc, IDrawObject
    {
        public override DrawType DrawType
        {
            get { return DrawType.Arc; }
        }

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
