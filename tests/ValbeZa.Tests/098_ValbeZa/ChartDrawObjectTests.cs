using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using DRASALIA;
using Moq;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.ChartManager
{
    public class ChartDrawObjectTests
    {
        private static IChart OpenChart()
        {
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
            for (var wait = DateTime.Now.AddSeconds(20); chart.Bars == null && DateTime.Now < wait; Thread.Sleep(10))
                System.Windows.Forms.Application.DoEvents();
            chart.Size = new Size(600, 400);
            chart.Zoom(30);
            return chart;
        }

        private static int RedPixelsInRow(IChart chart, double price)
        {
            using (var image = (Bitmap)chart.Draw2Image(false, false))
            {
                var market = ((System.Windows.Forms.Control)chart).Controls.OfType<MarketChart>().Single();
                int y = Geometry.GetYByPrice(market.MainPanel, price);
                // The line may be smoothed over the rows around the price: reddish, not the grid's grey.
                return Enumerable.Range(0, image.Width).Count(x => Enumerable.Range(y - 1, 3).Select(v => image.GetPixel(x, v)).Any(p => p.R > 200 && p.R - p.G > 80 && p.R - p.B > 80));
            }
        }

        [Fact]
        public void ALineAPlugInDrawsIsPaintedReplacedUnderItsTagAndRemoved()
        {
            var chart = OpenChart();
            using ((IDisposable)chart)
            {
                Assert.Equal(0, RedPixelsInRow(chart, 150));
                var line = chart.AddDrawingHorizontalLine(0, null, "level", false, 150, Color.Red, DashStyle.Solid, 1);
                Assert.True(RedPixelsInRow(chart, 150) > 250);

                // The same tag again moves the line: one drawing, at the new price.
                var moved = chart.AddDrawingHorizontalLine(0, null, "level", false, 120, Color.Red, DashStyle.Solid, 1);
                Assert.Equal(new IDrawObject[] { moved }, chart.GetDrawObjects());
                Assert.Equal(0, RedPixelsInRow(chart, 150));
                Assert.True(RedPixelsInRow(chart, 120) > 250);
                Assert.NotEqual(line.Id, moved.Id);

                // Another tag stands beside it; removing by id takes only that one.
                var trend = chart.AddDrawingTrendLine(0, null, "trend", false, new DateTime(2024, 1, 3), 104, new DateTime(2024, 1, 28), 154, Color.Blue, DashStyle.Solid, 2);
                Assert.Equal(2, chart.GetDrawObjects().Count());
                Assert.False(chart.RemoveDrawObject(line.Id));
                Assert.True(chart.RemoveDrawObject(moved.Id));
                Assert.Equal(0, RedPixelsInRow(chart, 120));
                Assert.Equal(new IDrawObject[] { trend }, chart.GetDrawObjects());
            }
        }

        [Fact]
        public void DrawingsStayOnTheChartWhenItsBarsAreLoadedAgain()
        {
            var chart = OpenChart();
            using ((IDisposable)chart)
            {
                chart.AddDrawingHorizontalLine(0, null, "level", false, 150, Color.Red, DashStyle.Solid, 1);
                chart.ReloadChart();
                for (var wait = DateTime.Now.AddSeconds(20); chart.HistoryRequestPending != null && DateTime.Now < wait; Thread.Sleep(10))
                    System.Windows.Forms.Application.DoEvents();
                Assert.True(RedPixelsInRow(chart, 150) > 250);
            }
        }
    }
}
