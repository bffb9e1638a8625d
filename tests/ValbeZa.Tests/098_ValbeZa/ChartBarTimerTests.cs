using System;
using System.Drawing;
using System.Linq;
using DRASALIA;
using ValbeZa.ChartManager;
using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.ChartManager
{
    public class ChartBarTimerTests : ChartTestBase
    {
        [Fact]
        public void ATemplatesBarTimerStandsOnThePricePanelWhereThePositionPutsItAndTheTemplateKeepsIt()
        {
            var chart = OpenChart();
            using ((IDisposable)chart)
            {
                var ctl = (CtlChart)chart;
                chart.ApplyTemplatePart(new ChartTemplateItem { BarTimerSettings = new ChartBarTimerSettings { IsVisible = true, Position = DockPosition.TopLeft, Style = ChartBarTimer.TimerStyle.Text } }, ChartTemplatePart.ShowBarTimer);
                var panel = Market(chart).MainPanel;
                var timer = panel.Objects.OfType<ChartBarTimer>().Single();
                // The last daily bar ended long ago: no time left, the whole bar passed.
                Assert.Equal("00:00", timer.Text);
                Assert.Equal(100, timer.Value);

                ctl.SetBarTimerPosition(DockPosition.BottomRight);
                ctl.SetBarTimerStyle(ChartBarTimer.TimerStyle.TimerBar);
                using (ctl.Draw2Image(false, false)) { }
                Assert.Equal(panel.master.LeftMargin + panel.Width, timer.Bounds.Right);
                Assert.Equal(panel.AbsoluteTop + panel.AbsoluteHeight, timer.Bounds.Bottom);
                var kept = ((ChartTemplateItem)((ITemplatable)chart).GetTemplate()).BarTimerSettings;
                Assert.Equal(new ChartBarTimerSettings { IsVisible = true, Position = DockPosition.BottomRight, Style = ChartBarTimer.TimerStyle.TimerBar }, kept);

                // The timer stays when the chart repaints from its bars, and a template without one takes it off.
                chart.ReloadChart();
                for (var wait = DateTime.Now.AddSeconds(20); Market(chart).MainPanel == panel && DateTime.Now < wait; System.Threading.Thread.Sleep(10))
                    System.Windows.Forms.Application.DoEvents();
                Assert.NotSame(panel, Market(chart).MainPanel);
                Assert.Single(Market(chart).MainPanel.Objects.OfType<ChartBarTimer>());
                chart.ApplyTemplatePart(new ChartTemplateItem(), ChartTemplatePart.ShowBarTimer);
                Assert.Empty(Market(chart).MainPanel.Objects.OfType<ChartBarTimer>());
                Assert.Null(((ChartTemplateItem)((ITemplatable)chart).GetTemplate()).BarTimerSettings);
            }
        }
    }
}
