using System;
using System.Linq;
using ValbeZa.API;
using ValbeZa.Custom;
using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.ChartManager
{
    public class ChartIndicatorSweepTests : ChartTestBase
    {
        /// <summary>
        /// ATR and ADX, oscillators, each take a panel of their own, APZ's bands stand over the bars; each has values.
        /// </summary>
        [Fact]
        public void AtrAdxAndApzPutOnAChartHaveValuesInTheirPanels()
        {
            IChart chart = OpenChart();
            using ((IDisposable)chart)
            {
                var atr = new ATR { Period = 14 };
                chart.AddIndicator(atr);
                Assert.Equal(2, chart.PanelsCount);
                // Each bar spans 3 and gaps 2 from the last close: the true range is 3, the average nears it.
                Assert.Equal(3, atr.Outputs[0].GetByIndex(29), 6);
                Assert.InRange(atr.Outputs[1].GetByIndex(29), 2.5, 4);

                var adx = new ADX();
                chart.AddIndicator(adx);
                Assert.Equal(3, chart.PanelsCount);
                // Bars that only rise: +DI alone, so the ADX climbs from 50 towards 100.
                Assert.InRange(adx.ADXSeries.GetByIndex(29), 80, 100);

                var apz = new APZ();
                chart.AddIndicator(apz);
                Assert.Equal(3, chart.PanelsCount);
                // The bands stand 4.5 smoothed ranges (3) on either side of the smoothed close.
                Assert.Equal(2 * 4.5 * 3, apz.Upper.GetByIndex(29) - apz.Lower.GetByIndex(29), 6);
                chart.Draw2Image(false, false).Dispose();
            }
        }

        /// <summary>
        /// On bars that rise by 2 a day (high close + 1, low close - 2) the filled indicators give their textbook values.
        /// </summary>
        [Fact]
        public void FilledIndicatorsGiveTheirTextbookValuesOnRisingBars()
        {
            IChart chart = OpenChart();
            using ((IDisposable)chart)
            {
                var stdDev = new StdDev { Period = 5 };
                var bollinger = new Bollinger { NumStdDev = 2, Period = 5 };
                var cci = new CCI { Period = 5 };
                var aroon = new Aroon { Period = 5 };
                var dema = new DEMA { Period = 5 };
                var adl = new ADL();
                var donchian = new DonchianChannel { Period = 5, Mode = DonchianChannelMode.OnHighLow };
                var dmi = new DMI { Period = 5 };
                var dayLines = new DayLines { ShowYesterdaysHigh = true };
                foreach (var indicator in new IndicatorBase[] { stdDev, bollinger, cci, aroon, dema, adl, donchian, dmi, dayLines })
                    chart.AddIndicator(indicator);
                // Closes 150 ... 158 around their mean 154: the population deviation is the root of 8.
                Assert.Equal(Math.Sqrt(8), stdDev.Outputs[0].GetByIndex(29), 6);
                Assert.Equal(154, bollinger.Middle.GetByIndex(29), 6);
                Assert.Equal(4 * Math.Sqrt(8), bollinger.Upper.GetByIndex(29) - bollinger.Lower.GetByIndex(29), 6);
                // The typical price stands 4 over its 5-bar mean, whose mean deviation is 2.4.
                Assert.Equal(4 / (0.015 * 2.4), cci.Outputs[0].GetByIndex(29), 6);
                Assert.Equal(100, aroon.Up.GetByIndex(29), 6);
                Assert.Equal(0, aroon.Down.GetByIndex(29), 6);
                // The double EMA follows a straight line without lag.
                Assert.Equal(158, dema.Outputs[0].GetByIndex(29), 1);
                // Each bar closes a third of its range over the middle: a third of its volume (100) is added.
                Assert.Equal(1000, adl.AD.GetByIndex(29), 6);
                Assert.Equal(159, donchian.Upper.GetByIndex(29), 6);
                Assert.Equal(148, donchian.Lower.GetByIndex(29), 6);
                // The input only rises: all directional movement is up.
                Assert.Equal(100, dmi.Outputs[0].GetByIndex(29), 6);
                Assert.Equal(0, dmi.Outputs[1].GetByIndex(29), 6);
                // Each bar is a day of its own: yesterday's high is the last bar's.
                Assert.Equal(157, dayLines.PriorHigh.GetByIndex(29), 6);
            }
        }

        /// <summary>
        /// The indicators of the chart's indicator dialog that compute: each, added with its periods set, has values.
        /// </summary>
        [Fact]
        public void IndicatorsOfTheDialogAddedToAChartHaveValues()
        {
            foreach (var name in new[] { "CandleSticksHangingMan", "ClimacticDistance", "CMO", "ConstantLines", "CurrentDayOHL", "EMA", "HighestHighPrice",
                "HMA", "KAMA", "LowestLowPrice", "MACD", "MAEnvelopes", "NBarsDown", "ParabolicSAR", "PercentEnvelopes", "PFE", "PivotPoints", "PPO",
                "ROC", "RSI", "RSL", "RSquared", "RSS", "RVI", "SMMA", "SuperTrend", "T3", "TR", "VWAP",
                "StdDev", "Bollinger", "BollingerPercentB", "BBWidth", "StdError", "Aroon", "CCI", "DEMA", "ChaikinMoneyFlow", "ChaikinOscillator", "ADL", "ADXR", "BOP",
                "CandleStickPattern", "CandleSticksBearishEngulfing", "CandleSticksBearishHarami", "CandleSticksBullishEngulfing", "CandleSticksBullishHarami",
                "CandleSticksDarkCloudCover", "CandleSticksDoji", "CandleSticksEveningStar", "CandleSticksGreenHammer", "CandleSticksHammer", "ChaikinVolatility", "DMIndex",
                "DoubleStochastics", "EaseOfMovement", "FisherTransform", "FOSC", "HighestHighIndex","HilbertTransform", "HomodyneDiscriminator","DM", "DonchianChannel", "KeltnerChannel", "BarsSerie",
                "BBBreakOutSpeed", "PriorDayOHLCext", "DailyQuoteMoves", "GapSMA", "HNDProbability", "IchimokuCloud", "DailyPerformance",
                "WMA", "MAX", "MIN", "SUM", "Momentum", "Stochastics", "StochasticsFast", "WilliamsR", "OBV", "VOL", "TEMA", "TRIX", "LinReg", "MFI", "StochRSI",
                "TSI", "UltimateOscillator", "ZLEMA", "VWMA", "TMA", "LinRegSlope", "LinRegIntercept", "TSF", "LowestLowIndex", "NBarsUp", "VOLMA",
                "VolumeOscillator", "VROC", "KeyReversalDown", "KeyReversalUp", "KeyReversalDownAtEMA", "KeyReversalDownAtSMA", "KeyReversalUpAtEMA", "KeyReversalUpAtSMA",
                "ZigZag", "RangeIndicator", "VMA", "MAMA", "RIND", "VolumeUpDown", "PriceLine",
                "AroonOscillator", "AcceleratorOscillator", "PriceVolume", "PriorDayOHLC" })
            {
                IChart chart = OpenChart();
                using ((IDisposable)chart)
                {
                    var indicator = (IndicatorBase)Activator.CreateInstance(typeof(SMA).Assembly.GetTypes().Single(t => t.Name == name));
                    foreach (var p in indicator.GetType().GetProperties().Where(p => p.IsDefined(typeof(InputParameterAttribute), true) && p.CanWrite && p.PropertyType == typeof(int)))
                        if ((int)p.GetValue(indicator) == 0)
                            p.SetValue(indicator, 5);
                    chart.AddIndicator(indicator);
                    Assert.True(indicator.Outputs.Any(o => Enumerable.Range(0, 30).Any(i => o.IsElementVisibleByIndex(i) && !double.IsNaN(o.GetByIndex(i)))), name);
                    chart.Draw2Image(false, false).Dispose();
                }
            }
        }
    }
}
