using System.Drawing;
using ValbeZa.Plugins;
using Drawings.VerticalLine;

namespace Drawings.TimeAlert
{
    /// <summary>
    /// A time alert's line on the chart (135's ChartTimeAlert), with its optional image: what
    /// IChart.AddDrawingTimeAlert hands back.
    /// </summary>
    internal sealed class TimeAlertDrawing : VerticalLineDrawing, ITimeAlertDrawing
    {
        public override DrawType DrawType
        {
            get { return DrawType.TimeAlert; }
        }

        public Image Image
        {
            get { return ChartObj.Image; }
            set { ChartObj.Image = value; }
        }

        public Size ImageSize
        {
            get { return ChartObj.ImageSize; }
            set { ChartObj.ImageSize = value; }
        }

        public bool ShowLine
        {
            get { return ChartObj.ShowLine; }
            set { ChartObj.ShowLine = value; }
        }
    }
}
