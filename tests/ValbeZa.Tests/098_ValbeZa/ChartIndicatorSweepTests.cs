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
        /// The indicators of the chart's indicator dialog that compute: each, added with its periods set, has values.
        /// </summary>
        [Fact]
        public void IndicatorsOfTheDialogAddedToAChartHaveValues()
        {
            foreach (var name in new[] { "CandleSticksHangingMan", "ClimacticDistance", "CMO", "ConstantLines", "CurrentDayOHL", "EMA", "HighestHighPrice",
                "HMA", "KAMA", "LowestLowPrice", "MACD", "MAEnvelopes", "NBarsDown", "ParabolicSAR", "PercentEnvelopes", "PFE", "PivotPoints", "PPO",
                "ROC", "RSI", "RSL", "RSquared", "RSS", "RVI", "SMMA", "SuperTrend", "T3", "TR", "VWAP" })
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
