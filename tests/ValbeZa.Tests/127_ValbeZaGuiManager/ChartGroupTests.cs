using System.Linq;
using System.Windows.Forms;
using ValbeZa.Plugins;
using Xunit;
using static ValbeZa.Tests.GuiManager.GuiManagerTests;

namespace ValbeZa.Tests.GuiManager
{
    public class ChartGroupTests
    {
        /// <summary>
        /// A list chart group opened on a list of two instruments with two time frames holds a chart
        /// of the list's first instrument in each time frame, inside the group's document; picking
        /// the other instrument moves both charts to it, and the chart manager keeps no loose chart.
        /// </summary>
        [Fact]
        public void ListChartGroupHoldsAChartPerTimeFrameOfTheSelectedInstrument()
        {
            string[] before = null, after = null;
            TimeFrame[] frames = null;
            bool inGroup = false;
            int savedLoose = -1;
            RunProgram(core =>
            {
                var first = new Instrument(core) { Symbol = "AAA", InstrumentType = InstrumentType.Stock };
                var second = new Instrument(core) { Symbol = "BBB", InstrumentType = InstrumentType.Stock };
                var list = new InstrumentsList("Tech") { first, second };
                var group = core.GuiManager.CreateListChartGroup(list, new[]
                {
                    new DatafeedHistoryRequest(first, TimeFrame.Day1, 100),
                    new DatafeedHistoryRequest(first, TimeFrame.Hour1, 100)
                });

                before = group.Charts.Select(c => c.HistoryRequest.Instrument.Symbol).ToArray();
                frames = group.Charts.Select(c => (TimeFrame)c.HistoryRequest.TimeFrame).ToArray();
                inGroup = group.Charts.All(c => ((Control)c).FindForm() == core.GuiManager.MainWindow && c.ChartGroup == group);
                group.SetInstrument(second, null);
                after = group.Charts.Select(c => c.HistoryRequest.Instrument.Symbol).ToArray();
                savedLoose = ((ValbeZa.ChartManager.ChartManagerWorkspaceItemState)((IPluginWorkspace)core.ChartManager).SavePluginWorkspaceState(null)).Charts.Count;
            });

            Assert.Equal(new[] { "AAA", "AAA" }, before);
            Assert.Equal(new[] { TimeFrame.Day1, TimeFrame.Hour1 }, frames);
            Assert.True(inGroup);
            Assert.Equal(new[] { "BBB", "BBB" }, after);
            Assert.Equal(0, savedLoose);
        }
    }
}
