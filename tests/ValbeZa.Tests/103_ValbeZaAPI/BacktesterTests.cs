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
        /// Buy when flat and a bar closes up, close the long trade when a bar closes down.
        /// </summary>
        internal const string UpDownRule = @"
        protected override void OnCalculate()
        {
            if (ProcessingBarIndex < 1) return;
            if (Trade.PositionType == PositionType.Flat && Close[0] > Close[1]) SubmitOrder(new StrategyOrderParameters { Direction = OrderDirection.Buy, Type = OrderType.Market, Quantity = 1, SignalName = ""Up"" });
            else if (Trade.PositionType == PositionType.Long && Close[0] < Close[1]) CloseLongTrade(new StrategyOrderParameters { Type = OrderType.Market, SignalName = ""Down"" });
        }";

        /// <summary>
        /// A user strategy compiled from source (buy when flat and a bar closes up, close the long trade when a bar closes down) and
        /// backtested on given bars fills each order at the next bar's open, closes the trade left open at the last
        /// close, and its statistics sum the trades.
        /// </summary>
        [Fact]
        public void CompiledStrategyBacktestedOnBarsGivesTheTradesOfItsRule()
        {
            var result = Backtest("UpDown", UpDownRule, new double[,] { { 100, 100 }, { 100, 101 }, { 102, 102 }, { 102, 101 }, { 100.5, 100 }, { 100, 101 }, { 101.5, 103 }, { 103, 102 } });

            Assert.Equal(new[] { (102.0, 100.5), (101.5, 102.0) }, result.ClosedTrades.Select(t => (t.EntryPrice, t.ExitPrice)).ToArray());
            Assert.Equal(new[] { Day(4), Day(7) }, result.ClosedTrades.Select(t => t.LastChangeDateTime).ToArray());
            Assert.All(result.ClosedTrades, t => Assert.Equal(PositionType.Long, t.OriginType));
            Assert.Equal(result.ClosedTrades.Sum(t => t.ClosedProfitLoss), result.NetProfit, 6);
            Assert.Equal(1, result.WinningTrades);
            Assert.Equal(1, result.LosingTrades);
            Assert.True(result.ClosedTrades[0].ClosedProfitLoss < 0 && result.ClosedTrades[1].ClosedProfitLoss > 0);
            Assert.Equal(4, ((IBacktestStatisticResult)result).Executions.Count);
        }

        /// <summary>
        /// The stop loss (an amount of money on the trade) and profit target (percent) a strategy sets up are placed
        /// when its entry fills; the stop the bars reach first closes the trade at its level and cancels the target,
        /// which a later bar reaches; the strategy sees both fills with its orders and the position they leave.
        /// </summary>
        [Fact]
        public void StopLossFilledFirstClosesTheTradeAndCancelsTheTarget()
        {
            StrategyBase strategy;
            var result = Backtest("Bracket", @"
        protected override void OnCalculate()
        {
            if (ProcessingBarIndex != 1) return;
            SetUpStopLoss(2);
            SetUpProfitTarget(CalculationMode.Percent, 3);
            SubmitOrder(new StrategyOrderParameters { Direction = OrderDirection.Buy, Type = OrderType.Market, Quantity = 2, SignalName = ""Entry"" });
        }", new double[,] { { 100, 100 }, { 100, 100 }, { 100, 100.5 }, { 100.5, 99.5 }, { 99.5, 98.5 }, { 98.5, 104 }, { 104, 104 } }, out strategy);

            var trade = Assert.Single(result.ClosedTrades);
            Assert.Equal((100.0, 99.0, 2), (trade.EntryPrice, trade.ExitPrice, trade.Quantity));
            Assert.Equal(Day(4), trade.LastChangeDateTime);
            Assert.Equal(-2.0, result.NetProfit, 6);
            var orders = ((IBacktestStatisticResult)result).Orders;
            Assert.Equal(OrderState.Cancelled, orders.Single(o => o.Name == "Profit target").State);
            Assert.Equal(OrderState.Filled, orders.Single(o => o.Name == "Stop loss").State);
            Assert.Equal(new[] { ("Entry", PositionType.Long, 100.0), ("Stop loss", PositionType.Flat, 99.0) },
                strategy.Executions.Select(x => (x.Order.Name, x.PositionType, x.Price)).ToArray());
        }

        /// <summary>
        /// A trailing stop starts at its distance from the entry and follows each close up at that distance, never
        /// down; a market order closing the trade fills at the next open before the stop the same bar reaches, which
        /// is cancelled with the trade closed.
        /// </summary>
        [Fact]
        public void TrailStopFollowsTheClosesUpAndAMarketCloseFillsBeforeIt()
        {
            var result = Backtest("Trail", @"
        protected override void OnCalculate()
        {
            if (ProcessingBarIndex == 1)
            {
                SetUpTrailStop(CalculationMode.Price, 2);
                SubmitOrder(0, OrderDirection.Buy, OrderType.Market, 1, 0, 0, """", ""Entry"");
            }
            if (ProcessingBarIndex == 4) CloseLongTrade(new StrategyOrderParameters { Type = OrderType.Market, SignalName = ""Exit"" });
        }", new double[,] { { 100, 100 }, { 100, 100 }, { 100, 101 }, { 101, 105 }, { 105, 104 }, { 104, 102.5 }, { 102.5, 101 } });

            var trade = Assert.Single(result.ClosedTrades);
            Assert.Equal((100.0, 104.0, Day(5)), (trade.EntryPrice, trade.ExitPrice, trade.LastChangeDateTime));
            var stop = ((IBacktestStatisticResult)result).Orders.Single(o => o.Name == "Trail stop");
            Assert.Equal((103.0, OrderState.Cancelled), (stop.StopPrice, stop.State));
        }

        /// <summary>
        /// A stop the strategy places itself (the isLong/mode/type form of SubmitOrder) and moves up to a tick under each
        /// bar's low (ReplaceOrder) stops the trade out at its last moved level, not the one it was placed at.
        /// </summary>
        [Fact]
        public void StopMovedUpEachBarStopsTheTradeOutAtTheMovedLevel()
        {
            var result = Backtest("MovedStop", @"
        IOrder stop;
        protected override void OnCalculate()
        {
            if (ProcessingBarIndex == 1) SubmitOrder(new StrategyOrderParameters { Direction = OrderDirection.Buy, Type = OrderType.Market, Quantity = 1, SignalName = ""Entry"" });
            else if (ProcessingBarIndex == 2) stop = SubmitOrder(false, OrderMode.Direct, OrderType.Stop, false, 1, 0, Low[0] - 1, ""Stop"", null, null, null, false);
            else if (stop != null && stop.IsOpened) ReplaceOrder(stop, 1, 0, Low[0] - 1);
        }", new double[,] { { 100, 100 }, { 100, 100 }, { 100, 102 }, { 102, 104 }, { 104, 106 }, { 106, 101 }, { 101, 101 } });

            var trade = Assert.Single(result.ClosedTrades);
            Assert.Equal((100.0, 103.0, Day(5)), (trade.EntryPrice, trade.ExitPrice, trade.LastChangeDateTime));
            var stop = ((IBacktestStatisticResult)result).Orders.Single(o => o.Name == "Stop");
            Assert.Equal((103.0, OrderState.Filled), (stop.StopPrice, stop.State));
        }

        /// <summary>
        /// A limit order the strategy cancels (CancelAllOrders) before the bars reach its price never fills.
        /// </summary>
        [Fact]
        public void CancelledLimitNeverFills()
        {
            var result = Backtest("CancelledLimit", @"
        protected override void OnCalculate()
        {
            if (ProcessingBarIndex == 1) SubmitOrder(new StrategyOrderParameters { Direction = OrderDirection.Buy, Type = OrderType.Limit, Quantity = 1, Price = 98, SignalName = ""Dip"" });
            if (ProcessingBarIndex == 2) CancelAllOrders();
        }", new double[,] { { 100, 100 }, { 100, 100 }, { 100, 99.5 }, { 99, 97 }, { 97, 97 } });

            Assert.Empty(result.ClosedTrades);
            Assert.Empty(((IBacktestStatisticResult)result).Executions);
            Assert.Equal(OrderState.Cancelled, ((IBacktestStatisticResult)result).Orders.Single(o => o.Name == "Dip").State);
        }

        /// <summary>
        /// An order goes out with the strategy's time in force (Day unless the strategy sets another) unless it says
        /// itself whether it lives until cancelled.
        /// </summary>
        [Fact]
        public void OrdersTakeTheStrategysTimeInForceUnlessTheyGiveTheirOwn()
        {
            StrategyBase strategy;
            var result = Backtest("Tif", @"
        public TimeInForce Initial;
        protected override void OnCalculate()
        {
            if (ProcessingBarIndex != 1) return;
            Initial = TimeInForce;
            TimeInForce = TimeInForce.Gtc;
            SubmitOrder(new StrategyOrderParameters { Direction = OrderDirection.Buy, Type = OrderType.Limit, Quantity = 1, Price = 50, SignalName = ""Strategy's"" });
            SubmitOrder(new StrategyOrderParameters { Direction = OrderDirection.Buy, Type = OrderType.Limit, Quantity = 1, Price = 50, SignalName = ""Own"", LiveUntilCancelled = false });
        }", new double[,] { { 100, 100 }, { 100, 100 }, { 100, 100 } }, out strategy);

            Assert.Equal(TimeInForce.Day, strategy.GetType().GetField("Initial").GetValue(strategy));
            var orders = ((IBacktestStatisticResult)result).Orders;
            Assert.Equal(TimeInForce.Gtc, orders.Single(o => o.Name == "Strategy's").Tif);
            Assert.Equal(TimeInForce.Day, orders.Single(o => o.Name == "Own").Tif);
        }

        /// <summary>
        /// A breakout pair the strategy ties in an OCO group: the buy stop the bars reach fills and cancels the sell stop,
        /// which a later bar would have reached; the orders see their group.
        /// </summary>
        [Fact]
        public void OcoGroupFillOfOneCancelsTheOther()
        {
            StrategyBase strategy;
            var result = Backtest("Breakout", @"
        protected override void OnCalculate()
        {
            if (ProcessingBarIndex != 1) return;
            var up = SubmitOrder(new StrategyOrderParameters { Direction = OrderDirection.Buy, Type = OrderType.Stop, Quantity = 1, StopPrice = 103, SignalName = ""Up"" });
            var down = SubmitOrder(new StrategyOrderParameters { Direction = OrderDirection.Sell, Type = OrderType.Stop, Quantity = 1, StopPrice = 97, SignalName = ""Down"" });
            CreateOCOGroup(new[] { up, down });
        }", new double[,] { { 100, 100 }, { 100, 100 }, { 100, 104 }, { 104, 96 }, { 96, 96 } }, out strategy);

            var trade = Assert.Single(result.ClosedTrades);
            Assert.Equal((103.0, 96.0, PositionType.Long), (trade.EntryPrice, trade.ExitPrice, trade.OriginType));
            var orders = ((IBacktestStatisticResult)result).Orders;
            Assert.Equal(OrderState.Cancelled, orders.Single(o => o.Name == "Down").State);
            Assert.Equal(new[] { "Up", "Down" }, strategy.Orders.First().OCOGroup.Select(o => o.Name).ToArray());
        }

        /// <summary>
        /// Orders submitted under one OCO id are linked the same way: the first to fill cancels the other.
        /// </summary>
        [Fact]
        public void OrdersSubmittedUnderOneOcoIdCancelEachOther()
        {
            var result = Backtest("BreakoutOcoId", @"
        protected override void OnCalculate()
        {
            if (ProcessingBarIndex != 1) return;
            SubmitOrder(0, OrderDirection.Sell, OrderType.Stop, 1, 0, 97, ""range"", ""Down"");
            SubmitOrder(0, OrderDirection.Buy, OrderType.Stop, 1, 0, 103, ""range"", ""Up"");
        }", new double[,] { { 100, 100 }, { 100, 100 }, { 100, 96 }, { 96, 104 }, { 104, 104 } });

            var trade = Assert.Single(result.ClosedTrades);
            Assert.Equal((97.0, 104.0, PositionType.Short), (trade.EntryPrice, trade.ExitPrice, trade.OriginType));
            Assert.Equal(OrderState.Cancelled, ((IBacktestStatisticResult)result).Orders.Single(o => o.Name == "Up").State);
        }

        /// <summary>
        /// In an ORO group a fill takes its quantity off the other orders: a target for half the trade fills, and the stop
        /// for the whole trade is left with the other half, so that it closes the trade without reversing it.
        /// </summary>
        [Fact]
        public void OroGroupFillReducesTheOtherOrders()
        {
            var result = Backtest("ScaleOut", @"
        protected override void OnCalculate()
        {
            if (ProcessingBarIndex != 1) return;
            SubmitOrder(new StrategyOrderParameters { Direction = OrderDirection.Buy, Type = OrderType.Market, Quantity = 2, SignalName = ""Entry"" });
            var target = SubmitOrder(new StrategyOrderParameters { Direction = OrderDirection.Sell, Type = OrderType.Limit, Quantity = 1, Price = 103, SignalName = ""Target"" });
            var stop = SubmitOrder(new StrategyOrderParameters { Direction = OrderDirection.Sell, Type = OrderType.Stop, Quantity = 2, StopPrice = 97, SignalName = ""Stop"" });
            CreateOROGroup(new[] { target, stop });
        }", new double[,] { { 100, 100 }, { 100, 100 }, { 100, 104 }, { 104, 96 }, { 96, 96 } });

            var trade = Assert.Single(result.ClosedTrades);
            Assert.Equal((100.0, 97.0, Day(3)), (trade.EntryPrice, trade.ExitPrice, trade.LastChangeDateTime));
            var stop = ((IBacktestStatisticResult)result).Orders.Single(o => o.Name == "Stop");
            Assert.Equal((1, OrderState.Filled), (stop.Quantity, stop.State));
        }

        /// <summary>
        /// The later orders of an IfDone group wait for its first: a target below the market waits until the entry above
        /// it fills, and a second group's target goes with its entry when the strategy cancels that.
        /// </summary>
        [Fact]
        public void IfDoneGroupHoldsItsLaterOrdersUntilTheFirstFills()
        {
            StrategyBase strategy;
            var result = Backtest("IfDone", @"
        IOrder never, orphan;
        public OrderState OrphanBeforeEnd;
        protected override void OnCalculate()
        {
            if (ProcessingBarIndex == 1)
            {
                var entry = SubmitOrder(new StrategyOrderParameters { Direction = OrderDirection.Buy, Type = OrderType.Stop, Quantity = 1, StopPrice = 103, SignalName = ""Entry"" });
                CreateIfDoneGroup(new[] { entry, SubmitOrder(new StrategyOrderParameters { Direction = OrderDirection.Sell, Type = OrderType.Limit, Quantity = 1, Price = 99, SignalName = ""Target"" }) });
                never = SubmitOrder(new StrategyOrderParameters { Direction = OrderDirection.Buy, Type = OrderType.Limit, Quantity = 1, Price = 50, SignalName = ""Never"" });
                orphan = SubmitOrder(new StrategyOrderParameters { Direction = OrderDirection.Sell, Type = OrderType.Limit, Quantity = 1, Price = 60, SignalName = ""Orphan"" });
                CreateIfDoneGroup(new[] { never, orphan });
            }
            if (ProcessingBarIndex == 2) never.CancelOrder();
            if (orphan != null) OrphanBeforeEnd = orphan.OrderState;
        }", new double[,] { { 100, 100 }, { 100, 100 }, { 100, 104 }, { 104, 105 }, { 105, 105 } }, out strategy);

            var trade = Assert.Single(result.ClosedTrades);
            Assert.Equal((103.0, 104.0, PositionType.Long), (trade.EntryPrice, trade.ExitPrice, trade.OriginType));
            Assert.Equal(Day(3), trade.LastChangeDateTime);
            Assert.Equal(OrderState.Cancelled, strategy.GetType().GetField("OrphanBeforeEnd").GetValue(strategy));
        }

        /// <summary>
        /// A strategy takes a scripted condition and a condition of the same user build by their names (the building
        /// blocks' GetScriptedCondition and GetCondition): each is set up over the strategy's bars, calculated up to its bar
        /// and kept for the next call, so the strategy trades as if it held their rules itself; an unknown name gives null.
        /// </summary>
        [Fact]
        public void StrategyTradesOnConditionsOfTheUserBuildTakenByName()
        {
            StrategyBase strategy;
            var result = Backtest("OnUpBar", @"
        public ScriptedConditionBase Taken;
        public bool UnknownIsNull;
        protected override void OnCalculate()
        {
            var up = GetScriptedCondition(""UpBar"");
            Taken = Taken ?? up;
            UnknownIsNull = GetScriptedCondition(""NoSuchCondition"") == null && GetCondition(""NoSuchCondition"") == null && ReferenceEquals(Taken, up);
            if (ProcessingBarIndex < 1) return;
            if (Trade.PositionType == PositionType.Flat && up.OutSeries[0] == 1) SubmitOrder(new StrategyOrderParameters { Direction = OrderDirection.Buy, Type = OrderType.Market, Quantity = 1, SignalName = ""Up"" });
            else if (Trade.PositionType == PositionType.Long && GetCondition(""DownBar"")[0] == 1) CloseLongTrade(new StrategyOrderParameters { Type = OrderType.Market, SignalName = ""Down"" });
        }", new double[,] { { 100, 100 }, { 100, 101 }, { 102, 102 }, { 102, 101 }, { 100.5, 100 }, { 100, 101 }, { 101.5, 103 }, { 103, 102 } }, out strategy, @"
    public class UpBar : ScriptedCondition
    {
        protected override void OnInit() { Add(new OutputDescriptor(System.Drawing.Color.Green, ""Occurred"")); }
        protected override void OnCalculate() { OutSeries.Set(ProcessingBarIndex < 1 ? 0 : Math.Sign(InSeries[0] - InSeries[1])); }
    }
    public class DownBar : ScanBase
    {
        protected override void OnCalculate() { OutSeries.Set(ProcessingBarIndex > 0 && InSeries[0] < InSeries[1]); }
    }");

            Assert.Equal(new[] { (102.0, 100.5), (101.5, 102.0) }, result.ClosedTrades.Select(t => (t.EntryPrice, t.ExitPrice)).ToArray());
            Assert.True((bool)strategy.GetType().GetField("UnknownIsNull").GetValue(strategy));
        }

        /// <summary>
        /// A strategy holding each trade two bars (BarsCountFromTradeOpen) and waiting two bars after one closed
        /// (BarsCountFromTradeClose) trades as that rule says; its performance keeps the closed trades (all, long,
        /// winning, losing, with their profit, largest winner and loser and draw-down) and its trades and positions list
        /// them.
        /// </summary>
        [Fact]
        public void StrategyCountsBarsFromItsTradesAndKeepsTheirPerformance()
        {
            StrategyBase strategy;
            var result = Backtest("Hold", @"
        public int MostPositions;
        protected override void OnCalculate()
        {
            MostPositions = Math.Max(MostPositions, Positions.Count);
            if (Trade.PositionType == PositionType.Flat && (BarsCountFromTradeClose() == -1 || BarsCountFromTradeClose() >= 2)) SubmitOrder(new StrategyOrderParameters { Direction = OrderDirection.Buy, Type = OrderType.Market, Quantity = 1, SignalName = ""In"" });
            else if (BarsCountFromTradeOpen() == 2) CloseLongTrade(new StrategyOrderParameters { Type = OrderType.Market, SignalName = ""Out"" });
        }", new double[,] { { 100, 100 }, { 100, 101 }, { 102, 102 }, { 102, 101 }, { 100.5, 100 }, { 100, 101 }, { 101.5, 103 }, { 103, 102 } }, out strategy);

            Assert.Equal(new[] { (100.0, 100.5), (103.0, 102.0) }, result.ClosedTrades.Select(t => (t.EntryPrice, t.ExitPrice)).ToArray());
            var all = strategy.Performance.AllTrades;
            Assert.Equal(new[] { (100.0, 100.5), (103.0, 102.0) }, all.Select(t => (t.EntryPrice, t.ExitPrice)).ToArray());
            Assert.Equal(2, strategy.Performance.LongTrades.Count);
            Assert.Equal(0, strategy.Performance.ShortTrades.Count);
            Assert.Equal(0.5, Assert.Single(strategy.Performance.WinningTrades).ClosedProfitLoss, 6);
            Assert.Equal(-1.0, Assert.Single(strategy.Performance.LosingTrades).ClosedProfitLoss, 6);
            var currency = all.TradesPerformance.Currency;
            Assert.Equal((-0.5, 0.5, -1.0, 1.0), (Math.Round(currency.CumProfit, 6), currency.LargestWinner, currency.LargestLoser, Math.Round(currency.DrawDown, 6)));
            Assert.Equal((0.5, -1.0), (all.TradesPerformance.GrossProfit, all.TradesPerformance.GrossLoss));
            Assert.Equal(all.Select(t => t.Id), strategy.Trades.Select(t => t.Id));
            Assert.Equal(0, strategy.Positions.Count);
            Assert.Equal(1, (int)strategy.GetType().GetField("MostPositions").GetValue(strategy));
        }

        /// <summary>
        /// The runner the provider makes for bars files backtests a copy of the strategy on each instrument, each copy on
        /// the bars of the instrument's file under the root path; the result set holds each run's trades, and finds a trade's orders
        /// and executions and the trade of an execution.
        /// </summary>
        [Fact]
        public void RunnerBacktestsTheStrategyOnEachInstrumentIntoOneResultSet()
        {
            var core = CompileStrategy("Runner", UpDownRule, "");
            var bars = new[] { Bars(core, "AAA", new double[,] { { 100, 100 }, { 100, 101 }, { 102, 102 }, { 102, 101 }, { 100.5, 100 } }),
                Bars(core, "BBB", new double[,] { { 50, 50 }, { 50, 49 }, { 49, 51 }, { 52, 53 }, { 54, 52 }, { 51, 50 } }) };
            var folder = Path.GetDirectoryName(Csv(bars[0]));
            File.Copy(Csv(bars[1]), Path.Combine(folder, "BBB.csv"));
            File.Move(Path.Combine(folder, "AAA.csv.tmp"), Path.Combine(folder, "AAA.csv"));
            var runner = new BacktestRunnerProvider(core).CreateRunner(core.ApiManager.CreateStrategy("Runner"), new BacktestingSettings(), BacktestingDataSourceType.FileWithBars,
                bars.Select(x => x.Instrument), TimeFrame.Day1, new BacktestRunnerProvider.FilesSourceParameters { Path = folder });
            var done = new ManualResetEventSlim();
            runner.ResultSetChanged += (s, e) => { if (e.State == BacktestingState.Done) done.Set(); };
            runner.Start();
            Assert.True(done.Wait(TimeSpan.FromSeconds(30)));

            var set = runner.ResultSet;
            Assert.Equal(new[] { (102.0, 100.5), (52.0, 51.0) }, set.Cast<BacktestStatisticResult>().OrderBy(r => r.ClosedTrades[0].Instrument.Symbol)
                .Select(r => (Assert.Single(r.ClosedTrades).EntryPrice, r.ClosedTrades[0].ExitPrice)).ToArray());
            var trade = set.Cast<BacktestStatisticResult>().SelectMany(r => r.ClosedTrades).Single(t => t.Instrument.Symbol == "BBB");
            Assert.Same(trade, set.GetTrade(trade.Id));
            var orders = set.GetTradeOrders(trade).ToList();
            Assert.Equal(new[] { "Up", "Down" }, orders.Select(o => o.Name));
            var exit = Assert.Single(set.GetExecutions(orders[1].Id));
            Assert.Equal((51.0, trade.Id), (exit.Price, set.GetTradeIdByExecutionId(exit.Id)));
            Assert.Empty(set.GetOpenedTrades());
        }

        /// <summary>
        /// The runner the provider makes for a ticks file (the window's ticks file type) builds the run's daily bars from
        /// the file's ticks; the rule calculates a bar once the first tick of the next day completes it, and its order
        /// fills at that tick; the trade left open is closed at the last bar's close.
        /// </summary>
        [Fact]
        public void TicksFileBacktestCalculatesTheBarsTheTicksBuildAndFillsAtTheNextTick()
        {
            var core = CompileStrategy("Ticks", UpDownRule, "");
            var days = new[] { new[] { 100, 100.5, 100 }, new[] { 100.2, 101 }, new[] { 101.5, 102 }, new[] { 102.2, 101 }, new[] { 100.8, 100 }, new[] { 100.1, 100.6 }, new[] { 100.9, 101.4 } };
            var path = Path.Combine(Path.GetTempPath(), "valbeza-ticks-" + Guid.NewGuid().ToString("N") + ".csv");
            File.WriteAllLines(path, new[] { "Date,Time,Trade,Volume" }.Concat(days.SelectMany((day, i) => day.Select((price, j) => string.Format(System.Globalization.CultureInfo.InvariantCulture,
                "{0:yyyy-MM-dd},{1:00}:00:00Z,{2},10", Day(i), 10 + j, price)))));
            var instrument = new Instrument(core) { Symbol = "TICKS", InstrumentType = InstrumentType.Stock };
            var runner = new BacktestRunnerProvider(core).CreateRunner(core.ApiManager.CreateStrategy("Ticks"), new BacktestingSettings { OpenTradeAtEndHandleMode = BacktestingOpenTradeAtEndHandleMode.Close },
                BacktestingDataSourceType.FileWithTicks, new[] { instrument }, TimeFrame.Day1, new BacktestRunnerProvider.FilesSourceParameters { Path = path });
            Exception error = null;
            var done = new ManualResetEventSlim();
            runner.Error += (s, e) => error = e.Exception;
            runner.ResultSetChanged += (s, e) => { if (e.State == BacktestingState.Done) done.Set(); };
            runner.Start();
            Assert.True(done.Wait(TimeSpan.FromSeconds(30)));

            Assert.Null(error);
            var trades = runner.ResultSet.Cast<BacktestStatisticResult>().Single().ClosedTrades;
            Assert.Equal(new[] { (101.5, 100.8), (100.9, 101.4) }, trades.Select(t => (t.EntryPrice, t.ExitPrice)).ToArray());
            Assert.Equal(new[] { Day(4).AddHours(10), Day(6) }, trades.Select(t => t.LastChangeDateTime).ToArray());
        }

        internal static ACore CompileStrategy(string name, string members, string otherClasses)
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-backtest-" + Guid.NewGuid().ToString("N"));
            var core = new ACore();
            core.Load(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" });
            var scripts = core.ApiManager.SciptManager;
            scripts.UserProject.CreateStrategy(name, "using System;\nusing ValbeZa.API;\nusing ValbeZa.Custom;\nusing ValbeZa.Plugins;\nnamespace ValbeZa.UserCode\n{\n    public class " + name + " : Strategy\n    {" + members + "\n    }" + otherClasses + "\n}\n");
            Assert.DoesNotContain(scripts.Build().Errors.Cast<System.CodeDom.Compiler.CompilerError>(), e => !e.IsWarning);
            return core;
        }

        private static BarStore Bars(ICore core, string symbol, double[,] openClose)
        {
            var bars = new BarStore(new Instrument(core) { Symbol = symbol, InstrumentType = InstrumentType.Stock }, TimeFrame.Day1);
            for (int i = 0; i < openClose.GetLength(0); i++)
                bars.Add(new Bar(Day(i), openClose[i, 0], Math.Max(openClose[i, 0], openClose[i, 1]), Math.Min(openClose[i, 0], openClose[i, 1]), openClose[i, 1], 100));
            return bars;
        }

        /// <summary>
        /// Writes the bars to a CSV file (a new folder each, the file named after the symbol plus .tmp) and returns its path.
        /// </summary>
        private static string Csv(BarStore bars)
        {
            var path = Path.Combine(Path.GetTempPath(), "valbeza-bars-" + Guid.NewGuid().ToString("N"), bars.Instrument.Symbol + ".csv.tmp");
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllLines(path, new[] { "Date,Open,High,Low,Close,Volume" }.Concat(bars.Select(b => string.Format(System.Globalization.CultureInfo.InvariantCulture,
                "{0:yyyy-MM-ddTHH:mm:ssZ},{1},{2},{3},{4},{5}", b.Timestamp, b.Open, b.High, b.Low, b.Close, b.Volume))));
            return path;
        }

        /// <summary>
        /// A CSV bars file's columns are found by their headers (a date and a time column joined, no volume column
        /// giving -1) and its numbers read in the invariant culture.
        /// </summary>
        [Fact]
        public void CsvBarsFileIsParsedByItsHeaders()
        {
            var csv = "Time, Date,Close,Low,High,Open\n10:30:00Z,2026-01-02,101.5,99,\"1,102\",100\n";
            var bars = new CsvBarsParser().Parse(new MemoryStream(System.Text.Encoding.UTF8.GetBytes(csv)));

            var bar = Assert.Single(bars);
            Assert.Equal((new DateTime(2026, 1, 2, 10, 30, 0), 100.0, 1102.0, 99.0, 101.5, -1L), (bar.Timestamp, bar.Open, bar.High, bar.Low, bar.Close, bar.Volume));
        }

        /// <summary>
        /// Stopping a backtest whose history is still loading ends the run and stops the store's loading.
        /// </summary>
        [Fact]
        public void StopWhileLoadingEndsTheRunAndStopsTheStore()
        {
            var core = CompileStrategy("StopLoading", UpDownRule, "");
            var strategy = core.ApiManager.CreateStrategy("StopLoading");
            strategy.Tag = Bars(core, "TEST", new double[,] { { 100, 100 } }).Instrument;
            var store = new UnansweredBarsStore(core);
            var backtester = new Backtester(core, strategy, new BacktestingSettings(), store, new TradingProcessor(), new StatisticHandler());
            var done = new ManualResetEventSlim();
            backtester.StateChanged += (s, e) => done.Set();
            backtester.Start();
            Assert.True(store.Requested.Wait(TimeSpan.FromSeconds(30)));

            backtester.Stop();

            Assert.True(done.Wait(TimeSpan.FromSeconds(30)));
            Assert.Equal(BacktestingState.Done, backtester.State);
            Assert.True(store.Stopped);
        }

        /// <summary>
        /// A bars store whose history request is never answered.
        /// </summary>
        private sealed class UnansweredBarsStore : BarsDataStoreBase
        {
            public readonly ManualResetEventSlim Requested = new ManualResetEventSlim();
            public bool Stopped;

            public UnansweredBarsStore(ICore core) : base(core)
            {
            }

            protected override void ProcessRequest(DatafeedHistoryRequest dfRequest)
            {
                Requested.Set();
            }

            public override void Stop()
            {
                base.Stop();
                Stopped = true;
            }
        }

        /// <summary>
        /// The bars of two instruments whose times interleave are replayed one bar a step in time order.
        /// </summary>
        [Fact]
        public void BarsOfTwoInstrumentsAreReplayedInTimeOrder()
        {
            var first = Bars(null, "ONE", new double[,] { { 1, 1 }, { 1, 1 } });
            var second = new BarStore(new Instrument(null) { Symbol = "TWO" }, TimeFrame.Day1);
            second.AddRange(first.Select(b => new Bar(b.Timestamp.AddHours(12), 2, 2, 2, 2, 100)));
            var store = new AnsweringBarsStore(first, second);
            store.InitAsync(new[] { first, second }.Select(b => new BarsRequest(b.Instrument, TimeFrame.Day1, null, b.Count)), e => { });

            var steps = new System.Collections.Generic.List<DateTime>();
            while (store.PerformNextStep())
                steps.Add(store.Current.Timestamp);

            Assert.Equal(new[] { Day(0), Day(0).AddHours(12), Day(1), Day(1).AddHours(12) }, steps);
        }

        /// <summary>
        /// A bars store that answers each request with the bars of its instrument.
        /// </summary>
        private sealed class AnsweringBarsStore : BarsDataStoreBase
        {
            private readonly BarStore[] _bars;

            public AnsweringBarsStore(params BarStore[] bars) : base(null)
            {
                _bars = bars;
            }

            protected override void ProcessRequest(DatafeedHistoryRequest dfRequest)
            {
                ProcessBars(dfRequest, _bars.Single(b => Equals(b.Instrument, dfRequest.Instrument)).ToList());
            }
        }

        private static DateTime Day(int i)
        {
            return new DateTime(2026, 1, 1).AddDays(i);
        }

        /// <summary>
        /// Compiles the strategy's members in the user project, backtests it on bars of the given opens and closes
        /// with open trades closed at the end, and returns the run's statistics.
        /// </summary>
        private static BacktestStatisticResult Backtest(string name, string members, double[,] openClose)
        {
            StrategyBase strategy;
            return Backtest(name, members, openClose, out strategy);
        }

        private static BacktestStatisticResult Backtest(string name, string members, double[,] openClose, out StrategyBase strategy, string otherClasses = "")
        {
            var core = CompileStrategy(name, members, otherClasses);
            var bars = Bars(core, "TEST", openClose);

            var settings = new BacktestingSettings { OpenTradeAtEndHandleMode = BacktestingOpenTradeAtEndHandleMode.Close };
            var statistics = new StatisticHandler();
            strategy = (StrategyBase)core.ApiManager.CreateStrategy(name);
            strategy.Tag = bars.Instrument;
            var backtester = new Backtester(core, strategy, settings, new FileBarsDataStore(core, Csv(bars), bars.Instrument, TimeFrame.Day1), new TradingProcessor(), statistics);
            var done = new ManualResetEventSlim();
            BacktestingStateEventArgs end = null;
            backtester.StateChanged += (s, e) => { end = e; done.Set(); };
            backtester.Start();
            Assert.True(done.Wait(TimeSpan.FromSeconds(30)));
            Assert.Null(end.Exception);
            Assert.Equal(BacktestingState.Done, end.State);
            return (BacktestStatisticResult)statistics.GenerateResult();
        }
    }
}
