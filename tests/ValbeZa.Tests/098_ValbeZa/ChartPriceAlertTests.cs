using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DRASALIA;
using Moq;
using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.ChartManager
{
    public class ChartPriceAlertTests : ChartTestBase
    {
        private Level1SubscribeDelegate feed;
        private readonly ValbeZa.AlertManager.AlertManager alerts = new ValbeZa.AlertManager.AlertManager();

        public ChartPriceAlertTests()
        {
            var realtime = new Mock<IRealtimeManager>();
            realtime.Setup(r => r.SubscribeLevel1(It.IsAny<IInstrument>(), It.IsAny<Level1SubscribeDelegate>()))
                .Callback<IInstrument, Level1SubscribeDelegate>((i, d) => feed = d);
            _core.Setup(c => c.RealtimeManager).Returns(realtime.Object);
            _core.Setup(c => c.GetUserDirectory()).Returns(Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName);
            alerts.Init(_core.Object);
            _core.Setup(c => c.AlertManager).Returns(alerts);
        }

        /// <summary>
        /// Sets an alert on the chart with its menu's "Add price alert".
        /// </summary>
        private static void AddPriceAlert(MarketChart market)
        {
            var menu = market.ContextMenuStrip;
            typeof(ContextMenuStrip).GetMethod("SetSourceControl", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(menu, new object[] { market });
            menu.Show(market, new Point(300, 100));
            menu.Items.OfType<ToolStripMenuItem>().Single(i => i.Name == "cmdAddPriceAlert").PerformClick();
            menu.Close();
        }

        /// <summary>
        /// "Add price alert" in the chart's menu sets an alert of the chart in the alert manager and shows its line;
        /// a quote on the side of the last close leaves it waiting, the quote that crosses its price fires it, and
        /// the line shows it fired.
        /// </summary>
        [Fact]
        public void PriceAlertSetOnTheChartFiresWhenTheLastPriceCrossesIt()
        {
            var hits = 0;
            alerts.Alert += (s, e) => hits += e.Action == AlertEventArgs.AlertAction.Hit ? 1 : 0;

            var chart = OpenChart();
            using ((IDisposable)chart)
            {
                var market = Market(chart);
                AddPriceAlert(market);

                var alert = alerts.PriceAlerts.Single();
                Assert.Equal(chart.GetType().GetProperty("Id").GetValue(chart), alert.ChartId);
                var line = market.MainPanel.Objects.OfType<ChartPriceAlert>().Single();
                Assert.Equal(alert.Price, line.Price);

                // The bars close last at 158: the alert waits for the price to come from there to its own.
                double side = alert.Price >= 158 ? 1 : -1;
                feed(new Level1Quote(_instrument, alert.Price - side * 0.01, 1, DateTime.Now, true));
                Assert.Equal(0, hits);
                feed(new Level1Quote(_instrument, alert.Price + side * 0.01, 1, DateTime.Now, true));
                Assert.Equal(1, hits);
                Assert.Equal(PriceAlertState.Activated, line.State);
            }
        }

        /// <summary>
        /// The chart's alert line stays on the price panel when the chart paints its bars again for an indicator
        /// taken off.
        /// </summary>
        [Fact]
        public void AlertLineStaysWhenAnIndicatorIsTakenOff()
        {
            var chart = OpenChart();
            using ((IDisposable)chart)
            {
                var market = Market(chart);
                AddPriceAlert(market);
                chart.RemoveIndicator(chart.AddIndicator(new ValbeZa.Custom.SMA { Period = 4 }));

                Assert.Equal(alerts.PriceAlerts.Single().Price, market.MainPanel.Objects.OfType<ChartPriceAlert>().Single().Price);
            }
        }

        /// <summary>
        /// The alert's line dragged to another price moves the alert there; its cancel button removes the alert and
        /// the line.
        /// </summary>
        [Fact]
        public void AlertLineMovesAndCancelsItsAlert()
        {
            var chart = OpenChart();
            using ((IDisposable)chart)
            {
                var market = Market(chart);
                AddPriceAlert(market);
                chart.Draw2Image(false, false).Dispose();
                var panel = market.MainPanel;
                var line = panel.Objects.OfType<ChartPriceAlert>().Single();
                int y = Geometry.GetYByPrice(panel, line.Price);
                line.MouseTest(panel, panel, 100, y, MouseOperation.LeftDown);
                line.MouseTest(panel, panel, 100, y + 20, MouseOperation.Move);
                line.MouseTest(panel, panel, 100, y + 20, MouseOperation.LeftUp);
                Assert.Equal(Geometry.GetPriceByY(panel, y + 20), alerts.PriceAlerts.Single().Price, 6);

                line.MouseTest(panel, panel, panel.GetAxisRect().Left - 8, y + 20, MouseOperation.LeftDown);
                Assert.Empty(alerts.PriceAlerts);
                Assert.Empty(panel.Objects.OfType<ChartPriceAlert>());
            }
        }

        /// <summary>
        /// A chart keeps its id in the workspace, so its own alert is on it again when the workspace is restored, a
        /// chart of a chart group too (the group opens it again itself).
        /// </summary>
        [Fact]
        public void ChartsOwnAlertIsOnItAgainAfterTheWorkspaceIsRestored()
        {
            foreach (var grouped in new[] { false, true })
            {
                var manager = new ValbeZa.ChartManager.ChartManager();
                manager.Init(_core.Object);
                var chart = OpenChart(manager);
                chart.ChartGroup = grouped ? new Mock<IChartGroup>().Object : null;
                AddPriceAlert(Market(chart));
                var state = manager.SavePluginWorkspaceState(null);
                ((IDisposable)chart).Dispose();

                manager.RestorePluginState(state, null);
                var restored = grouped ? OpenChart(manager) : manager.AllCharts.Single();
                using ((IDisposable)restored)
                {
                    var market = Market(restored);
                    for (var wait = DateTime.Now.AddSeconds(20); (market.Panels.Count == 0 || !market.MainPanel.Objects.OfType<ChartPriceAlert>().Any()) && DateTime.Now < wait; System.Threading.Thread.Sleep(10))
                        Application.DoEvents();
                    Assert.Equal(alerts.PriceAlerts.Last().Price, market.MainPanel.Objects.OfType<ChartPriceAlert>().Single().Price);
                }
            }
        }
        /// <summary>
        /// A time alert of the alert manager stands on the chart as a time line at its time (while the bars reach
        /// it), moves with the alert and goes with it.
        /// </summary>
        [Fact]
        public void TimeAlertOfTheAlertManagerStandsOnTheChartAsATimeLine()
        {
            var chart = OpenChart();
            using ((IDisposable)chart)
            {
                var panel = Market(chart).MainPanel;
                var alert = alerts.AddTimeAlert(new TimeAlertParams { FirstOccuranceDate = new DateTime(2024, 1, 5), Reason = "five", IsActive = true });
                var line = panel.Objects.OfType<ChartTimeAlert>().Single();
                Assert.Equal(new DateTime(2024, 1, 5), line.X);
                Assert.True(line.IsVisible);
                Assert.Equal("five", line.Label);

                alerts.EditTimeAlert(alert, new TimeAlertParams { FirstOccuranceDate = new DateTime(2030, 1, 1), Reason = "later", IsActive = true });
                line = panel.Objects.OfType<ChartTimeAlert>().Single();
                Assert.False(line.IsVisible);

                alerts.RemoveTimeAlert(alert);
                Assert.Empty(panel.Objects.OfType<ChartTimeAlert>());
            }
        }
    }
}
