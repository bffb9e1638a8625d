using System;
using ValbeZa.API;
using ValbeZa.Custom;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValmeTor.Base.Indicators;
using Xunit;

namespace ValbeZa.Tests.ValbeZaCustom
{
    public class IndicatorRulesTests
    {
        /// <summary>
        /// An indicator run over daily bars with the given highs and lows (close half way).
        /// </summary>
        private static EmptyIndicator Lead(double[] highs, double[] lows)
        {
            var store = new BarStore(null, null);
            for (int i = 0; i < highs.Length; i++)
            {
                double close = (highs[i] + lows[i]) / 2;
                store.Add(new Bar(new DateTime(2024, 1, 1).AddDays(i), close, highs[i], lows[i], close, 100));
            }
            var multiBars = new MultiBars(null, (IApiDataCombine)null);
            multiBars.AddBars(new Bars(store));
            var lead = new EmptyIndicator { MultiBars = multiBars };
            lead.Update();
            return lead;
        }

        [Fact]
        public void RelativePerformanceWithoutARelativeInstrumentIsTheGainSinceTheFirstBar()
        {
            var lead = Lead(new double[] { 101, 111, 96 }, new double[] { 99, 109, 94 });
            RelativePerformance performance = lead.RelativePerformance(null);
            Assert.Equal(10, performance.Performance.GetByIndex(1), 10);
            Assert.Equal(-5, performance.Performance[0], 10);
        }

        [Fact]
        public void MarketPressureFlagsTheColumnsBeyondItsRanges()
        {
            // A gentle wave, then a jump up: the last column is the highest of the look-back.
            var highs = new double[40];
            var lows = new double[40];
            for (int i = 0; i < 40; i++)
            {
                double mid = i == 39 ? 120 : 100 + 3 * Math.Sin(i / 2.0);
                highs[i] = mid + 1;
                lows[i] = mid - 1;
            }
            MarketPressure pressure = Lead(highs, lows).MarketPressure(10, 2.0, 20, 3, 100);
            Assert.True(pressure.Upper[0] > 0 && pressure.Lower[0] < 0);
            Assert.True(pressure.Pressure[0] >= pressure.Upper[0]);
            Assert.True(pressure.IsMarketPressureLong());
            Assert.False(pressure.IsMarketPressureShort());
            Assert.Equal(pressure.GetUpperRange(), pressure.UpperRange);
        }

        [Fact]
        public void SupportResistanceAreasKeepTheUnbrokenSwingsAroundTheClose()
        {
            // Swing high 120 (bar 3), swing low 90 (bar 7), both unbroken; an older high at 105
            // (bar 1) is broken by the rise to 120.
            var highs = new double[] { 101, 105, 110, 120, 112, 105, 98, 92, 96, 100, 101, 102 };
            var lows = new double[] { 99, 101, 106, 116, 108, 100, 94, 90, 93, 97, 99, 100 };
            var lead = Lead(highs, lows);
            SupportResistanceAreas areas = lead.SupportResistanceAreas(2, 0.0, 3, System.Drawing.Color.Green,
                System.Drawing.Color.Lime, System.Drawing.Color.Red, System.Drawing.Color.Orange, 100);
            Assert.Equal(120, areas.ClosestResistance);
            Assert.Equal(90, areas.ClosestSupport);
            Assert.Equal(1, areas.NumOfResistances());
        }
    }
}
