using ValbeZa.Plugins;
using ValmeTor.Base;
using ValmeTor.StopEscorts;
using Xunit;

namespace ValbeZa.Tests.ValmeTor
{
    public class StopWaitTests
    {
        /// <summary>
        /// A stop escort's WaitBeforeFirstTrail (074 StopBase) holds the stop until the wait after the entry is over:
        /// the close that many ticks or initial risks beyond the entry, or that many bars since the entry.
        /// </summary>
        [Fact]
        public void TheStopHoldsUntilTheWaitBeforeTheFirstTrailIsOver()
        {
            var stop = new Stop_BarByBar { BarsBackInitialStop = 3, BarsBackHardTrail = 2, BarsBackSoftTrail = 3, WaitType = WaitType.Ticks, WaitBeforeFirstTrail = 16 };
            var setup = new Setup { tradeDirection = TradeDirection.Buy, InitialStop = 99 };
            setup.SetEntryPrice(100.5);
            var bars = StopBarByBarTests.Feeder(StopBarByBarTests.RisingBars, 4);

            // The close (103.5) is 12 ticks beyond the entry: 16 ticks hold the stop, 12 let it trail.
            Assert.Equal(99, stop.GetCurrentStopPrice(99, null, setup, bars));
            stop.WaitBeforeFirstTrail = 12;
            Assert.Equal(101, stop.GetCurrentStopPrice(99, null, setup, bars));

            // Two initial risks (1.5 each) reached; three not.
            stop.WaitType = WaitType.Risks;
            stop.WaitBeforeFirstTrail = 2;
            Assert.Equal(101, stop.GetCurrentStopPrice(99, null, setup, bars));
            stop.WaitBeforeFirstTrail = 3;
            Assert.Equal(99, stop.GetCurrentStopPrice(99, null, setup, bars));

            // Three bars since the entry: held after two.
            stop.WaitType = WaitType.Candles;
            bars.barsSinceEntry = 2;
            Assert.Equal(99, stop.GetCurrentStopPrice(99, null, setup, bars));
            bars.barsSinceEntry = 3;
            Assert.Equal(101, stop.GetCurrentStopPrice(99, null, setup, bars));
        }
    }
}
