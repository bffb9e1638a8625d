using System;
using ValbeZa.API;
using ValbeZa.Custom;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.ValbeZaCustom
{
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
