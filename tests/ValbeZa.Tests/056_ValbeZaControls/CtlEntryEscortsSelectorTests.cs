using System.Linq;
using System.Windows.Forms;
using ValbeZa.Controls;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.ValbeZaControls
{
    public class CtlEntryEscortsSelectorTests
    {
        [Fact]
        public void PutsEachSignalUnderTheOneItFollowsAndGivesTheSelectedOne()
        {
            var breakout = new ChartBuySellEntrySignalDesc("Gold", "Breakout");
            var pullback = new ChartBuySellEntrySignalDesc("Gold", "Pullback") { ReferenceEntrySignal = breakout.ChartKey.Guid.ToString() };
            var retest = new ChartBuySellEntrySignalDesc("Gold", "Retest") { ReferenceEntrySignal = breakout.ChartKey.Guid.ToString().CombinedGuid(pullback.ChartKey.Guid) };
            var orphan = new ChartBuySellEntrySignalDesc("Gold", "Orphan") { ReferenceEntrySignal = System.Guid.NewGuid().ToString() };

            using (var form = new Form())
            {
                var selector = new CtlEntryEscortsSelector { Dock = DockStyle.Fill };
                form.Controls.Add(selector);
                form.Show();
                var changed = 0;
                selector.SelectedSignalsChanged += (s, e) => changed++;
                selector.Init(null, new[] { retest, pullback, orphan, breakout });

                Assert.Equal(new[] { "Breakout" }, selector.Nodes.Select(n => n.Text));
                var pullbackNode = selector.GetTreeNode(pullback);
                Assert.Same(selector.Nodes[0], pullbackNode.Parent);
                Assert.Equal("Retest", pullbackNode.Nodes.Single().Text);
                Assert.Null(selector.GetTreeNode(orphan));

                selector.SelectedNode = pullbackNode.Nodes[0];
                Assert.Equal(1, changed);
                Assert.Equal(new[] { retest }, selector.GetSelectedSignals());
            }
        }
    }
}
