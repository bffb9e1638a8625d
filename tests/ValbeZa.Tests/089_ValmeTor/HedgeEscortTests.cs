using System;
using System.IO;
using System.Linq;
using ValbeZa.Core;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.RealtimeManager.SimulateDatafeed;
using ValbeZa.Tests.TradingManager;
using ValmeTor.Platinum;
using ValmeTor.StopEscorts;
using ValmeTor.TargetEscorts;
using Xunit;

namespace ValbeZa.Tests.ValmeTor
{
    public class HedgeEscortTests
    {
        /// <summary>
        /// A stop escort attached to a position of the simulation account places the stop order at its
        /// initial stop, moves it up as the bars rise and not down when one falls; the moved stop closes
        /// the position when the price falls through it. The window bears its caption, not its resource key.
        /// </summary>
        [Fact]
        public void AStopEscortOnASimulatedPositionMovesItsStopAsTheBarsRise()
        {
            var core = Trade(out var instrument, out var quotes);
            var position = core.TradingManager.GetOpenedPosition(instrument);

            var bars = StopBarByBarTests.RisingBars.Select((b, i) => new Bar(new DateTime(2024, 1, 1).AddDays(i), b[0], b[1], b[2], b[3], 100)).ToList();
            var store = new BarStore(instrument, TimeFrame.Day1);
            bars.Take(3).ToList().ForEach(store.Add);
            var escort = new HedgeEscort(core);
            Assert.Equal("Hedge Escort", escort.Text);
            Assert.Null(escort.AttachStopEscort(position, new Stop_BarByBar(), store));
            Assert.Empty(core.TradingManager.RegisteredOrders.Where(o => o.Type == OrderType.Stop));
            var setup = escort.AttachStopEscort(position, new Stop_BarByBar { BarsBackInitialStop = 3, BarsBackHardTrail = 2, BarsBackSoftTrail = 3 }, store);
            Assert.Equal(99, setup.InitialStop);
            Func<ITradingOrder> stopOrder = () => core.TradingManager.RegisteredOrders.Single(o => o.Type == OrderType.Stop && o.State == OrderState.Working);
            Assert.Equal(99, stopOrder().StopPrice);
            Assert.Equal(OrderDirection.Sell, stopOrder().OrderDirection);

            quotes.Quote(instrument, 103.5);
            escort.OnBar(setup, bars[3]);
            Assert.Equal(101, setup.ActiveStop);
            Assert.Equal(101, stopOrder().StopPrice);
            escort.OnBar(setup, bars[4]);
            Assert.Equal(101, stopOrder().StopPrice);

            quotes.Quote(instrument, 100.75);
            Assert.Null(core.TradingManager.GetOpenedPosition(instrument));
        }

        /// <summary>
        /// A second stop escort attached to the position cancels the first one's stop order; the escort, not the
        /// user, cancels it, as it placed it (the orders log's initiator).
        /// </summary>
        [Fact]
        public void ASecondStopEscortCancelsTheFirstsStopAsTheApplication()
        {
            var core = Trade(out var instrument, out _);
            var position = core.TradingManager.GetOpenedPosition(instrument);
            var store = new BarStore(instrument, TimeFrame.Day1);
            StopBarByBarTests.RisingBars.Take(3).Select((b, i) => new Bar(new DateTime(2024, 1, 1).AddDays(i), b[0], b[1], b[2], b[3], 100)).ToList().ForEach(store.Add);
            var escort = new HedgeEscort(core);
            escort.AttachStopEscort(position, new Stop_BarByBar { BarsBackInitialStop = 3, BarsBackHardTrail = 2, BarsBackSoftTrail = 3 }, store);
            var first = core.TradingManager.RegisteredOrders.Single(o => o.Type == OrderType.Stop);
            escort.AttachStopEscort(position, new Stop_BarByBar { BarsBackInitialStop = 2, BarsBackHardTrail = 2, BarsBackSoftTrail = 3 }, store);

            Assert.Equal(OrderState.Cancelled, first.State);
            var log = core.TradingManager.GetOrdersLog(null).Where(r => r.OrderId == first.Id).ToList();
            Assert.Equal(new[] { OrdersLogInitiator.Application }, log.Where(r => r.OrdersLogAction != OrdersLogAction.Changed).Select(r => r.OrdersLogInitiator).Distinct().ToArray());
        }

