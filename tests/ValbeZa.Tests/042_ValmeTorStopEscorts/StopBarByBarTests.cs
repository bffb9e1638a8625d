using System;
using ValbeZa.API;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.Custom;
using ValmeTor.Base;
using ValmeTor.StopEscorts;
using Xunit;

namespace ValbeZa.Tests.ValmeTor
{
    public class StopBarByBarTests
    {
        /// <summary>
        /// The strategy feeder of the first count bars of the given (open, high, low, close) bars.
        /// </summary>
        internal static StrategyFeeder Feeder(double[][] ohlc, int count)
        {
            var store = new BarStore(null, null);
            for (int i = 0; i < count; i++)
                store.Add(new Bar(new DateTime(2024, 1, 1).AddDays(i), ohlc[i][0], ohlc[i][1], ohlc[i][2], ohlc[i][3], 100));
            var multiBars = new MultiBars(null, (IApiDataCombine)null);
            multiBars.AddBars(new Bars(store));
            var lead = new EmptyIndicator { MultiBars = multiBars };
            lead.Update();
            return new StrategyFeeder { Open = lead.Open, High = lead.High, Low = lead.Low, Close = lead.Close, tickSize = 0.25, hasOpenPosition = true };
        }

        internal static readonly double[][] RisingBars =
        {
            new[] { 100, 101, 99, 100.5 },
            new[] { 100.5, 102, 100, 101.5 },
            new[] { 101.5, 103, 101, 102.5 },
            new[] { 102.5, 104, 102, 103.5 },
            new[] { 103.5, 103.8, 100.5, 101 },
        };

        [Fact]
        public void TheStopTrailsTheLowestLowOfItsSpanAsTheBarsRiseAndNeverFallsBack()
        {
            var stop = new Stop_BarByBar { BarsBackInitialStop = 3, BarsBackHardTrail = 2, BarsBackSoftTrail = 3 };
            var setup = new Setup { tradeDirection = TradeDirection.Buy };

            double initial = stop.GetInitialStopPrice(null, TradeDirection.Buy, 100.5, Feeder(RisingBars, 3));
            double later = stop.GetCurrentStopPrice(initial, null, setup, Feeder(RisingBars, 4));
            double afterDrop = stop.GetCurrentStopPrice(later, null, setup, Feeder(RisingBars, 5));

            Assert.Equal(99, initial);
            Assert.Equal(101, later);
            Assert.Equal(101, afterDrop);
            Assert.Equal(2, ((Stop_BarByBar)stop.CloneEscort()).BarsBackHardTrail);

            // The Donchian channel stop (063) on the closes: the lowest close of its periods.
            var donchian = new Stop_DonchianChannel { Periods = 2, Mode = DonchianChannelMode.OnClose };
            Assert.Equal(101.5, donchian.GetCurrentStopPrice(0, null, setup, Feeder(RisingBars, 3)));
        }
    }
}
