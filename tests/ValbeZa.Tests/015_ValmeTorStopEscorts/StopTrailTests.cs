using System;
using System.Linq;
using ValbeZa.API;
using ValbeZa.Custom;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValmeTor.Base;
using ValmeTor.StopEscorts;
using Xunit;

namespace ValbeZa.Tests.ValmeTor
{
    public class StopTrailTests
    {
        /// <summary>
        /// Long, the SMA-8 trail (085) started bar by bar: the stop is the bar's low until a bar lies wholly above the
        /// SMA 8 of the closes, then the SMA 8; it never falls back. Without the bar by bar start it starts at the SMA 8.
        /// </summary>
        [Fact]
        public void TheEightTrailGoesBarByBarUntilABarClearsTheSma8ThenTrailsItAndNeverFalls()
        {
            var bars = new[] { 104, 103, 102, 101, 100, 99, 98, 97, 99, 103, 96 }.Select(c => new[] { c + 0.5, c + 1.0, c - 1.0, c }).ToArray();
            var stop = new Stop_EightTrail();
            var setup = new Setup { tradeDirection = TradeDirection.Buy };

            double initial = stop.GetInitialStopPrice(null, TradeDirection.Buy, 97, StopBarByBarTests.Feeder(bars, 8));
            double barByBar = stop.GetCurrentStopPrice(initial, null, setup, StopBarByBarTests.Feeder(bars, 9));
            double onTheAverage = stop.GetCurrentStopPrice(barByBar, null, setup, StopBarByBarTests.Feeder(bars, 10));
            double afterDrop = stop.GetCurrentStopPrice(onTheAverage, null, setup, StopBarByBarTests.Feeder(bars, 11));

            Assert.Equal(96, initial);
            Assert.Equal(98, barByBar);
            Assert.Equal(799 / 8.0, onTheAverage, 6);
            Assert.Equal(onTheAverage, afterDrop, 6);
            Assert.Equal(100.5, new Stop_EightTrail { BarByBarStart = false }.GetInitialStopPrice(null, TradeDirection.Buy, 97, StopBarByBarTests.Feeder(bars, 8)), 6);
        }

        /// <summary>
        /// Long, the slow pivot stop (136): one tick under the nearest pending swing low of strength 21 below the price;
        /// a higher swing low raises it, and the price trading through that low does not lower it.
        /// </summary>
        [Fact]
        public void ThePivotSlowStopSitsUnderTheNearestSlowSwingLowAndRisesWithIt()
        {
            // Two dips: lows of 90 at bar 21 and 95 at bar 64, then a fall to 93.
            var lows = Enumerable.Range(0, 86).Select(i => i <= 42 ? 90 + 0.5 * Math.Abs(i - 21) : 95 + 0.5 * Math.Abs(i - 64)).Concat(new[] { 93.0 }).ToArray();
            var bars = lows.Select(l => new[] { l + 0.5, l + 1, l, l + 0.5 }).ToArray();
            var setup = new Setup { tradeDirection = TradeDirection.Buy };
            Func<int, Stop_PivotSlow> escort = count =>
            {
                var store = new BarStore(null, null);
                for (int i = 0; i < count; i++)
                    store.Add(new Bar(new DateTime(2024, 1, 1).AddDays(i), bars[i][0], bars[i][1], bars[i][2], bars[i][3], 100));
                var multiBars = new MultiBars(null, (IApiDataCombine)null);
                multiBars.AddBars(new Bars(store));
                var stop = new Stop_PivotSlow { MultiBars = multiBars };
                stop.Update();
                return stop;
            };

            double initial = escort(60).GetInitialStopPrice(null, TradeDirection.Buy, 100, StopBarByBarTests.Feeder(bars, 60));
            double later = escort(86).GetCurrentStopPrice(initial, null, setup, StopBarByBarTests.Feeder(bars, 86));
            double afterDrop = escort(87).GetCurrentStopPrice(later, null, setup, StopBarByBarTests.Feeder(bars, 87));

            Assert.Equal(89.75, initial);
            Assert.Equal(94.75, later);
            Assert.Equal(94.75, afterDrop);
        }
    }
}
