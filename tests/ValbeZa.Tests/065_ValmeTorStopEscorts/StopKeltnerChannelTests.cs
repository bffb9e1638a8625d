using ValmeTor.Base;
using ValmeTor.StopEscorts;
using Xunit;

namespace ValbeZa.Tests.ValmeTor
{
    public class StopKeltnerChannelTests
    {
        /// <summary>
        /// Long: the Keltner stop (065) is the lower band, the average close less the multiplier times the average
        /// range; it rises with the bars and holds when they fall back.
        /// </summary>
        [Fact]
        public void TheStopFollowsTheLowerBandUpAndHoldsWhenTheBarsFallBack()
        {
            var stop = new Stop_KeltnerChannel { Periods = 2, OffSetMultiplyer = 1 };
            var setup = new Setup { tradeDirection = TradeDirection.Buy };
            var bars = StopBarByBarTests.RisingBars;

            double first = stop.GetInitialStopPrice(null, TradeDirection.Buy, 101.5, StopBarByBarTests.Feeder(bars, 2));
            double later = stop.GetCurrentStopPrice(first, null, setup, StopBarByBarTests.Feeder(bars, 4));
            double afterDrop = stop.GetCurrentStopPrice(later, null, setup, StopBarByBarTests.Feeder(bars, 5));

            Assert.Equal(101 - 2, first, 6);
            Assert.Equal(103 - 2, later, 6);
            Assert.Equal(later, afterDrop, 6);
            Assert.Equal(103 + 2, stop.GetInitialStopPrice(null, TradeDirection.Sell, 103, StopBarByBarTests.Feeder(bars, 4)), 6);

            // The Bollinger band stop (015): average close less the deviations times the standard deviation.
            var bollinger = new Stop_BollingerBands { Periods = 2, Deviation = 1 };
            Assert.Equal(101 - 0.5, bollinger.GetInitialStopPrice(null, TradeDirection.Buy, 101.5, StopBarByBarTests.Feeder(bars, 2)), 6);
        }
    }
}
