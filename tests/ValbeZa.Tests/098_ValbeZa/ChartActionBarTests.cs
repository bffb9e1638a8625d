using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Moq;
using ValbeZa.Custom;
using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.ChartManager
{
    public class ChartActionBarTests : ChartTestBase
    {
        /// <summary>
        /// The chart's action bar shows the quick indicators after the buy and sell buttons; a click on the SMA
        /// button puts an SMA on the chart, a second click takes it off.
        /// </summary>
        [Fact]
        public void IndicatorButtonOfTheActionBarPutsTheIndicatorOnTheChartAndTakesItOff()
        {
            var api = new Mock<IApiManager>();
            api.Setup(a => a.Indicator).Returns(new[] { typeof(SMA) });
            api.Setup(a => a.CreateIndicator("SMA")).Returns(() => new SMA { Period = 4 });
            _core.Setup(c => c.ApiManager).Returns(api.Object);
            var chart = OpenChart();
            using ((IDisposable)chart)
            {
                var bar = ((Control)chart).Controls.Cast<Control>().Single(c => c.GetType().Name == "ActionBarControl");
                Assert.True(bar.Visible && bar.Dock == DockStyle.Top);

                // The buy and sell buttons take the first 88 pixels; the SMA button follows.
                Click(bar, 95, 10);
                Assert.IsType<SMA>(chart.Indicators.Single());
                Click(bar, 95, 10);
                Assert.Empty(chart.Indicators);
            }
        }

        /// <summary>
        /// The action bar's Buy sends a market buy of the chart's instrument through the trading manager, but only
        /// when the trading manager can trade the instrument.
        /// </summary>
        [Fact]
        public void BuyButtonOfTheActionBarSendsAMarketOrderThroughTheTradingManager()
        {
            var trading = new Mock<ITradingManager>();
            _core.Setup(c => c.TradingManager).Returns(trading.Object);
            var chart = OpenChart();
            using ((IDisposable)chart)
            {
                var bar = ((Control)chart).Controls.Cast<Control>().Single(c => c.GetType().Name == "ActionBarControl");
                Click(bar, 10, 10);
                trading.Verify(t => t.SubmitOrder(It.IsAny<Order4Place>(), It.IsAny<bool>()), Times.Never());

                trading.Setup(t => t.CanTrade(_instrument)).Returns(true);
                System.Threading.Thread.Sleep(600);
                Click(bar, 10, 10);
                trading.Verify(t => t.SubmitOrder(It.Is<Order4Place>(o => o.Instrument == _instrument && o.OrderDirection == OrderDirection.Buy && o.Type == OrderType.Market), true), Times.Once());
            }
        }

        /// <summary>
        /// The action bar's Buy and Sell are greyed while the trading manager can't trade the chart's instrument, and
        /// drawn in black once it can.
        /// </summary>
        [Fact]
        public void BuyAndSellOfTheActionBarAreGreyedWhileTheChartCannotTradeItsInstrument()
        {
            var trading = new Mock<ITradingManager>();
            _core.Setup(c => c.TradingManager).Returns(trading.Object);
            var chart = OpenChart();
            using ((IDisposable)chart)
            {
                var bar = ((Control)chart).Controls.Cast<Control>().Single(c => c.GetType().Name == "ActionBarControl");
                Assert.True(DarkestOfTheBuySellButtons(bar) > 100);
                trading.Setup(t => t.CanTrade(_instrument)).Returns(true);
                Assert.True(DarkestOfTheBuySellButtons(bar) < 60);
            }
        }

        /// <summary>
        /// A broker account that connects while the chart is open (the trading manager takes it in off the GUI thread,
        /// as the realtime manager connects it) repaints the action bar, so Buy and Sell turn active at once.
        /// </summary>
        [Fact]
        public void ActionBarRepaintsWhenAnAccountConnects()
        {
            var trading = new ValbeZa.TradingManager.TradingManager();
            trading.Init(_core.Object);
            _core.Setup(c => c.TradingManager).Returns(trading);
            var chart = OpenChart();
            using (var form = new Form { Size = new Size(700, 500) })
            {
                form.Controls.Add((Control)chart);
                form.Show();
                var bar = ((Control)chart).Controls.Cast<Control>().Single(c => c.GetType().Name == "ActionBarControl");
                for (var wait = DateTime.Now.AddSeconds(1); DateTime.Now < wait; System.Threading.Thread.Sleep(10))
                    Application.DoEvents();
                var paints = 0;
                bar.Paint += (s, e) => paints++;

                System.Threading.Tasks.Task.Run(() => trading.AddDatafeed(new Mock<IDatafeedOrders>().Object)).Wait();
                for (var wait = DateTime.Now.AddSeconds(5); paints == 0 && DateTime.Now < wait; System.Threading.Thread.Sleep(10))
                    Application.DoEvents();
                Assert.True(trading.CanTrade(_instrument));
                Assert.NotEqual(0, paints);
            }
        }

        private static int DarkestOfTheBuySellButtons(Control bar)
        {
            using (var image = new Bitmap(bar.Width, bar.Height))
            {
                bar.DrawToBitmap(image, new Rectangle(Point.Empty, bar.Size));
                // The buy and sell buttons take the first 88 pixels.
                return Enumerable.Range(2, 84).SelectMany(x => Enumerable.Range(2, bar.Height - 4).Select(y => image.GetPixel(x, y)))
                    .Min(p => (p.R + p.G + p.B) / 3);
            }
        }

        /// <summary>
        /// An orders template on the action bar places its orders and price alerts at their distances from the
        /// chart's last price (158).
        /// </summary>
        [Fact]
        public void OrdersTemplateButtonOfTheActionBarPlacesItsOrdersAndAlerts()
        {
            var templates = new Mock<ITemplateManager>();
            templates.Setup(t => t.GetTemplates("OrdersTemplates")).Returns(new[] { "Bracket" });
            templates.Setup(t => t.LoadTemplate("OrdersTemplates", "Bracket")).Returns(new ValbeZa.ChartManager.OrdersTemplateItem
            {
                Orders = { new ValbeZa.ChartManager.OrdersTemplateOrder { Direction = OrderDirection.Buy, Type = OrderType.Limit, Quantity = 2, PriceOffset = -5, StopPriceOffset = double.NaN } },
                PriceAlertOffsets = { 10 }
            });
            var trading = new Mock<ITradingManager>();
            var alerts = new Mock<IAlertManager>();
            _core.Setup(c => c.TemplateManager).Returns(templates.Object);
            _core.Setup(c => c.TradingManager).Returns(trading.Object);
            _core.Setup(c => c.AlertManager).Returns(alerts.Object);
            var manager = new ValbeZa.ChartManager.ChartManager();
            manager.Init(_core.Object);
            _core.Setup(c => c.ChartManager).Returns(manager);
            var chart = OpenChart(manager);
            using ((IDisposable)chart)
            {
                var bar = ((Control)chart).Controls.Cast<Control>().Single(c => c.GetType().Name == "ActionBarControl");
                // The template's button follows the buy and sell buttons.
                Click(bar, 95, 10);
                trading.Verify(t => t.SubmitOrder(It.Is<Order4Place>(o => o.OrderDirection == OrderDirection.Buy && o.Type == OrderType.Limit && o.Quantity == 2 && o.Price == 153 && o.StopPrice == 0), true), Times.Once());
                alerts.Verify(a => a.AddPriceAlert(It.Is<PriceAlertParams>(p => p.Price == 168 && p.Instrument == _instrument)), Times.Once());
            }
        }

        /// <summary>
        /// The entry signals that a strategy sets on its chart stand on the action bar in place of the plain buy and
        /// sell; a click on one goes to the chart's strategy through the strategy manager, with no order of its own.
        /// </summary>
        [Fact]
        public void BuyOfAStrategysSignalOnTheActionBarGoesToTheStrategy()
        {
            var trading = new Mock<ITradingManager>();
            trading.Setup(t => t.CanTrade(_instrument)).Returns(true);
            _core.Setup(c => c.TradingManager).Returns(trading.Object);
            var chart = OpenChart();
            using ((IDisposable)chart)
            {
                var running = new Mock<IRunningStrategy>().Object;
                var strategies = new Mock<IStrategyManager>();
                strategies.Setup(m => m.StartStrategy(It.IsAny<IInstrument>(), It.IsAny<ITimeFrame>(), It.IsAny<IStrategy>(), chart, It.IsAny<IBarStore>())).Returns(running);
                _core.Setup(c => c.StrategyManager).Returns(strategies.Object);
                chart.StartStrategy(new Mock<IStrategy>().Object);
                var signal = new ChartBuySellEntrySignalDesc("Breakout");
                new ValbeZa.API.Chart(chart, null).SetBuySellActions(new[] { signal });

                var bar = (ActionBarControls.ActionBarControl)((Control)chart).Controls.Cast<Control>().Single(c => c.GetType().Name == "ActionBarControl");
                Assert.Same(signal, bar.BuySellItems.Single().Desc);
                Click(bar, 10, 10);
                strategies.Verify(m => m.ProcessChartBuySellAction(running, chart, signal, ChartBuySellAction.Buy), Times.Once());
                trading.Verify(t => t.SubmitOrder(It.IsAny<Order4Place>(), It.IsAny<bool>()), Times.Never());
            }
        }

        private static void Click(Control bar, int x, int y)
        {
            foreach (var step in new[] { Tuple.Create("OnMouseMove", MouseButtons.None), Tuple.Create("OnMouseDown", MouseButtons.Left), Tuple.Create("OnMouseUp", MouseButtons.Left) })
                typeof(Control).GetMethod(step.Item1, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(bar, new object[] { new MouseEventArgs(step.Item2, 1, x, y, 0) });
        }
    }
}
