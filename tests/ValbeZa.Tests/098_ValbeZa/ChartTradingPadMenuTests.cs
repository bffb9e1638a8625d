using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Moq;
using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.ChartManager
{
    /// <summary>
    /// The chart's menu lists the registered trading pads: an item shows its pad beside the chart; a pad whose
    /// provider's licence check refuses is greyed out.
    /// </summary>
    public class ChartTradingPadMenuTests : ChartTestBase
    {
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void TheChartsMenuShowsARegisteredPadUnlessItsLicenceRefuses(bool licensed)
        {
            var manager = new ValbeZa.ChartManager.ChartManager();
            _core.Setup(c => c.ChartManager).Returns(manager);
            manager.Init(_core.Object);
            var provider = new Mock<IChartTradingPadProvider>();
            provider.Setup(p => p.CheckLicense()).Returns(licensed);
            provider.Setup(p => p.CreateTradingPad(It.IsAny<Guid>(), It.IsAny<IChart>(), It.IsAny<BaseWorkspaceItemState>())).Returns(() => new Pad());
            manager.RegisterTradingPad(new ChartTradingPadRegistrationParameters(provider.Object, Guid.NewGuid(), "Options"));
            using (var chart = (Control)OpenChart(manager))
            {
                var market = Market((IChart)chart);
                var menu = market.ContextMenuStrip;
                typeof(ContextMenuStrip).GetMethod("SetSourceControl", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(menu, new object[] { market });
                menu.Show(market, new Point(10, 10));
                var item = menu.Items.OfType<ToolStripMenuItem>().Single(i => i.Name == "Options");
                Assert.Equal(licensed, item.Enabled);
                item.PerformClick();
                menu.Close();
                Assert.Equal(licensed, ((IChart)chart).GetTradingPad() is Pad pad && pad.Visible);
            }
        }

        private sealed class Pad : UserControl, IChartTradingPad
        {
            public IControlHost ControlHost { get; set; }

            public void SetParameters(IChart chart, Instrument instrument, TimeFrame tf)
            {
            }
        }
    }
}
