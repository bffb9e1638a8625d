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
using Xunit;

namespace ValbeZa.Tests.ValmeTor
{
    public class HedgeEscortTests
    {
        /// <summary>
        /// A stop escort attached to a position of the simulation account places the stop order at its
        /// initial stop, moves it up as the bars rise and not down when one falls; the moved stop closes
        /// the position when the price falls through it.
        /// </summary>
        [Fact]
        public void AStopEscortOnASimulatedPositionMovesItsStopAsTheBarsRise()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-hedge-" + Guid.NewGuid().ToString("N"));
            var core = new ACore();
            core.Load(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" });
            var instrument = new Instrument(core) { Symbol = "ABC", Name = "ABC", PointValue = 1 };
            var quotesConnection = new AccountConnection { ConnectionName = "Quotes", DatafeedManager = new TradingManagerTests.QuotesManager(core) };
            core.RealtimeManager.ConnectDatafeedAsync(quotesConnection, true, false).Wait();
            var quotes = (TradingManagerTests.QuotesDatafeed)core.RealtimeManager.GetDatafeed(quotesConnection);
            var simulation = (SimulationAccountDatafeedManager)core.GetPluginById(new Guid("037BEE7B-B47B-4f28-99D2-29DB1EEB8810"));
            core.RealtimeManager.ConnectDatafeedAsync(new AccountConnection { ConnectionName = "Paper", DatafeedManager = simulation }, true, false).Wait();
            quotes.Quote(instrument, 100.5);
            core.TradingManager.SubmitOrder(new Order4Place { Instrument = instrument, OrderDirection = OrderDirection.Buy, Quantity = 10, Type = OrderType.Market, Mode = OrderMode.Direct, Tif = TimeInForce.Day }, true);
            var position = core.TradingManager.GetOpenedPosition(instrument);

            var bars = StopBarByBarTests.RisingBars.Select((b, i) => new Bar(new DateTime(2024, 1, 1).AddDays(i), b[0], b[1], b[2], b[3], 100)).ToList();
            var store = new BarStore(instrument, TimeFrame.Day1);
            bars.Take(3).ToList().ForEach(store.Add);
            var escort = new HedgeEscort(core);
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
    }
}
