using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using DRASALIA;
using ValbeZa.API;
using ValbeZa.Custom;
using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.ChartManager
{
    public class IndicatorDrawingTests : ChartTestBase
    {
        /// <summary>
        /// A user's indicator that marks the last close with a line and the bar five bars before it with an arrow.
        /// </summary>
        public class LastCloseMarks : Indicator
        {
            protected override void OnInit()
            {
                Add(new OutputDescriptor(Color.Empty, "Marks"));
            }

            protected override void OnCalculate()
            {
                if (ProcessingBarIndex < 29)
                    return;
                AddChartHorizontalLine("last close", false, Close[0], Color.Red, DashStyle.Solid, 1);
                AddChartArrowUp("five bars ago", false, 5, Low[5] - 3, Color.Red, false);
            }
        }

        /// <summary>
        /// A user's indicator that marks the time of the bar five bars before the last with a time alert line.
        /// </summary>
        public class FiveBarsAgoTimeAlert : Indicator
        {
            protected override void OnInit()
            {
                Add(new OutputDescriptor(Color.Empty, "Marks"));
            }

            protected override void OnCalculate()
            {
                if (ProcessingBarIndex == 29)
                    AddDrawingTimeAlert("five bars ago", Time[5], Color.Blue, DashStyle.Dash, 2, "mark");
            }
        }

        [Fact]
        public void AnIndicatorsTimeAlertStandsOnItsChartAtItsTime()
        {
            var chart = OpenChart();
            using ((IDisposable)chart)
            {
                var marks = new FiveBarsAgoTimeAlert();
                chart.AddIndicator(marks);
                Assert.Equal(DrawType.TimeAlert, chart.GetDrawObjects().Single().DrawType);
                var line = Market(chart).MainPanel.Objects.OfType<ChartTimeAlert>().Single();
                Assert.Equal(new DateTime(2024, 1, 1).AddDays(24), line.X);
                Assert.Equal("mark", line.Label);
            }
        }

        [Fact]
        public void AnIndicatorsLineAndArrowArePaintedOnItsChartOnceEach()
        {
            var chart = OpenChart();
            using ((IDisposable)chart)
            {
                var marks = new LastCloseMarks();
                chart.AddIndicator(marks);
                // Painted again with the bars of a reload, the indicator's drawings take their own places again.
                chart.ReloadChart();
                for (var wait = DateTime.Now.AddSeconds(20); chart.HistoryRequestPending != null && DateTime.Now < wait; System.Threading.Thread.Sleep(10))
                    System.Windows.Forms.Application.DoEvents();

                Assert.Equal(new[] { DrawType.HorizontalLine, DrawType.ArrowUp }, chart.GetDrawObjects().Select(d => d.DrawType).OrderBy(t => t).ToArray());
                Assert.Equal(2, marks.Chart.Drawings.Count);
                using (var image = (Bitmap)chart.Draw2Image(false, false))
                {
                    var market = Market(chart);
                    Func<int, int, bool> red = (x, y) => Enumerable.Range(y - 1, 3).Select(v => image.GetPixel(x, v)).Any(p => p.R > 200 && p.R - p.G > 80 && p.R - p.B > 80);
                    // The line at the last close, 158, across the chart.
                    int lineY = Geometry.GetYByPrice(market.MainPanel, 158);
                    Assert.True(Enumerable.Range(market.LeftMargin, 400).Count(x => red(x, lineY)) > 300);
                    // The arrow's tip at bar 24 (five before the last), three below its low (146): the arrow lies under it.
                    int arrowX = (int)market.Projection.CoordForValue(24);
                    Assert.True(red(arrowX, Geometry.GetYByPrice(market.MainPanel, 143) + 6));
                }
            }
        }

        [Fact]
        public void ThreeWhiteSoldiersAfterAFallAreMarkedWithArrowsUnderTheirLastBar()
        {
            // Fifteen falling red bars, then rising white ones, each opening inside the body before.
            var store = new ValbeZa.Helper.BarStore(null, null);
            for (int i = 0; i < 30; i++)
            {
                double open = i < 15 ? 161 - 2 * i : 130 + 1.5 * (i - 15), close = i < 15 ? open - 2 : open + 2;
                store.Add(new Bar(new DateTime(2024, 1, 1).AddDays(i), open, Math.Max(open, close) + 0.5, Math.Min(open, close) - 0.5, close, 100));
            }
            var history = new Moq.Mock<IHistoryManager>();
            history.Setup(h => h.GetHistoryAsync(Moq.It.IsAny<DatafeedHistoryRequest>(), Moq.It.IsAny<System.Threading.CancellationToken?>())).Returns(System.Threading.Tasks.Task.FromResult<IBarStore>(store));
            _core.Setup(c => c.HistoryManager).Returns(history.Object);
            var chart = OpenChart();
            using ((IDisposable)chart)
            {
                chart.AddIndicator(new CandleSticksThreeWhiteSoldiers { TrendStrength = 10 });
                // Three white bars from bar 17 on, while the close is still below the close ten bars before (up to bar 19).
                var arrows = chart.GetDrawObjects().OfType<IArrowUp>().Select(a => a.X).OrderBy(x => x).ToArray();
                Assert.Equal(Enumerable.Range(17, 3).Select(i => new DateTime(2024, 1, 1).AddDays(i)).ToArray(), arrows);
                // The pattern's signal has a panel of its own; its arrows stand on the price panel, in blue violet under bar 17.
                Assert.Equal(2, chart.PanelsCount);
                using (var image = (Bitmap)chart.Draw2Image(false, false))
                {
                    var market = Market(chart);
                    int x = (int)market.Projection.CoordForValue(17), y = Geometry.GetYByPrice(market.MainPanel, 133.5);
                    Assert.Contains(Enumerable.Range(y, 15).Select(v => image.GetPixel(x, v)), p => p.B > 180 && p.R > 100 && p.G < 80);
                }
            }
        }
    }
}
