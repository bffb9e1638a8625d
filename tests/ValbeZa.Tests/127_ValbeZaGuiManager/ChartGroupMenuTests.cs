using System.Linq;
using System.Windows.Forms;
using ValbeZa.Plugins;
using Xunit;
using static ValbeZa.Tests.GuiManager.GuiManagerTests;

namespace ValbeZa.Tests.GuiManager
{
    public class ChartGroupMenuTests
    {
        /// <summary>
        /// A chart's group item "Synchronize" gives the group's other charts the chart's time frame,
        /// each keeping its instrument.
        /// </summary>
        [Fact]
        public void SynchronizeGivesTheGroupsChartsTheChartsTimeFrame()
        {
            TimeFrame[] frames = null;
            string[] symbols = null;
            RunProgram(core =>
            {
                var instrument = new Instrument(core) { Symbol = "AAA", InstrumentType = InstrumentType.Stock };
                var group = core.GuiManager.CreateListChartGroup(new InstrumentsList("Tech") { instrument }, new[]
                {
                    new DatafeedHistoryRequest(instrument, TimeFrame.Day1, 100),
                    new DatafeedHistoryRequest(instrument, TimeFrame.Hour1, 100),
                    new DatafeedHistoryRequest(instrument, TimeFrame.Minute5, 100)
                });
                var hourly = group.Charts.ElementAt(1);
                var item = group.CreateChartGroupMenuItem(hourly);
                item.DropDownItems.OfType<ToolStripMenuItem>().Single(i => i.Text == "Synchronize").PerformClick();
                frames = group.Charts.Select(c => (TimeFrame)c.HistoryRequest.TimeFrame).ToArray();
                symbols = group.Charts.Select(c => c.HistoryRequest.Instrument.Symbol).ToArray();
                group.ReleaseChartGroupMenuItem(item);
            });

            Assert.Equal(new[] { TimeFrame.Hour1, TimeFrame.Hour1, TimeFrame.Hour1 }, frames);
            Assert.Equal(new[] { "AAA", "AAA", "AAA" }, symbols);
        }

        /// <summary>
        /// "Three Left" puts the clicked chart in the big pane on the left, full height, and the other
        /// two one above the other on its right; "Vertical" puts the three side by side.
        /// </summary>
        [Fact]
        public void LayoutItemsLayTheGroupsChartsOut()
        {
            System.Drawing.Rectangle group0 = default(System.Drawing.Rectangle);
            System.Drawing.Rectangle[] threeLeft = null, vertical = null;
            IChart clicked = null, first = null;
            RunProgram(core =>
            {
                var instrument = new Instrument(core) { Symbol = "AAA", InstrumentType = InstrumentType.Stock };
                var group = core.GuiManager.CreateListChartGroup(new InstrumentsList("Tech") { instrument }, new[]
                {
                    new DatafeedHistoryRequest(instrument, TimeFrame.Day1, 100),
                    new DatafeedHistoryRequest(instrument, TimeFrame.Hour1, 100),
                    new DatafeedHistoryRequest(instrument, TimeFrame.Minute5, 100)
                });
                clicked = group.Charts.Last();
                var item = group.CreateChartGroupMenuItem(clicked);
                item.DropDownItems.OfType<ToolStripMenuItem>().Single(i => i.Text == "Three Left").PerformClick();
                var list = ((Control)clicked).Parent;
                group0 = list.ClientRectangle;
                first = group.Charts.First();
                threeLeft = group.Charts.Select(c => ((Control)c).Bounds).ToArray();
                item = group.CreateChartGroupMenuItem(clicked);
                item.DropDownItems.OfType<ToolStripMenuItem>().Single(i => i.Text == "Vertical").PerformClick();
                vertical = group.Charts.Select(c => ((Control)c).Bounds).ToArray();
            });

            Assert.Same(clicked, first);
            Assert.Equal(new System.Drawing.Rectangle(0, 0, group0.Width / 2, group0.Height), threeLeft[0]);
            Assert.Equal(group0.Width / 2, threeLeft[1].Left);
            Assert.Equal(threeLeft[1].Left, threeLeft[2].Left);
            Assert.True(threeLeft[2].Top > threeLeft[1].Top);
            Assert.True(vertical.All(b => b.Top == 0 && b.Height == group0.Height));
            Assert.Equal(3, vertical.Select(b => b.Left).Distinct().Count());
        }

