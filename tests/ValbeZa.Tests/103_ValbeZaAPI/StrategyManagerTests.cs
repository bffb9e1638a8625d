using System;
using System.Linq;
using System.Threading;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.RealtimeManager.SimulateDatafeed;
using ValbeZa.Tests.TradingManager;
using Xunit;

namespace ValbeZa.Tests.ValbeZaAPI
{
    public class StrategyManagerTests
    {
        /// <summary>
        /// A compiled strategy (buy when flat and a bar closes up) started by the core's strategy manager on a
        /// simulated account calculates its history bars without sending orders, and places the one buy its rule
        /// implies on the last bar, which the account fills. Then the last prices build bars: the one that closes
        /// down closes the trade. A strategy stopped with CloseTradesOnStop closes its trade.
        /// </summary>
        [Fact]
        public void StartedStrategyPlacesTheOrderOfItsRuleOnTheLastBarOnly()
        {
            var (core, instrument, quotes) = StrategyCoreWithQuoteAt101("Live");
            Assert.NotNull(core.StrategyManager);
            var bars = new BarStore(instrument, TimeFrame.Day1);
            var closes = new[] { 100, 101, 102, 101, 100, 101.0 };
            for (int i = 0; i < closes.Length; i++)
                bars.Add(new Bar(new DateTime(2026, 1, 1).AddDays(i), closes[i], closes[i], closes[i], closes[i], 100));

            var strategy = core.ApiManager.CreateStrategy("Live");
            strategy.CloseTradesOnStop = true;
            var running = core.StrategyManager.StartStrategy(instrument, TimeFrame.Day1, strategy, null, bars);

            Assert.NotNull(running);
            Assert.Same(running, core.StrategyManager.FindStrategies(null, instrument, TimeFrame.Day1).Single());
            var order = Assert.Single(core.TradingManager.RegisteredOrders);
            Assert.Equal((OrderDirection.Buy, OrderState.Filled, 1), (order.OrderDirection, order.State, order.Quantity));
            Assert.Equal(1, core.TradingManager.GetOpenedPosition(instrument).Quantity);
            Assert.False(core.StrategyManager.CanRunStrategy(null, instrument, TimeFrame.Day1, strategy));

            quotes.Quote(instrument, 100, DateTime.Today.AddDays(1));
            Assert.Equal(1, core.TradingManager.GetOpenedPosition(instrument).Quantity);
            quotes.Quote(instrument, 100, DateTime.Today.AddDays(2));
            Assert.Null(core.TradingManager.GetOpenedPosition(instrument));
            Assert.Equal(OrderDirection.Sell, core.TradingManager.RegisteredOrders.Last().OrderDirection);

            quotes.Quote(instrument, 101, DateTime.Today.AddDays(3));
            quotes.Quote(instrument, 101, DateTime.Today.AddDays(4));
            Assert.Equal(1, core.TradingManager.GetOpenedPosition(instrument).Quantity);
            Assert.True(core.StrategyManager.StopStrategy(running));
            Assert.Empty(core.StrategyManager.RunningStrategies);
            Assert.Null(core.TradingManager.GetOpenedPosition(instrument));
        }

