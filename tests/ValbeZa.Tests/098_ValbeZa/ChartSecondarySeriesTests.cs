using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DRASALIA;
using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.ChartManager
{
    /// <summary>
    /// An instrument added to a chart comes as a line of its closes at the chart's bars, in a panel of its own, and goes
    /// with its panel when it is removed.
    /// </summary>
    public class ChartSecondarySeriesTests : ChartTestBase
    {
        [Fact]
        public void AddedInstrumentIsALineOfItsClosesUntilRemoved()
        {
            var chart = OpenChart();
            var other = new Instrument(_core.Object) { Symbol = "OTHER", InstrumentType = InstrumentType.Stock };
            chart.AddInstrument(other);
            for (int i = 0; i < 200 && Market(chart).Panels.Count < 2; i++, Thread.Sleep(10))
                Application.DoEvents();

            var pair = chart.SecondarySeries.Single();
            Assert.Same(other, pair.First);
            Assert.Equal(TimeFrame.Day1, pair.Second);
            var line = Market(chart).Panels[1].Objects.OfType<SecondaryDataChart>().Single();
            Assert.Equal(158, line.Get(29).Value);

            chart.RemoveInstrument(other);
            Assert.Empty(chart.SecondarySeries);
            Assert.Equal(1, Market(chart).Panels.Count);
        }
    }
}