        /// <summary>
        /// A layout picked in the group's menu comes back with the group after a restart.
        /// </summary>
        [Fact]
        public void PickedLayoutComesBackAfterARestart()
        {
            var root = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "valbeza-layout-" + System.Guid.NewGuid().ToString("N"));
            System.Drawing.Rectangle[] bounds = null;
            try
            {
                RunProgramIn(root, core =>
                {
                    core.InstrumentManager.SaveInstrument(new Instrument(core) { Symbol = "AAA", InstrumentType = InstrumentType.Stock }, null, default(ChangedInstrumentProperties));
                    var instrument = core.InstrumentManager.GetInstrument("AAA");
                    var group = core.GuiManager.CreateListChartGroup(new InstrumentsList("Tech") { instrument }, new[]
                    {
                        new DatafeedHistoryRequest(instrument, TimeFrame.Day1, 100),
                        new DatafeedHistoryRequest(instrument, TimeFrame.Week1, 100)
                    });
                    group.CreateChartGroupMenuItem(group.Charts.First()).DropDownItems.OfType<ToolStripMenuItem>().Single(i => i.Text == "Vertical").PerformClick();
                });
                RunProgramIn(root, core =>
                {
                    var group = core.GuiManager.HostManager.RootControls.SelectMany(Descendants).OfType<IListChartGroup>().Single();
                    bounds = group.Charts.Select(c => ((Control)c).Bounds).ToArray();
                });
            }
            finally
            {
                if (System.IO.Directory.Exists(root))
                    System.IO.Directory.Delete(root, true);
            }

            Assert.Equal(2, bounds.Length);
            Assert.Equal(bounds[0].Top, bounds[1].Top);
            Assert.Equal(bounds[0].Right, bounds[1].Left);
        }
    

        /// <summary>
        /// A template picked by name under the group menu's "Load Template" gives the group that
        /// template's time frames (the menu's command hands on the template name).
        /// </summary>
        [Fact]
        public void TemplatePickedUnderLoadTemplateIsApplied()
        {
            string[] applied = null;
            RunProgram(core =>
            {
                var instrument = new Instrument(core) { Symbol = "AAA", InstrumentType = InstrumentType.Stock };
                var source = core.GuiManager.CreateListChartGroup(new InstrumentsList("Tech") { instrument }, new[]
                {
                    new DatafeedHistoryRequest(instrument, TimeFrame.Hour1, 100),
                    new DatafeedHistoryRequest(instrument, TimeFrame.Week1, 100)
                });
                core.TemplateManager.SaveTemplate(CommonTemplateCategories.ListChartGroup, "Mine", ((ITemplatable)source).GetTemplate());
                var target = core.GuiManager.CreateListChartGroup(new InstrumentsList("Other") { instrument }, new[]
                {
                    new DatafeedHistoryRequest(instrument, TimeFrame.Day1, 100)
                });
                var load = target.CreateChartGroupMenuItem(target.Charts.First()).DropDownItems.OfType<ToolStripMenuItem>().Single(i => i.Text == "Load Template");
                load.DropDownItems.OfType<ToolStripMenuItem>().Single(i => i.Text == "Mine").PerformClick();
                applied = target.Charts.Select(c => c.HistoryRequest.TimeFrame.ToString()).ToArray();
            });

            Assert.Equal(new[] { TimeFrame.Hour1.ToString(), TimeFrame.Week1.ToString() }, applied);
        }
    }
}