        /// <summary>
        /// A live strategy's entry, which the simulated account fills while it is submitted, places the stop loss the
        /// strategy set up, as in a backtest.
        /// </summary>
        [Fact]
        public void LiveEntryFilledOnSubmitPlacesTheStopLoss()
        {
            var core = BacktesterTests.CompileStrategy("LiveStop", @"
        protected override void OnCalculate()
        {
            if (Trade.PositionType != PositionType.Flat) return;
            SetUpStopLoss(2);
            SubmitOrder(new StrategyOrderParameters { Direction = OrderDirection.Buy, Type = OrderType.Market, Quantity = 1, SignalName = ""Entry"" });
        }", "");
            var (_, instrument, _) = StrategyCoreWithQuoteAt101(core);

            core.StrategyManager.StartStrategy(instrument, TimeFrame.Day1, core.ApiManager.CreateStrategy("LiveStop"), null, TwoBars(instrument));

            Assert.Equal(1, core.TradingManager.GetOpenedPosition(instrument).Quantity);
            Assert.Contains(core.TradingManager.RegisteredOrders, o => o.Name == "Stop loss" && o.Type == OrderType.Stop && !o.IsOrderClosed);
        }

        /// <summary>
        /// A strategy whose CloseTradesOnStop the user turned off leaves its trade open when it is stopped.
        /// </summary>
        [Fact]
        public void StoppedStrategyWithoutCloseTradesOnStopKeepsItsTrade()
        {
            var (core, instrument, _) = StrategyCoreWithQuoteAt101("Keep");
            var bars = new BarStore(instrument, TimeFrame.Day1);
            bars.AddRange(new[] { 100, 101.0 }.Select((c, i) => new Bar(new DateTime(2026, 1, 1).AddDays(i), c, c, c, c, 100)));
            var strategy = core.ApiManager.CreateStrategy("Keep");
            strategy.CloseTradesOnStop = false;
            var running = core.StrategyManager.StartStrategy(instrument, TimeFrame.Day1, strategy, null, bars);
            Assert.Equal(1, core.TradingManager.GetOpenedPosition(instrument).Quantity);

            Assert.True(core.StrategyManager.StopStrategy(running));

            Assert.Equal(1, core.TradingManager.GetOpenedPosition(instrument).Quantity);
        }

        /// <summary>
        /// A started strategy is inited by its running strategy: once its background actions end, the manager tells
        /// the window that its history is loaded (the row repaints) and the running strategy raises HistoryLoaded.
        /// </summary>
        [Fact]
        public void StartedStrategyReportsItsHistoryLoaded()
        {
            var (core, instrument, _) = StrategyCoreWithQuoteAt101("Loaded");
            var manager = (ValbeZa.API.StrategyManager)core.StrategyManager;
            var changed = new ManualResetEventSlim();
            manager.RunningStrategyPropertyChanged += (s, e) => changed.Set();

            // Started off any UI thread, the background worker ends on a pool thread.
            var running = (ValbeZa.API.RunningStrategy)System.Threading.Tasks.Task.Run(() => manager.StartStrategy(instrument, TimeFrame.Day1, core.ApiManager.CreateStrategy("Loaded"), null, TwoBars(instrument))).Result;

            Assert.True(changed.Wait(5000));
            Assert.True(running.Inited);
        }

        /// <summary>
        /// With a statistics interval of one bar, the bar the strategy calculates live recalculates its statistics in
        /// the background: they count the trade that bar opened.
        /// </summary>
        [Fact]
        public void LiveBarRecalculatesTheStrategysStatistics()
        {
            var (core, instrument, _) = StrategyCoreWithQuoteAt101("Stats");
            var strategy = (ValbeZa.API.StrategyBase)core.ApiManager.CreateStrategy("Stats");
            strategy.AutoStatisticsCalculationIntervalBars = 1;

            core.StrategyManager.StartStrategy(instrument, TimeFrame.Day1, strategy, null, TwoBars(instrument));

            Assert.Equal(1, core.TradingManager.GetOpenedPosition(instrument).Quantity);
            for (int i = 0; i < 50 && strategy.AutoStatisticsCalculationProgress < 100; i++)
                Thread.Sleep(100);
            Assert.Equal((1, 100), (strategy.BacktestStatisticsResults.TotalTrades, strategy.AutoStatisticsCalculationProgress));
        }

        /// <summary>
        /// The manager numbers its strategies in start order, and the window's sort keeps that order.
        /// </summary>
        [Fact]
        public void StrategiesAreSortedInStartOrder()
        {
            var (core, instrument, _) = StrategyCoreWithQuoteAt101("Order");
            var manager = (ValbeZa.API.StrategyManager)core.StrategyManager;
            var first = manager.StartStrategy(instrument, TimeFrame.Day1, core.ApiManager.CreateStrategy("Order"), null, TwoBars(instrument));
            var second = manager.StartStrategy(instrument, TimeFrame.Minute1, core.ApiManager.CreateStrategy("Order"), null, TwoBars(instrument));

            manager.PerformStrategiesSort();

            Assert.True(first.Id < second.Id);
            Assert.Equal(new[] { first, second }, manager.GetRunningStrategies());
        }

        /// <summary>
        /// Stopping a running strategy tells the window once: a second Stop finds it stopped.
        /// </summary>
        [Fact]
        public void StrategyIsStoppedOnce()
        {
            var (core, instrument, _) = StrategyCoreWithQuoteAt101("Once");
            var manager = (ValbeZa.API.StrategyManager)core.StrategyManager;
            var running = (ValbeZa.API.RunningStrategy)manager.StartStrategy(instrument, TimeFrame.Day1, core.ApiManager.CreateStrategy("Once"), null, TwoBars(instrument));
            var stopped = 0;
            manager.RunningStrategyStopped += (s, e) => stopped++;

            Assert.True(manager.StopStrategy(running));
            running.Stop();

            Assert.Equal((1, true), (stopped, running.Disposed));
        }

        private static BarStore TwoBars(Instrument instrument)
        {
            var bars = new BarStore(instrument, TimeFrame.Day1);
            bars.AddRange(new[] { 100, 101.0 }.Select((c, i) => new Bar(new DateTime(2026, 1, 1).AddDays(i), c, c, c, c, 100)));
            return bars;
        }

        /// <summary>
        /// A core with the up/down strategy compiled under the given name, a quotes feed and the simulated account
        /// connected, and the instrument ABC quoted at 101.
        /// </summary>
        private static (ICore core, Instrument instrument, TradingManagerTests.QuotesDatafeed quotes) StrategyCoreWithQuoteAt101(string name)
        {
            return StrategyCoreWithQuoteAt101(BacktesterTests.CompileStrategy(name, BacktesterTests.UpDownRule, ""));
        }

        private static (ICore core, Instrument instrument, TradingManagerTests.QuotesDatafeed quotes) StrategyCoreWithQuoteAt101(ICore core)
        {
            var instrument = new Instrument(core) { Symbol = "ABC", Name = "ABC", PointValue = 1, NativeTickSize = 0.01 };
            var quotesConnection = new AccountConnection { ConnectionName = "Quotes", DatafeedManager = new TradingManagerTests.QuotesManager(core) };
            core.RealtimeManager.ConnectDatafeedAsync(quotesConnection, true, false).Wait();
            var quotes = (TradingManagerTests.QuotesDatafeed)core.RealtimeManager.GetDatafeed(quotesConnection);
            var simulation = (SimulationAccountDatafeedManager)core.GetPluginById(new Guid("037BEE7B-B47B-4f28-99D2-29DB1EEB8810"));
            core.RealtimeManager.ConnectDatafeedAsync(new AccountConnection { ConnectionName = "Paper", DatafeedManager = simulation }, true, false).Wait();
            quotes.Quote(instrument, 101);
            return (core, instrument, quotes);
        }
    }
}
