using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Moq;
using ValbeZa.Plugins;
using ValbeZa.SocialNetworks;
using ValbeZa.Tests.ChartManager;
using Xunit;

namespace ValbeZa.Tests.SocialNetworks
{
    public class ChartPostTests : ChartTestBase
    {
        /// <summary>
        /// The chart menu's Share analysis > Chart to Trader's Yard hands the community network the chart's post, built
        /// by the social networks plug-in's post creator: the picture the chart draws, its symbol and time frame.
        /// </summary>
        [Fact]
        public void ChartMenuSharesThePictureTheChartDraws()
        {
            var network = new Mock<ISocialNetwork>();
            SocialNetworkPost posted = null;
            network.Setup(n => n.Post(It.IsAny<IWin32Window>(), It.IsAny<SocialNetworkPost>(), true)).Callback<IWin32Window, SocialNetworkPost, bool>((w, p, d) => posted = p);
            var sn = new Mock<ISocialNetworksManager>();
            sn.Setup(s => s.ZendaRia).Returns(network.Object);
            sn.Setup(s => s.PostCreator).Returns(new PostCreator(_core.Object));
            _core.Setup(c => c.SnManager).Returns(sn.Object);
            var chart = OpenChart();
            using ((IDisposable)chart)
            {
                var market = Market(chart);
                var menu = market.ContextMenuStrip;
                typeof(ContextMenuStrip).GetMethod("SetSourceControl", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(menu, new object[] { market });
                menu.Show(market, new Point(10, 10));
                var share = menu.Items.OfType<ToolStripMenuItem>().Single(i => i.Name == "cmdShareAnalysis");
                share.DropDownItems.OfType<ToolStripMenuItem>().Single(i => i.Name == "cmdShareChartAnalysisToZendaRia").PerformClick();
                menu.Close();

                Assert.Equal("TEST " + TimeFrame.Day1, posted.Message);
                Assert.Equal("#TEST", posted.Tag);
                using (var picture = posted.ImageGetter())
                    Assert.Equal(market.Size, picture.Size);
            }
        }
    }
}
