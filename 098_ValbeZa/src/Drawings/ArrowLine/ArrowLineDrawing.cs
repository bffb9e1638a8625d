using Charting.TrendLines;
using ValbeZa.Plugins;

namespace Drawings.ArrowLine
{
    /// <summary>
    /// A trend line with an arrow head at its second point, as IChart.AddDrawingArrowLine puts it on the chart.
    /// </summary>
    internal class ArrowLineDrawing : TrendLineDrawObject, IArrowLine
    {
        public override DrawType DrawType
        {
            get { return DrawType.ArrowLine; }
        }
    }
}
