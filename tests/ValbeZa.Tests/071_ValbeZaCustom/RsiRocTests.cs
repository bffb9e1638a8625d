using System;
using ValbeZa.API;
using ValbeZa.Custom;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.ValbeZaCustom
{
    public class RsiRocTests
    {
        [Fact]
        public void RocAndRsiCompareWithTheClosePeriodBarsBackFromTheFirstBar()
        {
            // Closes 10, 11, 13, 12, 10, 14.
            var closes = new double[] { 10, 11, 13, 12, 10, 14 };
            var store = new BarStore(null, null);
            for (int i = 0; i < closes.Length; i++)
                store.Add(new Bar(new DateTime(2024, 1, 1).AddDays(i), closes[i], closes[i] + 1, closes[i] - 1, closes[i], 100));
            var multiBars = new MultiBars(null, (IApiDataCombine)null);
            multiBars.AddBars(new Bars(store));

            var roc = new ROC { Period = 2, MultiBars = multiBars };
            roc.Update();
            // Bar 0 compares with itself, bar 1 with bar 0 (the first bar there is), bar 4 with bar 2.
            Assert.Equal(0, roc.OutSeries.GetByIndex(0), 10);
            Assert.Equal(10, roc.OutSeries.GetByIndex(1), 10);
            Assert.Equal(100 * (10 - 13) / 13.0, roc.OutSeries.GetByIndex(4), 10);

            var rsi = new RSI { Period = 2, Smooth = 0, MultiBars = multiBars };
            rsi.Update();
            // Only gains up to bar 2: no loss, so 100.
            Assert.Equal(100, rsi.OutSeries.GetByIndex(2), 10);
            // Bar 4: gains 3, 1, 0 smoothed to 0.75, the loss of 3 smoothed to 1.5.
            Assert.Equal(100 - 100 / 1.5, rsi.OutSeries.GetByIndex(4), 10);
        }
    }

    public class ReversalBarTests
    {
        /// <summary>
        /// A long reversal bar after closes that fell over the trend strength's bars is found (1), not only
        /// seen against the trend (-1).
        /// </summary>
        [Fact]
        public void ReversalBarLongAfterAFallingTrendIsFound()
        {
            var store = new BarStore(null, null);
            var closes = new double[] { 20, 18, 15, 16, 17 };
            for (int i = 0; i < closes.Length; i++)
                store.Add(new Bar(new DateTime(2024, 1, 1).AddDays(i), i == 3 ? 15 : closes[i], closes[i] + 1, i == 3 ? 13 : closes[i] - 1, closes[i], 100));
            var multiBars = new MultiBars(null, (IApiDataCombine)null);
            multiBars.AddBars(new Bars(store));

            var pattern = new CandleSticksReversalBarLong { TrendStrength = 2, MultiBars = multiBars };
            pattern.Update();

            Assert.Equal(1, pattern.PatternFound.GetByIndex(4));
        }
    }
}
