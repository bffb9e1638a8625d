using ValbeZa.Plugins;
using DrawingBase;
using DRASALIA;
using System;
using System.Drawing;

namespace Charting.TrendChannels
{
    /// <summary>
    /// A trend channel between two times, each stored as a bar offset and a time, in its pen.
    /// </summary>
    internal class TrendChannelDrawObject : DrawObjectBase<ChartTrendChannel>, ITrendChannel, IDrawObject
    {
        public override DrawType DrawType
        {
            get { return DrawType.TrendChannel; }
        }

        public int BarsAgo1 { get; set; }

        public int BarsAgo2 { get; set; }

        public DateTime X1 { get; set; }

        public DateTime X2 { get; set; }

        public Pen Pen { get; set; }

        public override string ToString()
        {
            return null;
        }
    }
}
