using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Moq;
using ValbeZa.ChartManager.InstrumentNews;
using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.ChartManager
{
    public class InstrumentNewsPadTests : ChartTestBase
    {
        [Fact]
        public void TheLoadedProvidersPadListsTheChartInstrumentsNews()
        {
            var news = new Mock<INewsManager>();
            news.Setup(n => n.GetNewsForInstrumentAsync(_instrument.Id)).Returns(Task.FromResult(new List<NewsDescription>
            {
                new NewsDescription(1, new DateTime(2024, 1, 1), "Older", new[] { "TEST" }, null, null, true),
                new NewsDescription(2, new DateTime(2024, 1, 2), "Newer", new[] { "TEST" }, null, null, true)
            }));
            _core.Setup(c => c.NewsManager).Returns(news.Object);
            var manager = new ValbeZa.ChartManager.ChartManager();
            _core.Setup(c => c.ChartManager).Returns(manager);
            manager.Init(_core.Object);
            var provider = new InstrumentNewsChartTradingPadProvider();
            provider.Init(_core.Object);
            provider.Load();

            using (var form = new Form())
            {
                var chart = (Control)OpenChart(manager);
                form.Controls.Add(chart);
                form.Show();
                ((IChart)chart).ShowHideTradingPanel(manager.TradingPadTemplates.Single(t => t.Provider == provider));
                var pad = Assert.IsType<CtlInstrumentNews>(((IChart)chart).GetTradingPad());
                Assert.True(chart.Controls.Contains(pad) && pad.Visible);
                var grid = Find<DataGridView>(pad);
                Assert.Equal(2, grid.RowCount);
                Assert.Equal("Newer", grid.Rows[0].Cells[4].FormattedValue);
            }
        }

        private static T Find<T>(Control parent) where T : Control
        {
            return parent.Controls.OfType<T>().FirstOrDefault() ?? parent.Controls.Cast<Control>().Select(Find<T>).FirstOrDefault(c => c != null);
        }
    }
}
