using ValmeTor.Base;
using ValmeTor.TargetEscorts;
using Xunit;

namespace ValbeZa.Tests.ValmeTor
{
    public class TargetEscortTests
    {
        /// <summary>
        /// Targets at multiples of the initial risk (120), and at fixed ticks from the entry (045), in
        /// the trade's direction.
        /// </summary>
        [Fact]
        public void TargetsArePlacedAtRiskMultiplesOrTicksFromTheEntry()
        {
            var setup = new Setup { tradeDirection = TradeDirection.Buy, InitialStop = 98 };
            var feeder = new TargetFeeder(null) { entryPrice = 100, tradeDirection = TradeDirection.Buy, strategyFeeder = new StrategyFeeder { tickSize = 0.25 } };

            new Target_MultipleRisk2Levels { RisksToLevel1 = 1.5, RisksToLevel2 = 3 }.RetrieveTargets(setup, null, feeder);
            Assert.Equal(103, feeder.targetPrice1);
            Assert.Equal(106, feeder.targetPrice2);

            feeder.tradeDirection = TradeDirection.Sell;
            new Target_FixTick2Levels { TicksToLevel1 = 4, TicksToLevel2 = 10 }.RetrieveTargets(setup, null, feeder);
            Assert.Equal(99, feeder.targetPrice1);
            Assert.Equal(97.5, feeder.targetPrice2);
        }
    }
}
