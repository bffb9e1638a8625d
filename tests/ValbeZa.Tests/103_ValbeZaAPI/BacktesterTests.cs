using System;
using System.IO;
using System.Linq;
using System.Threading;
using ValbeZa.API;
using ValbeZa.API.Backtesting;
using ValbeZa.API.Backtesting.DataStores;
using ValbeZa.Core;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Backtesting;
using Xunit;

namespace ValbeZa.Tests.ValbeZaAPI
{
    public class BacktesterTests
    {
        /// <summary>
        /// A user strategy compiled from source (buy when a bar closes up, close the long when a bar closes down) and
        /// backtested on given bars fills each order at the next bar's open, closes the trade left open at the last
        /// close, and its statistics sum the trades.
        /// </summary>
        [Fact]
        public void CompiledStrategyBacktestedOnBarsGivesTheTradesOfItsRule()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-backtest-" + Guid.NewGuid().ToString("N"));
            var core = new ACore();
            core.Load(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" });
            var scripts = core.ApiManager.SciptManager;
            scripts.UserProject.CreateStrategy("UpDown", @"using ValbeZa.API;
using ValbeZa.Custom;
using ValbeZa.Plugins;
namespace ValbeZa.UserCode
{
    public class UpDown : Strategy
    {
        bool isLong;
        protected override void OnCalculate()
        {
            if (ProcessingBarIndex < 1) return;
            if (!isLong && Close[0] > Close[1]) { SubmitOrder(new StrategyOrderParameters { Direction = OrderDirection.Buy, Type = OrderType.Market, Quantity = 1, SignalName = ""Up"" }); isLong = true; }
            else if (isLong && Close[0] < Close[1]) { CloseLongTrade(new StrategyOrderParameters { Type = OrderType.Market, SignalName = ""Down"" }); isLong = false; }
        }
    }
}
");
            Assert.DoesNotContain(scripts.Build().Errors.Cast<System.CodeDom.Compiler.CompilerError>(), e => !e.IsWarning);
            var strategy = core.ApiManager.CreateStrategy("UpDown");

            var instrument = new Instrument(core) { Symbol = "TEST", InstrumentType = InstrumentType.Stock };
            var bars = new BarStore(instrument, TimeFrame.Day1);
            double[,] oc = { { 100, 100 }, { 100, 101 }, { 102, 102 }, { 102, 101 }, { 100.5, 100 }, { 100, 101 }, { 101.5, 103 }, { 103, 102 } };
            for (int i = 0; i < oc.GetLength(0); i++)
                bars.Add(new Bar(new DateTime(2026, 1, 1).AddDays(i), oc[i, 0], Math.Max(oc[i, 0], oc[i, 1]), Math.Min(oc[i, 0], oc[i, 1]), oc[i, 1], 100));

            var settings = new BacktestingSettings { OpenTradeAtEndHandleMode = BacktestingOpenTradeAtEndHandleMode.Close };
            var statistics = new StatisticHandler();
            var backtester = new Backtester(core, (IStrategy)strategy, settings, new HistoryBarsDataStore(bars), new TradingProcessor(), statistics);
            var done = new ManualResetEventSlim();
            BacktestingStateEventArgs end = null;
            backtester.StateChanged += (s, e) => { end = e; done.Set(); };
            backtester.Start();
            Assert.True(done.Wait(TimeSpan.FromSeconds(30)));
            Assert.Null(end.Exception);
            Assert.Equal(BacktestingState.Done, end.State);

            var result = (BacktestStatisticResult)statistics.GenerateResult();
            Assert.Equal(new[] { (102.0, 100.5), (101.5, 102.0) }, result.ClosedTrades.Select(t => (t.EntryPrice, t.ExitPrice)).ToArray());
            Assert.Equal(new[] { bars[4].Timestamp, bars[7].Timestamp }, result.ClosedTrades.Select(t => t.LastChangeDateTime).ToArray());
            Assert.All(result.ClosedTrades, t => Assert.Equal(PositionType.Long, t.OriginType));
            Assert.Equal(result.ClosedTrades.Sum(t => t.ClosedProfitLoss), result.NetProfit, 6);
            Assert.Equal(1, result.WinningTrades);
            Assert.Equal(1, result.LosingTrades);
            Assert.True(result.ClosedTrades[0].ClosedProfitLoss < 0 && result.ClosedTrades[1].ClosedProfitLoss > 0);
            Assert.Equal(4, ((IBacktestStatisticResult)result).Executions.Count);
        }
    }
}
