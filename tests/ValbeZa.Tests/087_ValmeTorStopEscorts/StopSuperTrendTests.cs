using System;
using ValbeZa.API;
using ValbeZa.Custom;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValmeTor.Base;
using ValmeTor.StopEscorts;
using Xunit;

namespace ValbeZa.Tests.ValmeTor
{
    public class StopSuperTrendTests
    {
        private static double StopAfter(int count, double currentStop)
        {
            var store = new BarStore(null, null);
            for (int i = 0; i < count; i++)
                store.Add(new Bar(new DateTime(2024, 1, 1).AddDays(i), 100 + i, 101 + i, 99 + i, 100.5 + i, 100));
            var multiBars = new MultiBars(null, (IApiDataCombine)null);
            multiBars.AddBars(new Bars(store));
            var stop = new Stop_SuperTrend { MultiBars = multiBars, StMode = SuperTrendMode.ATR, MaType = SuperTrendMAType.SMA, Length = 3, Multiplier = 1, Smooth = 1 };
            stop.Update();
            return stop.GetCurrentStopPrice(currentStop, null, new Setup { tradeDirection = TradeDirection.Buy }, new StrategyFeeder());
        }

        /// <summary>
        /// Long: the stop is the Super Trend's up line (average median less the multiplier times the
        /// average true range), which rises with the bars.
        /// </summary>
        [Fact]
        public void TheStopRisesWithTheSuperTrendLineAsTheBarsRise()
        {
            double first = StopAfter(5, 0);
            double later = StopAfter(8, first);

            // Median 100 + i less one average true range of 2.
            Assert.Equal(102, first, 6);
            Assert.Equal(105, later, 6);
        }
    }
}
