using System.Linq;
using System.Windows.Forms;
using ValbeZa.Plugins;
using Xunit;
using static ValbeZa.Tests.GuiManager.GuiManagerTests;

namespace ValbeZa.Tests.GuiManager
{
    public class TabChartGroupTests
    {
        /// <summary>
        /// The single chart group (File > Create 'Chart') holds a day chart of the instrument in the
        /// main window, the chart manager keeps no loose copy of it, and it opens again with its chart
        /// after a restart.
        /// </summary>
        [Fact]
        public void SingleChartGroupHoldsAChartAndOpensAgainAfterARestart()
        {
            var root = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "valbeza-tcg-" + System.Guid.NewGuid().ToString("N"));
            string[] before = null, after = null;
            TimeFrame[] frames = null;
            bool inGroup = false;
            int savedLoose = -1;
            try
            {
                RunProgramIn(root, core =>
                {
                    var instrument = new Instrument(core) { Symbol = "AAA", InstrumentType = InstrumentType.Stock };
                    core.InstrumentManager.SaveInstrument(instrument, null, default(ChangedInstrumentProperties));
                    var group = core.GuiManager.HostManager.CreateSingleTabChartGroup(core.InstrumentManager.GetInstrument("AAA"));
                    before = group.Charts.Select(c => c.HistoryRequest.Instrument.Symbol).ToArray();
                    inGroup = group.Charts.All(c => ((Control)c).FindForm() == core.GuiManager.MainWindow && c.ChartGroup == group);
                    savedLoose = ((ValbeZa.ChartManager.ChartManagerWorkspaceItemState)((IPluginWorkspace)core.ChartManager).SavePluginWorkspaceState(null)).Charts.Count;
                });
                RunProgramIn(root, core =>
                {
                    var group = core.GuiManager.HostManager.RootControls.SelectMany(Descendants).OfType<ITabChartGroup>().Single();
                    after = group.Charts.Select(c => c.HistoryRequest.Instrument.Symbol).ToArray();
                    frames = group.Charts.Select(c => (TimeFrame)c.HistoryRequest.TimeFrame).ToArray();
                });
            }
            finally
            {
                if (System.IO.Directory.Exists(root))
                    System.IO.Directory.Delete(root, true);
            }

            Assert.Equal(new[] { "AAA" }, before);
            Assert.True(inGroup);
            Assert.Equal(0, savedLoose);
            Assert.Equal(new[] { "AAA" }, after);
            Assert.Equal(new[] { TimeFrame.Day1 }, frames);
        }

        /// <summary>
        /// The tab chart group of a list (File > Create 'Tab chart group') has a tab per instrument;
        /// only the first tab loads its charts (one per time frame) until another tab is selected;
        /// adding an instrument that has a tab selects that tab; removing an instrument closes its tab
        /// with its charts, but the group's last tab stays.
        /// </summary>
        [Fact]
        public void TabChartGroupLoadsATabWhenSelectedAndKeepsItsLastTab()
        {
            string[] first = null, selected = null, removed = null, last = null;
            RunProgram(core =>
            {
                var a = new Instrument(core) { Symbol = "AAA", InstrumentType = InstrumentType.Stock };
                var b = new Instrument(core) { Symbol = "BBB", InstrumentType = InstrumentType.Stock };
                var host = core.GuiManager.HostManager;
                var group = (ITabChartGroup)host.GetType().GetMethod("CreateTabChartGroup", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(host, new object[] { new InstrumentsList("Tech") { a, b }, new[] { new DatafeedHistoryRequest(a, TimeFrame.Day1, 100), new DatafeedHistoryRequest(a, TimeFrame.Week1, 100) } });
                first = group.Charts.Select(c => c.HistoryRequest.Instrument.Symbol + " " + c.HistoryRequest.TimeFrame).ToArray();
                group.AddInstrumentTab(b);
                selected = group.Charts.Select(c => c.HistoryRequest.Instrument.Symbol).ToArray();
                group.RemoveInstrumentTab(a);
                removed = group.Instruments.Select(i => i.Symbol).ToArray();
                group.RemoveInstrumentTab(b);
                last = group.Charts.Select(c => c.HistoryRequest.Instrument.Symbol).ToArray();
            });

            Assert.Equal(new[] { "AAA " + TimeFrame.Day1, "AAA " + TimeFrame.Week1 }, first);
            Assert.Equal(new[] { "AAA", "AAA", "BBB", "BBB" }, selected);
            Assert.Equal(new[] { "BBB" }, removed);
            Assert.Equal(new[] { "BBB", "BBB" }, last);
        }

        /// <summary>
        /// The tab chart group is an instrument holder (TabChartGroup.InstrumentHolder.cs): set to an instrument, its
        /// selected tab shows it, in the time frame given; an instrument another tab shows is left
        /// there; closing the group tells the holder's connector.
        /// </summary>
        [Fact]
        public void TabChartGroupHoldsTheInstrumentItIsSetTo()
        {
            string[] shown = null, framed = null, kept = null;
            bool closed = false;
            RunProgram(core =>
            {
                var a = new Instrument(core) { Symbol = "AAA", InstrumentType = InstrumentType.Stock };
                var b = new Instrument(core) { Symbol = "BBB", InstrumentType = InstrumentType.Stock };
                var c = new Instrument(core) { Symbol = "CCC", InstrumentType = InstrumentType.Stock };
                var host = core.GuiManager.HostManager;
                var group = (ITabChartGroup)host.GetType().GetMethod("CreateTabChartGroup", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(host, new object[] { new InstrumentsList("Tech") { a, c }, new[] { new DatafeedHistoryRequest(a, TimeFrame.Day1, 100) } });
                var holder = (IInstrumentHolder)group;
                holder.Closed += (s, e) => closed = true;
                holder.SetInstrument(b);
                shown = group.Instruments.Select(i => i.Symbol).ToArray();
                holder.SetInstrument(a, (TimeFrame)TimeFrame.Week1);
                framed = group.Charts.Select(ch => ch.HistoryRequest.Instrument.Symbol + " " + ch.HistoryRequest.TimeFrame).ToArray();
                holder.SetInstrument(c, (TimeFrame)TimeFrame.Week1);
                kept = group.Instruments.Select(i => i.Symbol).ToArray();
                ((IControlClosed)group).OnClosed();
            });

            Assert.Equal(new[] { "BBB", "CCC" }, shown);
            Assert.Equal(new[] { "AAA " + TimeFrame.Week1 }, framed);
            Assert.Equal(new[] { "AAA", "CCC" }, kept);
            Assert.True(closed);
        }
    }
}
