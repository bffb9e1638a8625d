using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DRASALIA;
using Moq;
using ValbeZa.ChartManager;
using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.ChartManager
{
    /// <summary>
    /// A chart template that shows the quick trader puts it on the chart's price panel; its levels are the
    /// instrument's order book, and a second click on its buy frame (the first opens its editors) buys the quick
    /// trader's quantity of the chart's instrument at market.
    /// </summary>
    public class ChartQuickTraderTests : ChartTestBase
    {
        public ChartQuickTraderTests()
        {
            var options = new Mock<IValbeZaOptions>();
            options.Setup(o => o.ProgramFilesPath).Returns(AppDomain.CurrentDomain.BaseDirectory);
            _core.Setup(c => c.Options).Returns(options.Object);
        }

        /// <summary>
        /// The template's quick trader settings minimize the box to its button, and the chart's template keeps them.
        /// </summary>
        [Fact]
        public void TemplatesQuickTraderSettingsApplyAndAreKept()
        {
            var previous = CoreInstanse.Current;
            CoreInstanse.SetCore(_core.Object);
            try
            {
                var chart = OpenChart();
                chart.ApplyTemplate(new ChartTemplateItem { ShowQuickTrader = true, QuickTraderSettings = new QuickTraderSettings { MinimizeQuickTraderBoxInChart = true, PriceLevels = 5 } });
                chart.Draw2Image(false, false).Dispose();
                var trader = ((Control)chart).Controls.OfType<MarketChart>().Single().MainPanel.Objects.OfType<ChartQuickTrader>().Single();
                Assert.Equal(new System.Drawing.Size(20, 20), trader.Bound.Size);
                var kept = ((ChartTemplateItem)chart.GetTemplate()).QuickTraderSettings;
                Assert.True(kept.MinimizeQuickTraderBoxInChart);
                Assert.Equal(5, kept.PriceLevels);
            }
            finally
            {
                CoreInstanse.SetCore(previous);
            }
        }

        [Fact]
        public void QuickTraderOnTheChartBuysItsQuantityAtMarket()
        {
            var trading = new Mock<ITradingManager>();
            trading.Setup(t => t.CanTrade(_instrument)).Returns(true);
            Order4Place sent = null;
            trading.Setup(t => t.SubmitOrder(It.IsAny<Order4Place>(), true)).Callback<Order4Place, bool>((o, m) => sent = o);
            _core.Setup(c => c.TradingManager).Returns(trading.Object);
            Level2SubscribeDelegate book = null;
            var realtime = new Mock<IRealtimeManager>();
            realtime.Setup(r => r.SubscribeLevel2(_instrument, It.IsAny<Level2SubscribeDelegate>())).Callback<IInstrument, Level2SubscribeDelegate>((i, d) => book = d);
            _core.Setup(c => c.RealtimeManager).Returns(realtime.Object);
            var previous = CoreInstanse.Current;
            CoreInstanse.SetCore(_core.Object);
            try
            {
                var chart = OpenChart();
                Assert.False(chart.QuickTrader.Active);
                chart.ApplyTemplate(new ChartTemplateItem { ShowQuickTrader = true });
                chart.QuickTrader.Quantity = 3;
                book(new DatafeedLevel2Update { Instrument = _instrument, Price = 157.5, Size = 200, UpdateType = Level2UpdateType.Bid });
                book(new DatafeedLevel2Update { Instrument = _instrument, Price = 158.5, Size = 100, UpdateType = Level2UpdateType.Ask });
                chart.Draw2Image(false, false).Dispose();

                var market = ((Control)chart).Controls.OfType<MarketChart>().Single();
                var trader = market.MainPanel.Objects.OfType<ChartQuickTrader>().Single();
                Assert.True(chart.QuickTrader.Active);
                Assert.Equal(157.5, trader.BidPrice);
                Assert.Equal(158.5, trader.AskPrice);
                for (int click = 0; click < 2; click++)
                    foreach (var handler in new[] { "OnMouseDown", "OnMouseUp" })
                        typeof(MarketChart).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance)
                            .Invoke(market, new object[] { new MouseEventArgs(MouseButtons.Left, 1, trader.Bound.Left + 20, trader.Bound.Top + 40, 0) });

                Assert.Equal(OrderDirection.Buy, sent.OrderDirection);
                Assert.Equal(OrderType.Market, sent.Type);
                Assert.Equal(3, sent.Quantity);
                Assert.Same(_instrument, sent.Instrument);
            }
            finally
            {
                CoreInstanse.SetCore(previous);
            }
        }
    }
}
