using System;
using System.Linq;
using ValbeZa.Custom;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.Tests.ValmeTor;
using ValmeTor.Silver;
using ValmeTor.StopEscorts;
using Xunit;

namespace ValbeZa.Tests.ValmeTorSilver
{
    public class ValmeTorStrategyTests
    {
        /// <summary>
        /// The ValmeTor strategy started on a simulated position places the position's stop at its stop escort's
        /// initial stop on the last history bar and moves it up as the bars that the quotes close rise (today's bar
        /// at the buy price of 100.5, then two at 103.5); the price falling through it closes the position.
        /// </summary>
        [Fact]
        public void TheStrategysStopEscortPlacesAndMovesThePositionsStop()
        {
            var core = HedgeEscortTests.Trade(out var instrument, out var quotes);
            var store = new BarStore(instrument, TimeFrame.Day1);
            foreach (var (b, i) in StopBarByBarTests.RisingBars.Take(3).Select((b, i) => (b, i)))
                store.Add(new Bar(new DateTime(2024, 1, 1).AddDays(i), b[0], b[1], b[2], b[3], 100));
            var strategy = (ValmeTorStrategy)core.ApiManager.CreateValmeTorStrategy();
            strategy.StopEscort = "Stop_ValmeTor.StopEscorts.Stop_BarByBar,1";
            var stop = (Stop_BarByBar)strategy.Stop;
            (stop.BarsBackInitialStop, stop.BarsBackHardTrail, stop.BarsBackSoftTrail) = (3, 2, 3);

            Assert.NotNull(core.StrategyManager.StartStrategy(instrument, TimeFrame.Day1, strategy, null, store));
            Func<ITradingOrder> stopOrder = () => core.TradingManager.RegisteredOrders.Single(o => o.Type == OrderType.Stop && o.State == OrderState.Working);
            Assert.Equal((OrderDirection.Sell, 99.0, 10), (stopOrder().OrderDirection, stopOrder().StopPrice, stopOrder().Quantity));

            quotes.Quote(instrument, 103.5, DateTime.Today.AddDays(1));
            Assert.Equal(100.5, stopOrder().StopPrice);
            quotes.Quote(instrument, 103.5, DateTime.Today.AddDays(2));
            quotes.Quote(instrument, 104, DateTime.Today.AddDays(3));
            Assert.Equal(103.5, stopOrder().StopPrice);

            quotes.Quote(instrument, 103, DateTime.Today.AddDays(3));
            Assert.Null(core.TradingManager.GetOpenedPosition(instrument));
        }
    }
}
