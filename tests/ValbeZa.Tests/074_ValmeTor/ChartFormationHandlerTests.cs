using System;
using ValbeZa.API;
using ValbeZa.Custom;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValmeTor.Base;
using Xunit;

namespace ValbeZa.Tests.ValmeTor
{
    public class ChartFormationHandlerTests
    {
        [Fact]
        public void RecognisesTheStrongBullBarOfTheBarsAndNothingPastTheHistory()
        {
            // Three quiet daily bars, then one opening at its low and closing near its high.
            double[][] ohlc =
            {
                new[] { 100, 101, 99, 100.5 },
                new[] { 100.5, 101.5, 99.5, 100 },
                new[] { 100, 101, 99.5, 100.5 },
                new[] { 100, 106, 99.8, 105.8 },
            };
            var store = new BarStore(null, null);
            for (int i = 0; i < ohlc.Length; i++)
                store.Add(new Bar(new DateTime(2024, 1, 1).AddDays(i), ohlc[i][0], ohlc[i][1], ohlc[i][2], ohlc[i][3], 100));
            var multiBars = new MultiBars(null, (IApiDataCombine)null);
            multiBars.AddBars(new Bars(store));
            var lead = new EmptyIndicator { MultiBars = multiBars };
            lead.Update();

            var cfh = new ChartFormationHandler(lead);

            Assert.True(cfh.HasBullBar(BarType.BullExact, lead.Open, lead.Close, lead.High, lead.Low, 0));
            Assert.False(cfh.HasBearBar(BarType.BearSmart, lead.Open, lead.Close, lead.High, lead.Low, 0));
            Assert.False(cfh.HasBullBar(BarType.BullSmart, lead.Open, lead.Close, lead.High, lead.Low, 1));
            Assert.False(cfh.HasBullBar(BarType.BullExact, lead.Open, lead.Close, lead.High, lead.Low, 4));
            Assert.True(cfh.IsBullSolidBar(lead.Open, lead.Close, lead.High, lead.Low, 0, 1.0));
            Assert.False(cfh.IsBearSolidBar(lead.Open, lead.Close, lead.High, lead.Low, 0, 1.0));
        }

        [Fact]
        public void RecognisesABearSingleBarReversalOnANewHigh()
        {
            // Three quiet daily bars, then one reaching a new high at 106, opening near it and closing near its low.
            double[][] ohlc =
            {
                new[] { 100, 101, 99, 100.5 },
                new[] { 100.5, 101.5, 99.5, 100 },
                new[] { 100, 101, 99.5, 100.5 },
                new[] { 105.8, 106, 100, 101 },
            };
            var store = new BarStore(null, null);
            for (int i = 0; i < ohlc.Length; i++)
                store.Add(new Bar(new DateTime(2024, 1, 1).AddDays(i), ohlc[i][0], ohlc[i][1], ohlc[i][2], ohlc[i][3], 100));
            var multiBars = new MultiBars(null, (IApiDataCombine)null);
            multiBars.AddBars(new Bars(store));
            var lead = new EmptyIndicator { MultiBars = multiBars };
            lead.Update();

            var cfh = new ChartFormationHandler(lead);

            Assert.True(cfh.IsBearSingleBarReversal(lead.Open, lead.Close, lead.High, lead.Low, true, 15, 0));
        }
    }
}
