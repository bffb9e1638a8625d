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
    public class ChartIndicatorTests
    {
        [Fact]
        public void SmaAddedToAChartHasTheClosesAveragesAndIsPaintedOverTheBarsAnOscillatorInItsOwnPanel()
        {
            // Thirty daily bars closing at 100, 102, ... 158.
            var store = new BarStore(null, null);
            for (int i = 0; i < 30; i++)
                store.Add(new Bar(new DateTime(2024, 1, 1).AddDays(i), 99 + 2 * i, 101 + 2 * i, 98 + 2 * i, 100 + 2 * i, 100));
            var core = new Mock<ICore>();
            var history = new Mock<IHistoryManager>();
            history.Setup(h => h.GetHistoryAsync(It.IsAny<DatafeedHistoryRequest>(), It.IsAny<CancellationToken?>())).Returns(Task.FromResult<IBarStore>(store));
            core.Setup(c => c.HistoryManager).Returns(history.Object);
            IChartManager manager = new ValbeZa.ChartManager.ChartManager();
            manager.Init(core.Object);
            var instrument = new Instrument(core.Object) { Symbol = "TEST", InstrumentType = InstrumentType.Stock };

            IChart chart = manager.CreateChart(new DatafeedHistoryRequest(instrument, TimeFrame.Day1, 30));
            using ((IDisposable)chart)
            {
                for (var wait = DateTime.Now.AddSeconds(20); chart.Bars == null && DateTime.Now < wait; Thread.Sleep(10))
                    System.Windows.Forms.Application.DoEvents();
                var sma = new SMA { Period = 4 };
                chart.AddIndicator(sma);
                Assert.Equal(1, chart.PanelsCount);

                // The average of the last four closes lies three below the last close.
                Assert.False(sma.OutSeries.IsElementVisibleByIndex(2));
                for (int i = 3; i < 30; i++)
                    Assert.Equal(100 + 2 * i - 3, sma.OutSeries.GetByIndex(i), 10);

                chart.AddIndicator(new PriceOscillator { Fast = 3, Slow = 6, Smooth = 2 });
                Assert.Equal(2, chart.PanelsCount);

                chart.Size = new Size(600, 400);
                chart.Zoom(30);
                using (var image = (Bitmap)chart.Draw2Image(false, false))
                {
                    var market = ((System.Windows.Forms.Control)chart).Controls.OfType<MarketChart>().Single();
                    for (int i = 3; i < 29; i++)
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
