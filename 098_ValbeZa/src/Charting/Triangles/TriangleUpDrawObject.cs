using System;
using System.Drawing;
using DrawingBase;
using DRASALIA;
using ValbeZa.Plugins;

namespace Charting.Triangles
{
    /// <summary>
    /// A filled triangle pointing up at a time and price, as IChart.AddDrawingTriangleUp puts it on the chart.
    /// </summary>
    internal class TriangleUpDrawObject : DrawObjectBase<ChartTriangleUp>, ITriangleUp, IDrawObject
    {
        public override DrawType DrawType
        {
            get { return DrawType.TriangleUp; }
        }

        public int BarsAgo { get; set; }

        public DateTime X { get; set; }

        public double Y { get; set; }

        public Color Color { get; set; }
    }
}
