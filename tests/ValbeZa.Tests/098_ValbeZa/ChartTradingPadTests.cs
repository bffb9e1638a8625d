using System;
using System.Windows.Forms;
using Moq;
using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.ChartManager
{
    public class ChartTradingPadTests : ChartTestBase
    {
        private sealed class Pad : UserControl, IChartTradingPad
        {
            public IChart Chart;
            public IControlHost ControlHost { get; set; }

            public void SetParameters(IChart chart, Instrument instrument, TimeFrame tf)
            {
                Chart = chart;
            }
        }

        private readonly ValbeZa.ChartManager.ChartManager _manager = new ValbeZa.ChartManager.ChartManager();
        private readonly Mock<IChartTradingPadProvider> _provider = new Mock<IChartTradingPadProvider>();

        public ChartTradingPadTests()
        {
            _core.Setup(c => c.ChartManager).Returns(_manager);
            _manager.Init(_core.Object);
            _provider.Setup(p => p.CreateTradingPad(It.IsAny<Guid>(), It.IsAny<IChart>(), It.IsAny<BaseWorkspaceItemState>())).Returns(() => new Pad());
            _manager.RegisterTradingPad(new ChartTradingPadRegistrationParameters(_provider.Object, Guid.NewGuid(), "Pad"));
        }

        [Fact]
        public void ARegisteredPadShowsOnTheChartAndComesBackWithItsTemplate()
        {
            _provider.Setup(p => p.CheckLicense()).Returns(true);
            TemplateItem template;
            using (var chart = (Control)OpenChart(_manager))
            {
                ((IChart)chart).ShowHideTradingPanel(_manager.TradingPadTemplate);
                var pad = Assert.IsType<Pad>(((IChart)chart).GetTradingPad());
                Assert.True(chart.Controls.Contains(pad) && pad.Visible && pad.Chart == chart);
                template = ((ITemplatable)chart).GetTemplate();
            }
            using (var chart = (Control)OpenChart(_manager))
            {
                ((ITemplatable)chart).ApplyTemplate(template);
                Assert.True(chart.Controls.Contains((Control)((IChart)chart).GetTradingPad()));
            }
        }

        [Fact]
        public void AProviderWhoseLicenceCheckRefusesMakesNoPad()
        {
            using (var chart = (Control)OpenChart(_manager))
            {
                ((IChart)chart).ShowHideTradingPanel(_manager.TradingPadTemplate);
                Assert.Null(((IChart)chart).GetTradingPad());
                _provider.Verify(p => p.CreateTradingPad(It.IsAny<Guid>(), It.IsAny<IChart>(), It.IsAny<BaseWorkspaceItemState>()), Times.Never());
            }
        }
    }
}
