using System.Drawing;
using System.IO;
using Xunit;

namespace ValbeZa.Tests.ChartManager
{
    /// <summary>
    /// IChart's candle colours paint the candles, and SetYRange fixes the price scale the chart paints with; SaveChart
    /// writes that picture to a file.
    /// </summary>
    public class ChartColourTests : ChartTestBase
    {
        [Fact]
        public void UpColourPaintsRisingCandlesInTheRangeSetYRangeFixed()
        {
            var chart = OpenChart();
            chart.UpColor = Color.Blue;
            chart.SetYRange(150, 160);
            using (var image = (Bitmap)((ValbeZa.ChartManager.CtlChart)chart).Draw2Image(false, true))
            {
                Assert.Equal(Color.Blue.ToArgb(), chart.UpColor.ToArgb());
                // The last bar rises from 157 to 158: its body is painted in the up colour.
                Assert.Equal(Color.Blue.ToArgb(), image.GetPixel(chart.GetXByBarIndex(29), chart.GetYByValue(157.5)).ToArgb());
                // 155 stands half way down the fixed range.
                Assert.InRange(chart.GetYByValue(155), (chart.CanvasTop + chart.CanvasBottom) / 2 - 25, (chart.CanvasTop + chart.CanvasBottom) / 2 + 25);
            }
            string file = Path.GetTempFileName();
            chart.SaveChart(file);
            using (var saved = new Bitmap(file))
                Assert.Equal(Color.Blue.ToArgb(), saved.GetPixel(chart.GetXByBarIndex(29), chart.GetYByValue(157.5)).ToArgb());
            File.Delete(file);
        }
    }
}
