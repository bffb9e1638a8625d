using System;
using System.Linq;
using ValbeZa.API;
using ValbeZa.Custom;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.ValbeZaCustom
{
    public class FilledIndicatorTests
    {
        /// <summary>
        /// Daily bars of the given lows and highs (open and close in the middle), one a day from 2024-01-01.
        /// </summary>
        private static MultiBars Bars(params (double low, double high)[] ranges)
        {
            var store = new BarStore(null, null);
            for (int i = 0; i < ranges.Length; i++)
            {
                double middle = (ranges[i].low + ranges[i].high) / 2;
                store.Add(new Bar(new DateTime(2024, 1, 1).AddDays(i), middle, ranges[i].high, ranges[i].low, middle, 100));
            }
            var multiBars = new MultiBars(null, (IApiDataCombine)null);
            multiBars.AddBars(new Bars(store));
            return multiBars;
        }

        /// <summary>
        /// With its high line hidden each prior-day indicator still gives each shown line its own value.
        /// </summary>
        [Fact]
        public void PriorDayLinesKeepTheirValuesWithALineHidden()
        {
            var prior = new PriorDayOHLCext { ShowHigh = false, MultiBars = Bars((9, 11), (5, 15), (6, 14)) };
            prior.Update();

            Assert.Equal((10.0, 5.0, 10.0), (prior.PriorOpen.GetByIndex(2), prior.PriorLow.GetByIndex(2), prior.PriorClose.GetByIndex(2)));

            var intraday = new PriorDayOHLC { ShowHigh = false, CalculationMode = PriorDayOHLC.CalcMode.Intraday, MultiBars = Bars((9, 11), (5, 15), (6, 14)) };
            intraday.Update();

            Assert.Equal((10.0, 5.0, 10.0), (intraday.PriorOpen.GetByIndex(2), intraday.PriorLow.GetByIndex(2), intraday.PriorClose.GetByIndex(2)));
        }

        /// <summary>
        /// Closes that swing between 100 and 101 with one of 150 at bar 90: each bar's distance is its close less
        /// the average of its last 20 closes, the spike is climactic and the last bar, no further below its
        /// average than its band, is not.
        /// </summary>
        [Fact]
        public void ClimacticDistanceMarksTheSpikeFarFromItsAverage()
        {
            Func<int, double> close = i => i == 90 ? 150 : 100 + i % 2;
            var distance = new ClimacticDistance { SMAPeriod = 20, ThresholdPercent = 3, MultiBars = Bars(Enumerable.Range(0, 100).Select(i => (close(i) - 1, close(i) + 1)).ToArray()) };
            distance.Update();

            double average = Enumerable.Range(71, 20).Select(close).Average();
            Assert.Equal(average, distance.MovingAverage.GetByIndex(90), 10);
            Assert.Equal(150 - average, distance.Distance.GetByIndex(90), 10);
            Assert.True(distance.IsClimactic(9));
            Assert.False(distance.IsClimactic(0));
        }

        /// <summary>
        /// On a steady uptrend only the up moves count, so the directional index is 100 and the ADX climbs from its
        /// start of 50 bar by bar.
        /// </summary>
        [Fact]
        public void AdxRisesOnASteadyUptrend()
        {
            var adx = new ADX { Period = 5, MultiBars = Bars(Enumerable.Range(0, 20).Select(i => (10.0 + i, 12.0 + i)).ToArray()) };
            adx.Update();

            for (int i = 2; i < 20; i++)
                Assert.True(adx.ADXSeries.GetByIndex(i) > adx.ADXSeries.GetByIndex(i - 1));
            Assert.Equal(50 + 50 * (1 - Math.Pow(0.8, 19)), adx.ADXSeries.GetByIndex(19), 10);
        }

        /// <summary>
        /// A bar inside the last one makes that one an outside bar; the bars after it inside its range are inside
        /// bars until one breaks out, and the stop levels are its high and low widened by the stop offset.
        /// </summary>
        [Fact]
        public void OutsideBarsMarksTheOutsideAndTheInsideBars()
        {
            var bars = new OutsideBars { StopOffset = 0, MultiBars = Bars((9, 11), (5, 15), (6, 14), (7, 13), (4, 16), (10, 12), (3, 20)) };
            bars.Update();

            Assert.Equal(new[] { 1, 4 }, Enumerable.Range(0, 7).Where(i => bars.IsOutsideBar.GetByIndex(i)));
            Assert.Equal(new[] { 2, 3, 5 }, Enumerable.Range(0, 7).Where(i => bars.IsInsideBar.GetByIndex(i)));
            Assert.Equal((15.0, 5.0), (bars.LastHighBeforeOutsideBar.GetByIndex(3), bars.LastLowBeforeOutsideBar.GetByIndex(3)));
        }

        /// <summary>
        /// The holdings' figures are counted again from the first bar when the calculation starts again (OnStart),
        /// not added to those of the last run.
        /// </summary>
        [Fact]
        public void HoldNDaysCountsItsHoldingsAfreshAtEachStart()
        {
            var hold = new HoldNDays { Days = 2, MultiBars = Bars((9, 11), (10, 12), (11, 13), (9, 11), (13, 15)) };
            hold.Update();
            double potential = hold.Potential;
            hold.Update(true);

            // Closes 10, 11, 12, 10, 14: holdings of 2 days gain 20%, lose 1/11, gain 1/6.
            Assert.Equal((20 - 100.0 / 11 + 100.0 / 6) / 3, potential, 10);
            Assert.Equal(potential, hold.Potential, 10);
            Assert.Equal(2.0 / 3, hold.Probability, 10);
        }

        /// <summary>
        /// The daily performance asks the chart for the instrument's daily bars.
        /// </summary>
        [Fact]
        public void DailyPerformanceAsksForDailyBars()
        {
            var performance = new DailyPerformance { MultiBars = Bars((9, 11)) };
            performance.SetUpRequirements();

            Assert.Equal(ValbeZa.Plugins.TimeFrame.Day1, performance.UsedBarsSeries.Single().TimeFrame);
        }

        /// <summary>
        /// The KAMA of a straight rise has an efficiency ratio of 1 and moves (2 / (Fast + 1))^2 of the gap to each
        /// close; one that swings back and forth has a ratio of 0 and moves only (2 / (Slow + 1))^2 of it.
        /// </summary>
        [Fact]
        public void KamaMovesAtTheSpeedItsEfficiencyRatioGives()
        {
            var trend = new KAMA { Fast = 2, Period = 2, Slow = 30, MultiBars = Bars((10, 10), (11, 11), (12, 12)) };
            trend.Update();
            double fast = 4.0 / 9, start = 10 + fast;
            Assert.Equal(1.0, trend.Sensor.GetByIndex(2), 10);
            Assert.Equal(start + fast * (12 - start), trend.OutSeries.GetByIndex(2), 10);

            var swing = new KAMA { Fast = 2, Period = 2, Slow = 30, MultiBars = Bars((10, 10), (12, 12), (10, 10), (12, 12)) };
            swing.Update();
            double slow = Math.Pow(2.0 / 31, 2), second = 10 + fast * 2, third = second + slow * (10 - second);
            Assert.Equal(0.0, swing.Sensor.GetByIndex(3));
            Assert.Equal(third + slow * (12 - third), swing.OutSeries.GetByIndex(3), 10);
        }

        /// <summary>
        /// Added with its default period (14), the ATR of bars that each span 2 without gaps is an average of
        /// true ranges of 2, not a division by a period of zero.
        /// </summary>
        [Fact]
        public void AtrWithItsDefaultPeriodAveragesTheTrueRanges()
        {
            var atr = new ATR { MultiBars = Bars(Enumerable.Repeat((10.0, 12.0), 20).ToArray()) };
            atr.Update();

            Assert.Equal(2, atr.Outputs[0].GetByIndex(19), 10);
            Assert.InRange(atr.Outputs[1].GetByIndex(19), 0.1, 2);
        }

        /// <summary>
        /// Added with its default period (14), the CMO starts at 0 on the first bar and, on highs that only rise,
        /// stands at 100 after it.
        /// </summary>
        [Fact]
        public void CmoWithItsDefaultPeriodStartsAtZeroAndRisesToHundred()
        {
            var cmo = new CMO { MultiBars = Bars(Enumerable.Range(0, 5).Select(i => (10.0 + i, 12.0 + i)).ToArray()) };
            cmo.Update();

            Assert.Equal(new[] { 0.0, 100, 100, 100, 100 }, Enumerable.Range(0, 5).Select(i => cmo.Outputs[0].GetByIndex(i)));
        }
    }
}
