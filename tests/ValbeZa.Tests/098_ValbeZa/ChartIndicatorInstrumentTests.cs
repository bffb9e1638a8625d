using System;
using ValbeZa.Custom;
using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.ChartManager
{
    public class ChartIndicatorInstrumentTests : ChartTestBase
    {
        [Fact]
        public void AnIndicatorThatKeepsItsOwnInstrumentGetsTheChartsInstrument()
        {
            IChart chart = OpenChart();
            using ((IDisposable)chart)
            {
                // AvailablePositionSize holds the instrument in a property of its own, which only the chart sets.
                var indicator = new AvailablePositionSize();
                chart.AddIndicator(indicator);
                Assert.Same(_instrument, indicator.Instrument);
                Assert.NotEqual("No instrument available", indicator.Output);
            }
        }
    }
}
