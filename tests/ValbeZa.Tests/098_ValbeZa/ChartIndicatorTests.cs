using System;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using DRASALIA;
using Moq;
using ValbeZa.Custom;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.ChartManager
{
    public class ChartIndicatorTests : ChartTestBase
    {
        [Fact]
        public void SmaAddedToAChartHasTheClosesAveragesAndIsPaintedOverTheBarsAnOscillatorInItsOwnPanel()
        {
            IChart chart = OpenChart();
            using ((IDisposable)chart)
            {
                var sma = new SMA { Period = 4 };
                chart.AddIndicator(sma);
                Assert.Equal(1, chart.PanelsCount);

                // The average of the last four closes lies three below the last close; the first
                // stands on bar Period (index 4).
                Assert.False(sma.OutSeries.IsElementVisibleByIndex(3));
                for (int i = 4; i < 30; i++)
                    Assert.Equal(100 + 2 * i - 3, sma.OutSeries.GetByIndex(i), 10);

                chart.AddIndicator(new PriceOscillator { Fast = 3, Slow = 6, Smooth = 2 });
                Assert.Equal(2, chart.PanelsCount);

                using (var image = (Bitmap)chart.Draw2Image(false, false))
                {
                    var market = Market(chart);
                    for (int i = 4; i < 29; i++)
                    {
                        // Half-way between two bars, where no candle is drawn.
                        int x = (int)((market.Projection.CoordForValue(i) + market.Projection.CoordForValue(i + 1)) / 2);
                        int y = Geometry.GetYByPrice(market.MainPanel, 100 + 2 * i - 2);
                        // The line is smoothed: one of the pixels around it is (nearly) the pen's orange.
                    Assert.Contains(Enumerable.Range(y - 1, 3).Select(v => image.GetPixel(x, v)), p => p.R > 240 && p.G < 220 && p.B < 128);
                    }
                }
            }
        }
    }
}
