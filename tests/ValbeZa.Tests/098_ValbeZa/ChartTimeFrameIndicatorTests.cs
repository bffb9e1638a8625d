using System;
using System.Drawing;
using System.Linq;
using DRASALIA;
using ValbeZa.API;
using ValbeZa.Custom;
using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.ChartManager
{
    public class ChartTimeFrameIndicatorTests : ChartTestBase
    {
        /// <summary>
        /// The prior day's lines from the daily bars the indicator asks for, and from the chart's own bars by their
        /// times; the day breaks as vertical lines; the oscillator's colour per bar.
        /// </summary>
        [Fact]
        public void PriorDaySessionBreaksAndBarColoursComeFromTheBarsTimes()
        {
            IChart chart = OpenChart();
            using ((IDisposable)chart)
            {
                var eod = new PriorDayOHLC();
                var intraday = new PriorDayOHLC { CalculationMode = PriorDayOHLC.CalcMode.Intraday };
                var breaks = new SessionBreakLines();
                var aroon = new AroonOscillator();
                chart.AddIndicator(eod);
                chart.AddIndicator(intraday);
                chart.AddIndicator(breaks);
                chart.AddIndicator(aroon);
                // The day before the last: high 157, close 156.
                Assert.Equal(157, eod.PriorHigh.GetByIndex(29), 6);
                Assert.Equal(156, eod.PriorClose.GetByIndex(29), 6);
                Assert.Equal(157, intraday.PriorHigh.GetByIndex(29), 6);
                Assert.Contains(chart.GetDrawObjects(), d => d.DrawType == DrawType.VerticalLine);
                Assert.NotEqual(Color.Empty, aroon.PlotColors[0][0]);
            }
        }
    }
}
