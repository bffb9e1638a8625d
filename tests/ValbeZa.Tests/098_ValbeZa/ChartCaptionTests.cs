using Moq;
using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.ChartManager
{
    public class ChartCaptionTests : ChartTestBase
    {
        /// <summary>
        /// A chart's document named after its request takes the name of the new time frame when it is changed.
        /// </summary>
        [Fact]
        public void DocumentCaptionFollowsANewTimeFrame()
        {
            var host = new Mock<IControlHost>();
            host.SetupProperty(h => h.Text);
            var hosts = new Mock<IHostManager>();
            hosts.Setup(h => h.AddControl(It.IsAny<IControl>(), It.IsAny<string>(), It.IsAny<string>()))
                .Callback<IControl, string, string>((control, name, description) => { host.Object.Text = name; control.ControlHost = host.Object; })
                .Returns(host.Object);
            var gui = new Mock<IGuiManager>();
            gui.Setup(g => g.HostManager).Returns(hosts.Object);
            _core.Setup(c => c.GuiManager).Returns(gui.Object);

            var chart = OpenChart();
            Assert.Equal("TEST (Day)", host.Object.Text);
            chart.HistoryRequest = new DatafeedHistoryRequest(_instrument, TimeFrame.Week1, 30);

            Assert.Equal("TEST (Week)", host.Object.Text);
        }
    }
}