        /// <summary>
        /// The target's fill closes the position: the stop escort's stop, which would now open a short position,
        /// is cancelled with the closed position's escorts.
        /// </summary>
        [Fact]
        public void APositionClosedByItsTargetCancelsItsStopEscortsStop()
        {
            var core = Trade(out var instrument, out var quotes);
            var position = core.TradingManager.GetOpenedPosition(instrument);
            var store = new BarStore(instrument, TimeFrame.Day1);
            StopBarByBarTests.RisingBars.Take(3).Select((b, i) => new Bar(new DateTime(2024, 1, 1).AddDays(i), b[0], b[1], b[2], b[3], 100)).ToList().ForEach(store.Add);
            var escort = new HedgeEscort(core);
            escort.AttachStopEscort(position, new Stop_BarByBar { BarsBackInitialStop = 3, BarsBackHardTrail = 2, BarsBackSoftTrail = 3 }, store);
            escort.AttachTargetEscort(position, new Target_FixTick2Levels { TicksToLevel1 = 200, TicksToLevel2 = 400 }, store);
            var stop = core.TradingManager.RegisteredOrders.Single(o => o.Type == OrderType.Stop);

            quotes.Quote(instrument, 102.6);

            Assert.Null(core.TradingManager.GetOpenedPosition(instrument));
            Assert.Equal(OrderState.Cancelled, stop.State);
        }

        /// <summary>
        /// A core whose simulation account bought 10 ABC at 100.5 from the quotes datafeed.
        /// </summary>
        internal static ACore Trade(out Instrument instrument, out TradingManagerTests.QuotesDatafeed quotes)
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-hedge-" + Guid.NewGuid().ToString("N"));
            var core = new ACore();
            core.Load(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" });
            instrument = new Instrument(core) { Symbol = "ABC", Name = "ABC", PointValue = 1, NativeTickSize = 0.01 };
            var quotesConnection = new AccountConnection { ConnectionName = "Quotes", DatafeedManager = new TradingManagerTests.QuotesManager(core) };
            core.RealtimeManager.ConnectDatafeedAsync(quotesConnection, true, false).Wait();
            quotes = (TradingManagerTests.QuotesDatafeed)core.RealtimeManager.GetDatafeed(quotesConnection);
            var simulation = (SimulationAccountDatafeedManager)core.GetPluginById(new Guid("037BEE7B-B47B-4f28-99D2-29DB1EEB8810"));
            core.RealtimeManager.ConnectDatafeedAsync(new AccountConnection { ConnectionName = "Paper", DatafeedManager = simulation }, true, false).Wait();
            quotes.Quote(instrument, 100.5);
            core.TradingManager.SubmitOrder(new Order4Place { Instrument = instrument, OrderDirection = OrderDirection.Buy, Quantity = 10, Type = OrderType.Market, Mode = OrderMode.Direct, Tif = TimeInForce.Day }, true);
            return core;
        }

        /// <summary>
        /// A target escort attached to a simulated position places its first target as a limit order that
        /// closes the position there.
        /// </summary>
        [Fact]
        public void ATargetEscortOnASimulatedPositionPlacesItsTarget()
        {
            var core = Trade(out var instrument, out var quotes);
            var position = core.TradingManager.GetOpenedPosition(instrument);
            var store = new BarStore(instrument, TimeFrame.Day1);
            store.Add(new Bar(new DateTime(2024, 1, 1), 100, 101, 99, 100.5, 100));

            new HedgeEscort(core).AttachTargetEscort(position, new Target_FixTick2Levels { TicksToLevel1 = 200, TicksToLevel2 = 400 }, store);

            var target = core.TradingManager.RegisteredOrders.Single(o => o.Type == OrderType.Limit);
            Assert.Equal(OrderDirection.Sell, target.OrderDirection);
            Assert.Equal(102.5, target.Price, 6);
            quotes.Quote(instrument, 102.6);
            Assert.Null(core.TradingManager.GetOpenedPosition(instrument));
        }
    }
}
