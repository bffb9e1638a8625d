using ValbeZa.Plugins;
using DrawingBase;
using DRASALIA;
using System;
using System.Drawing;

namespace Charting.Pitchforks
{
    /// <summary>
    /// Andrews' pitchfork from three anchors, each stored as a bar offset, a time and a price, in its pen.
    /// </summary>
    internal class AndrewsPitchforkDrawObject : DrawObjectBase<ChartAndrewsPitchfork>, IAndrewsPitchfork, IDrawObject
    {
        public override DrawType DrawType
        {
            get { return DrawType.AndrewPitchfork; }
        }

        public int BarsAgo1 { get; set; }

        public int BarsAgo2 { get; set; }

        public int BarsAgo3 { get; set; }

        public DateTime X1 { get; set; }

        public DateTime X2 { get; set; }

        public DateTime X3 { get; set; }

        public double Y1 { get; set; }

        public double Y2 { get; set; }

        public double Y3 { get; set; }

        public Pen pen { get; set; }

        public bool ShowString { get; set; }

        public override string ToString()
        {
            return null;
        }
    }
}
