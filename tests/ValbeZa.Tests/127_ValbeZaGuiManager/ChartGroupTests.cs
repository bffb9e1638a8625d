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
        /// of the list's first instrument in each time frame, inside the group's document, beside a
        /// watch of the list; picking the other instrument moves both charts to it, and neither the
        /// chart manager nor the watch manager keeps the group's members as windows of their own.
        /// </summary>
        [Fact]
        public void ListChartGroupHoldsAChartPerTimeFrameOfTheSelectedInstrument()
        {
            string[] before = null, after = null;
            TimeFrame[] frames = null;
            bool inGroup = false;
            bool[] maximized = null, restored = null;
            int savedLoose = -1, watched = -1;
            object looseWatches = "none saved yet";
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
                var daily = group.Charts.First();
                group.ProcessHotKey(Keys.Control | Keys.Space, daily);
                maximized = group.Charts.Select(c => ((Control)c).Visible).ToArray();
                group.ProcessHotKey(Keys.Control | Keys.Space, daily);
                restored = group.Charts.Select(c => ((Control)c).Visible).ToArray();
                group.SetInstrument(second, null);
                after = group.Charts.Select(c => c.HistoryRequest.Instrument.Symbol).ToArray();
                savedLoose = ((ValbeZa.ChartManager.ChartManagerWorkspaceItemState)((IPluginWorkspace)core.ChartManager).SavePluginWorkspaceState(null)).Charts.Count;
                watched = group.Watch.Instruments.Count;
                looseWatches = ((IPluginWorkspace)core.WatchManager).SavePluginWorkspaceState(null);
            });

            Assert.Equal(new[] { "AAA", "AAA" }, before);
            Assert.Equal(new[] { TimeFrame.Day1, TimeFrame.Hour1 }, frames);
            Assert.True(inGroup);
            Assert.Equal(new[] { true, false }, maximized);
            Assert.Equal(new[] { true, true }, restored);
            Assert.Equal(new[] { "BBB", "BBB" }, after);
            Assert.Equal(0, savedLoose);
            Assert.Equal(2, watched);
            Assert.Null(looseWatches);
        }
    

        /// <summary>
        /// A list chart group open when the program closes opens again at the next start with its
        /// watch's instruments and a chart per time frame of the instrument it showed.
        /// </summary>
        [Fact]
        public void ListChartGroupOpensAgainAfterARestart()
        {
            var root = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "valbeza-groups-" + System.Guid.NewGuid().ToString("N"));
            string[] symbols = null, watched = null;
            TimeFrame[] frames = null;
            try
            {
                RunProgramIn(root, core =>
                {
                    var list = new InstrumentsList("Tech");
                    foreach (var symbol in new[] { "AAA", "BBB" })
                    {
                        var instrument = new Instrument(core) { Symbol = symbol, InstrumentType = InstrumentType.Stock };
                        core.InstrumentManager.SaveInstrument(instrument, null, default(ChangedInstrumentProperties));
                        list.Add(core.InstrumentManager.GetInstrument(symbol));
                    }
                    var group = core.GuiManager.CreateListChartGroup(list, new[]
                    {
                        new DatafeedHistoryRequest(list[0], TimeFrame.Day1, 100),
                        new DatafeedHistoryRequest(list[0], TimeFrame.Week1, 100)
                    });
                    group.SetInstrument(list[1], null);
                });
                RunProgramIn(root, core =>
                {
                    var group = core.GuiManager.HostManager.RootControls.SelectMany(Descendants).OfType<IListChartGroup>().Single();
                    symbols = group.Charts.Select(c => c.HistoryRequest.Instrument.Symbol).ToArray();
                    frames = group.Charts.Select(c => (TimeFrame)c.HistoryRequest.TimeFrame).ToArray();
                    watched = group.Watch.Instruments.Select(i => i.Symbol).ToArray();
                });
            }
            finally
            {
                if (System.IO.Directory.Exists(root))
                    System.IO.Directory.Delete(root, true);
            }

            Assert.Equal(new[] { "BBB", "BBB" }, symbols);
            Assert.Equal(new[] { TimeFrame.Day1, TimeFrame.Week1 }, frames);
            Assert.Equal(new[] { "AAA", "BBB" }, watched);
        }

        /// <summary>
        /// The chart gallery of a list (File > Chart Gallery) holds a chart of each instrument in the
        /// list's time frame, and comes back with them after a restart.
        /// </summary>
        [Fact]
        public void ChartGalleryHoldsTwoChartsAndComesBackAfterARestart()
        {
            var root = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "valbeza-gallery-" + System.Guid.NewGuid().ToString("N"));
            string[] before = null, after = null;
            try
            {
                RunProgramIn(root, core =>
                {
                    foreach (var symbol in new[] { "AAA", "BBB" })
                        core.InstrumentManager.SaveInstrument(new Instrument(core) { Symbol = symbol, InstrumentType = InstrumentType.Stock }, null, default(ChangedInstrumentProperties));
                    var list = new InstrumentsList("Tech") { core.InstrumentManager.GetInstrument("AAA"), core.InstrumentManager.GetInstrument("BBB") };
                    var host = core.GuiManager.HostManager;
                    var group = (IGalleryChartGroup)host.GetType().GetMethod("CreateChartGallery", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                        .Invoke(host, new object[] { list, new DatafeedHistoryRequest(list[0], TimeFrame.Week1, 100) });
                    before = group.Charts.Select(c => c.HistoryRequest.Instrument.Symbol + " " + c.HistoryRequest.TimeFrame).ToArray();
                });
                RunProgramIn(root, core =>
                {
                    var group = core.GuiManager.HostManager.RootControls.SelectMany(Descendants).OfType<IGalleryChartGroup>().Single();
                    after = group.Charts.Select(c => c.HistoryRequest.Instrument.Symbol + " " + c.HistoryRequest.TimeFrame).ToArray();
                });
            }
            finally
            {
                if (System.IO.Directory.Exists(root))
                    System.IO.Directory.Delete(root, true);
            }

            Assert.Equal(new[] { "AAA " + TimeFrame.Week1, "BBB " + TimeFrame.Week1 }, before);
            Assert.Equal(before, after);
        }

        /// <summary>
        /// A gallery's template, saved from its chart-group menu and read back from its file, gives another gallery the charts of
        /// the first in their time frames: a chart keeps the instrument of the chart in its place, one
        /// more chart shows the template's instrument.
        /// </summary>
        [Fact]
        public void GalleryTemplateGivesAnotherGalleryItsChartsAndTimeFrames()
        {
            string[] applied = null;
            RunProgram(core =>
            {
                foreach (var symbol in new[] { "AAA", "BBB", "CCC" })
                    core.InstrumentManager.SaveInstrument(new Instrument(core) { Symbol = symbol, InstrumentType = InstrumentType.Stock }, null, default(ChangedInstrumentProperties));
                var host = core.GuiManager.HostManager;
                var create = host.GetType().GetMethod("CreateChartGallery", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                var aaa = core.InstrumentManager.GetInstrument("AAA");
                var source = (ITemplatable)create.Invoke(host, new object[] { new InstrumentsList("Two") { aaa, core.InstrumentManager.GetInstrument("BBB") }, new DatafeedHistoryRequest(aaa, TimeFrame.Week1, 100) });
                var groupItem = ((IChartGroup)source).CreateChartGroupMenuItem(((IChartGroup)source).Charts.First());
                groupItem.DropDownItems.OfType<ToolStripMenuItem>().Single(i => i.Text == "Save Template As Default").PerformClick();
                core.TemplateManager.RefreshTemplates();

                var ccc = core.InstrumentManager.GetInstrument("CCC");
                var target = (IGalleryChartGroup)create.Invoke(host, new object[] { new InstrumentsList("One") { ccc }, new DatafeedHistoryRequest(ccc, TimeFrame.Day1, 100) });
                ((ITemplatable)target).ApplyTemplate(core.TemplateManager.LoadDefaultTemplate(CommonTemplateCategories.GalleryChartGroup));
                applied = target.Charts.Select(c => c.HistoryRequest.Instrument.Symbol + " " + c.HistoryRequest.TimeFrame).ToArray();
            });

            Assert.Equal(new[] { "CCC " + TimeFrame.Week1, "BBB " + TimeFrame.Week1 }, applied);
        }

        /// <summary>
        /// A list chart group's template, saved from its chart-group menu, gives a list chart group
        /// opened with that template's name the first group's time frames in its own instrument.
        /// </summary>
        [Fact]
        public void ListChartGroupOpenedWithASavedTemplateTakesItsTimeFrames()
        {
            string[] applied = null;
            RunProgram(core =>
            {
                var aaa = new Instrument(core) { Symbol = "AAA", InstrumentType = InstrumentType.Stock };
                var source = core.GuiManager.CreateListChartGroup(new InstrumentsList("One") { aaa }, new[]
                {
                    new DatafeedHistoryRequest(aaa, TimeFrame.Hour1, 100),
                    new DatafeedHistoryRequest(aaa, TimeFrame.Week1, 100)
                });
                var groupItem = source.CreateChartGroupMenuItem(source.Charts.First());
                groupItem.DropDownItems.OfType<ToolStripMenuItem>().Single(i => i.Text == "Save Template As Default").PerformClick();
                core.TemplateManager.RefreshTemplates();

                var ccc = new Instrument(core) { Symbol = "CCC", InstrumentType = InstrumentType.Stock };
                var target = core.GuiManager.CreateListChartGroup(new InstrumentsList("Other") { ccc }, core.TemplateManager.GetDefaultTemplateName(CommonTemplateCategories.ListChartGroup));
                applied = target.Charts.Select(c => c.HistoryRequest.Instrument.Symbol + " " + c.HistoryRequest.TimeFrame).ToArray();
            });

            Assert.Equal(new[] { "CCC " + TimeFrame.Hour1, "CCC " + TimeFrame.Week1 }, applied);
        }
    }
}
