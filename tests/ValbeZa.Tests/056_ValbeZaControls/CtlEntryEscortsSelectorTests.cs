using System.Linq;
using ValbeZa.Controls;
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
            var retest = new ChartBuySellEntrySignalDesc("Gold", "Retest") { ReferenceEntrySignal = "_".CombinedGuidOf(breakout, pullback) };
            var orphan = new ChartBuySellEntrySignalDesc("Gold", "Orphan") { ReferenceEntrySignal = System.Guid.NewGuid().ToString() };

            using (var selector = new CtlEntryEscortsSelector())
            {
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

    internal static class SignalKeys
    {
        public static string CombinedGuidOf(this string top, params ChartBuySellEntrySignalDesc[] chain)
        {
            return chain.Aggregate(top, (key, signal) => ValbeZa.Helper.CoreUtils.CombinedGuid(key, signal.ChartKey.Guid));
        }
    }
}
