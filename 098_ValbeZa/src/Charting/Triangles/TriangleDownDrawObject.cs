using System;
using System.Drawing;
using DrawingBase;
using DRASALIA;
using ValbeZa.Plugins;

namespace Charting.Triangles
{
    /// <summary>
    /// A filled triangle pointing down at a time and price, as IChart.AddDrawingTriangleDown puts it on the chart.
    /// </summary>
    internal class TriangleDownDrawObject : DrawObjectBase<ChartTriangleDown>, ITriangleDown, IDrawObject
    {
        public override DrawType DrawType
        {
            get { return DrawType.TriangleDown; }
        }

        public int BarsAgo { get; set; }

        public DateTime X { get; set; }

        public double Y { get; set; }

        public Color Color { get; set; }
    }
}
