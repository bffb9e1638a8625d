using System;

namespace DRASALIA
{
    /// <summary>
    /// A Gann fan whose lines rise from its first point: its second point stands above the first.
    /// </summary>
    public class ChartGannFanUp : ChartGannFan
    {
        public ChartGannFanUp()
        {
        }

        /// <summary>
        /// A fan for the chart's flat skin: drawn in the default drawing pen.
        /// </summary>
        public ChartGannFanUp(bool flatSkin)
        {
        }

        public ChartGannFanUp(DateTime x1, double y1, DateTime x2, double y2) : base(x1, y1, x2, Math.Max(y1, y2))
        {
        }

        public override double Y2
        {
            get { return base.Y2; }
            set { base.Y2 = Math.Max(Y1, value); }
        }
    }

    /// <summary>
    /// A Gann fan whose lines fall from its first point: its second point stands below the first.
    /// </summary>
    public class ChartGannFanDown : ChartGannFan
    {
        public ChartGannFanDown()
        {
        }

        public ChartGannFanDown(bool flatSkin)
        {
        }

        public ChartGannFanDown(DateTime x1, double y1, DateTime x2, double y2) : base(x1, y1, x2, Math.Min(y1, y2))
        {
        }

        public override double Y2
        {
            get { return base.Y2; }
            set { base.Y2 = Math.Min(Y1, value); }
        }
    }
}
