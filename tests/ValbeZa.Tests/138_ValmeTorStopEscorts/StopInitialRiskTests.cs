using ValmeTor.Base;
using ValmeTor.StopEscorts;
using Xunit;

namespace ValbeZa.Tests.ValmeTor
{
    public class StopInitialRiskTests
    {
        /// <summary>
        /// The stop lies the initial risk (entry to initial stop) times the risk factor from the entry.
        /// </summary>
        [Fact]
        public void TheStopIsTheInitialRiskTimesTheFactorFromTheEntry()
        {
            var stop = new Stop_InitialRisk { RiskFactor = 0.5 };
            var setup = new Setup { tradeDirection = TradeDirection.Buy, InitialStop = 98 };
            setup.SetEntryPrice(100);
            var feeder = StopBarByBarTests.Feeder(StopBarByBarTests.RisingBars, 4);

            Assert.Equal(99, stop.GetCurrentStopPrice(0, null, setup, feeder));

            setup.tradeDirection = TradeDirection.Sell;
            setup.InitialStop = 102;
            Assert.Equal(101, stop.GetCurrentStopPrice(0, null, setup, feeder));
        }
    }
}
