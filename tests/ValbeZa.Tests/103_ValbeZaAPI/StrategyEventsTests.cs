using System;
using System.Collections.Generic;
using System.Linq;
using ValbeZa.Custom;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.RealtimeManager.SimulateDatafeed;
using ValbeZa.Tests.ChartManager;
using ValbeZa.Tests.TradingManager;
using Xunit;

namespace ValbeZa.Tests.ValbeZaAPI
{
    public class StrategyEventsTests : ChartTestBase
    {
        /// <summary>
        /// A compiled strategy started by the core's strategy manager places a limit buy on its last bar. Each quote of
        /// its instrument reaches its OnLevel1; the quote that reaches the limit fills it, and the strategy hears its
        /// order's new state (OnOrderChanged) and its trade (OnTradeChanged).
        /// </summary>
        [Fact]
        public void RunningStrategyHearsItsQuotesItsOrderAndItsTrade()
        {
            var core = BacktesterTests.CompileStrategy("Listener", @"
        private IOrder _dip;
        public readonly System.Collections.Generic.List<string> Heard = new System.Collections.Generic.List<string>();
        protected override void OnCalculate()
        {
            if (_dip == null)
                _dip = SubmitOrder(new StrategyOrderParameters { Direction = OrderDirection.Buy, Type = OrderType.Limit, Quantity = 1, Price = 99, SignalName = ""Dip"" });
        }
        protected override void OnLevel1(Level1Args e) { Heard.Add(""quote "" + e.LastPrice); }
        protected override void OnOrderChanged(IOrder order) { Heard.Add(order.Name + "" "" + order.OrderState); }
        protected override void OnTradeChanged(ITrade trade) { Heard.Add(""trade "" + trade.PositionType + "" "" + trade.Quantity); }", "");
            var instrument = new Instrument(core) { Symbol = "ABC", Name = "ABC", PointValue = 1, NativeTickSize = 0.01 };
            var quotesConnection = new AccountConnection { ConnectionName = "Quotes", DatafeedManager = new TradingManagerTests.QuotesManager(core) };
            core.RealtimeManager.ConnectDatafeedAsync(quotesConnection, true, false).Wait();
            var quotes = (TradingManagerTests.QuotesDatafeed)core.RealtimeManager.GetDatafeed(quotesConnection);
            var simulation = (SimulationAccountDatafeedManager)core.GetPluginById(new Guid("037BEE7B-B47B-4f28-99D2-29DB1EEB8810"));
            core.RealtimeManager.ConnectDatafeedAsync(new AccountConnection { ConnectionName = "Paper", DatafeedManager = simulation }, true, false).Wait();
            quotes.Quote(instrument, 100);
            var bars = new BarStore(instrument, TimeFrame.Day1);
            for (int i = 0; i < 3; i++)
                bars.Add(new Bar(new DateTime(2026, 1, 1).AddDays(i), 100, 100, 100, 100, 100));
            var strategy = core.ApiManager.CreateStrategy("Listener");
            var heard = (List<string>)strategy.GetType().GetField("Heard").GetValue(strategy);

            Assert.NotNull(core.StrategyManager.StartStrategy(instrument, TimeFrame.Day1, strategy, null, bars));
            Assert.Equal(OrderState.Working, Assert.Single(core.TradingManager.RegisteredOrders).State);
            heard.Clear();
            quotes.Quote(instrument, 99.5);
            Assert.Equal(new[] { "quote 99.5" }, heard);
            quotes.Quote(instrument, 98.5);

            Assert.Equal(OrderState.Filled, core.TradingManager.RegisteredOrders.Single().State);
            Assert.Contains("Dip Filled", heard);
            Assert.Contains("trade Long 1", heard);
            Assert.Equal("quote 98.5", heard.Last());
        }

        /// <summary>
        /// A running strategy that holds no position reads its Trade as the flat, empty trade of its own instrument.
        /// </summary>
        [Fact]
        public void FlatStrategyReadsTheEmptyTradeOfItsInstrument()
        {
            var core = BacktesterTests.CompileStrategy("Flat", @"
        public string Seen;
        protected override void OnCalculate() { Seen = Trade.Instrument?.Symbol + "" "" + Trade.PositionType + "" "" + Trade.Quantity; }", "");
            var instrument = new Instrument(core) { Symbol = "ABC", Name = "ABC", PointValue = 1, NativeTickSize = 0.01 };
            core.RealtimeManager.ConnectDatafeedAsync(new AccountConnection { ConnectionName = "Quotes", DatafeedManager = new TradingManagerTests.QuotesManager(core) }, true, false).Wait();
            var simulation = (SimulationAccountDatafeedManager)core.GetPluginById(new Guid("037BEE7B-B47B-4f28-99D2-29DB1EEB8810"));
            core.RealtimeManager.ConnectDatafeedAsync(new AccountConnection { ConnectionName = "Paper", DatafeedManager = simulation }, true, false).Wait();
            var bars = new BarStore(instrument, TimeFrame.Day1);
            bars.Add(new Bar(new DateTime(2026, 1, 1), 100, 100, 100, 100, 100));
            var strategy = core.ApiManager.CreateStrategy("Flat");

            Assert.NotNull(core.StrategyManager.StartStrategy(instrument, TimeFrame.Day1, strategy, null, bars));
            Assert.Equal("ABC Flat 0", strategy.GetType().GetField("Seen").GetValue(strategy));
        }

        /// <summary>
        /// A strategy started on a chart shows an indicator there under a tag (AddIndicator, once for the tag however
        /// often it is asked), and takes it off again (RemoveIndicator).
        /// </summary>
        [Fact]
        public void StrategyShowsAndRemovesAnIndicatorOnItsChart()
        {
            var core = BacktesterTests.CompileStrategy("WithAverage", @"
        public int RemoveAt = -1;
        protected override void OnCalculate()
        {
            if (ProcessingBarIndex == RemoveAt)
                RemoveIndicator(""avg"");
            else
                AddIndicator(""avg"", new SMA { Period = 2 });
        }", "");
            var instrument = new Instrument(core) { Symbol = "ABC", Name = "ABC", PointValue = 1, NativeTickSize = 0.01 };
            core.RealtimeManager.ConnectDatafeedAsync(new AccountConnection { ConnectionName = "Quotes", DatafeedManager = new TradingManagerTests.QuotesManager(core) }, true, false).Wait();
            var simulation = (SimulationAccountDatafeedManager)core.GetPluginById(new Guid("037BEE7B-B47B-4f28-99D2-29DB1EEB8810"));
            core.RealtimeManager.ConnectDatafeedAsync(new AccountConnection { ConnectionName = "Paper", DatafeedManager = simulation }, true, false).Wait();
            var bars = new BarStore(instrument, TimeFrame.Day1);
            for (int i = 0; i < 4; i++)
                bars.Add(new Bar(new DateTime(2024, 1, 1).AddDays(i), 100 + i, 100 + i, 100 + i, 100 + i, 100));
            _core.Setup(c => c.StrategyManager).Returns(core.StrategyManager);
            var chart = OpenChart();
            using ((IDisposable)chart)
            {
                var strategy = core.ApiManager.CreateStrategy("WithAverage");
                strategy.GetType().GetField("RemoveAt").SetValue(strategy, 3);
                var running = core.StrategyManager.StartStrategy(instrument, TimeFrame.Day1, strategy, chart, bars);
                Assert.NotNull(running);
                Assert.Empty(chart.Indicators.OfType<SMA>());

                strategy = core.ApiManager.CreateStrategy("WithAverage");
                core.StrategyManager.StopStrategy(running);
                Assert.NotNull(core.StrategyManager.StartStrategy(instrument, TimeFrame.Day1, strategy, chart, bars));
                Assert.Equal(2, Assert.Single(chart.Indicators.OfType<SMA>()).Period);
            }
        }

        /// <summary>
        /// Stopping a running strategy stops it (its OnStop) and lets it release what it holds (its OnDispose), once.
        /// </summary>
        [Fact]
        public void StoppedStrategyStopsAndReleasesOnce()
        {
            var core = BacktesterTests.CompileStrategy("Releasing", @"
        public string Ended = """";
        protected override void OnCalculate() { }
        protected override void OnStop() { Ended += ""stop ""; }
        protected override void OnDispose() { Ended += ""dispose""; }", "");
            var instrument = new Instrument(core) { Symbol = "ABC", Name = "ABC", PointValue = 1, NativeTickSize = 0.01 };
            core.RealtimeManager.ConnectDatafeedAsync(new AccountConnection { ConnectionName = "Quotes", DatafeedManager = new TradingManagerTests.QuotesManager(core) }, true, false).Wait();
            var simulation = (SimulationAccountDatafeedManager)core.GetPluginById(new Guid("037BEE7B-B47B-4f28-99D2-29DB1EEB8810"));
            core.RealtimeManager.ConnectDatafeedAsync(new AccountConnection { ConnectionName = "Paper", DatafeedManager = simulation }, true, false).Wait();
            var bars = new BarStore(instrument, TimeFrame.Day1);
            bars.Add(new Bar(new DateTime(2026, 1, 1), 100, 100, 100, 100, 100));
            var strategy = core.ApiManager.CreateStrategy("Releasing");
            var running = core.StrategyManager.StartStrategy(instrument, TimeFrame.Day1, strategy, null, bars);
            var ended = strategy.GetType().GetField("Ended");
            Assert.Equal("", ended.GetValue(strategy));

            Assert.True(core.StrategyManager.StopStrategy(running));
            strategy.Dispose();

            Assert.Equal("stop dispose", ended.GetValue(strategy));
            Assert.True(((ValbeZa.API.ApiBase)strategy).Disposed);
        }
    }
}
