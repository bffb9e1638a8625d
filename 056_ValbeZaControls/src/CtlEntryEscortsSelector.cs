/*
 * Shows chart entry signals as a tree in which each signal sits under the node whose key its
 * ReferenceEntrySignal resolves to. Init stores the core and calls FillItems, which clears the
 * tree, builds it recursively from the top-level key "_", expands every node and forwards
 * selection changes to SelectedSignalsChanged. Each node's Tag holds the value from
 * GetBuyOrSellEntrySignal, and GetSelectedSignals and GetTreeNode read it back as a
 * ChartBuySellEntrySignalDesc. OnMouseMove shows a tooltip with the full clipped text and the
 * signal's tooltip whenever the pointer moves onto another hit target.
 */
using ValbeZa.Helper;
using ValbeZa.Plugins;
using Nevron;
using Nevron.UI.WinForm.Controls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ValbeZa.Plugins.Utils;

namespace ValbeZa.Controls
{
    public sealed class CtlEntryEscortsSelector : AlroniaTreeViewEx
    {
        private ICore _core;
        private NHitTestInfo lastHitInfo;
        private string _lastToolTipText = string.Empty;

        /// <summary>
        /// Raised when the user selects other signals (GetSelectedSignals gives them).
        /// </summary>
        public event EventHandler SelectedSignalsChanged;

        public void Init(ICore core, IEnumerable<ChartBuySellEntrySignalDesc> signals)
        {
            _core = core;

            FillItems(signals);
        }

        private void FillItems(IEnumerable<ChartBuySellEntrySignalDesc> signals)
        {
            // Suspend and Resume bracket the rebuild so the tree is updated as one batch.
            Suspend();

            // Selection changes in the node collection are passed on as SelectedSignalsChanged.
            SelectedNodes.SelectionChanged += (s, e) =>
            {
                SelectionChanged();
            };

            Nodes.Clear();

            // Pairs each signal with a node slot that stays null until AddNodeRec creates the node
            // for that signal.
            var setup2Node = signals.Select(x => new Pair<ChartBuySellEntrySignalDesc, NTreeNode>(x, null)).ToList();

            // "_" is the key of the top level; a signal becomes a root when its reference resolves
            // to "_".
            AddNodeRec("_", null, setup2Node);

            foreach (NTreeNode node in Nodes) ExpandNodeRec(node);

            Resume();
        }

        private void AddNodeRec(string parentGuid, NTreeNode parentNode, IList<Pair<ChartBuySellEntrySignalDesc, NTreeNode>> setup2Node)
        {
            // A signal is a child when its reference, resolved by GetGuidFromString, equals the
            // parent's combined key. For example, under a root whose ChartKey.Guid is g, its
            // children are the signals whose reference resolves to "_".CombinedGuid(g). Every
            // level scans the whole list.
            var children = setup2Node.Where(setup => CoreUtils.GetGuidFromString(setup.First.ReferenceEntrySignal) == parentGuid).ToList();
            
            foreach (var child in children)
            {
                var signal = child.First;
                var entrySignal = child.First.GetBuyOrSellEntrySignal(_core);

                var childNode = signal.GetAsTreeNode(_core, parentGuid);
                if (parentNode == null) Nodes.Add(childNode);
                else parentNode.Nodes.Add(childNode);

                childNode.Tag = entrySignal;

                // Records the created node in the pair that holds this same signal instance.
                setup2Node.First(x => x.First == child.First).Second = childNode;

                // The key for the next level is the parent key combined with this signal's guid,
                // the same value GetAsTreeNode stores as the node's Name.
                AddNodeRec(parentGuid.CombinedGuid(signal.ChartKey.Guid), childNode, setup2Node);
            }
        }

        private void SelectionChanged()
        {
            SelectedSignalsChanged?.Invoke(this, EventArgs.Empty);
        }

        private static void ExpandNodeRec(NTreeNode node)
        {
            node.Expand();
            foreach (NTreeNode child in node.Nodes) ExpandNodeRec(child);
        }

        public IEnumerable<ChartBuySellEntrySignalDesc> GetSelectedSignals()
        {
            // Reads the signal back from each selected node's Tag.
            var query = from NTreeNode n in SelectedNodes select (ChartBuySellEntrySignalDesc)n.Tag;
            return query.ToList();
        }

        /// <summary>
        /// Depth-first search over every node using an explicit stack; it returns the first node
        /// whose signal has the same ChartKey.Guid, or null when no node matches.
        /// </summary>
        public NTreeNode GetTreeNode(ChartBuySellEntrySignalDesc item)
        {
            var pending = new Stack<NTreeNode>(Nodes.Cast<NTreeNode>());
            while (pending.Count > 0)
            {
                var node = pending.Pop();
                var signal = (ChartBuySellEntrySignalDesc)node.Tag;
                if (signal.ChartKey.Guid == item.ChartKey.Guid) return node;

                foreach (NTreeNode childNode in node.Nodes) pending.Push(childNode);
            }

            return null;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            // The tooltip is rebuilt only when the hit target differs from the previous move.
            var hit = hitTestInfo;
            if (ToolTip != null)
            {
                if (!hit.Equals(lastHitInfo))
                {
                    ToolTip.Hide(this);
                    var newToolTip = string.Empty;
                    // Records whether a tooltip was showing, so that a change to no text still
                    // raises the notification further down.
                    var displayCondition = _lastToolTipText != string.Empty;

                    if (hit.Item != null && hit.Item is NTreeNode)
                    {
                        var node = (NTreeNode)hit.Item;
                        var signal = (ChartBuySellEntrySignalDesc)node.Tag;
                        if (signal != null)
                        {   
                            // Clipped text shows the full text with the signal tooltip, trimmed
                            // text shows only the full text, and otherwise the signal tooltip is
                            // shown alone.
                            if (node.IsTextClipped)
                                newToolTip = string.Format("Full Text: {0} - Tooltip: {1}", node.Clipped.Text, signal.Tooltip);
                            else if (node.TrimText != NTrimming.None)
                                newToolTip = "Full Text: " + node.Clipped.Text;
                            else
                                newToolTip = signal.Tooltip;
                        }
                    }

                    else if (hit.Node != null)
                    {
                        // Plain nodes get a tooltip only when the pointer is over their label.
                        if (hit.HTFlags == NHitTestFlags.Label)
                        {
                            if (hit.Node.IsTextClipped)
                                newToolTip = "Full Text: " + hit.Node.Clipped.Text;
                            else
                            {
                            // Falls back to the control's ToolTipText, and when that is empty and
                            // the label is trimmed, to the full text.
                            newToolTip = ToolTipText;
                                if ((newToolTip == string.Empty || newToolTip == null) && hit.Node.TrimText != NTrimming.None)
                                newToolTip = "Full Text: " + hit.Node.Clipped.Text;
                            }
                        }
                    }

                    // Changes are reported when the new text is non-empty or when a tooltip was
                    // showing before.
                    if (newToolTip != _lastToolTipText)
                    {
                        _lastToolTipText = newToolTip;
                        if (newToolTip != null && newToolTip != string.Empty)
                        {
                            ToolTip.Show(newToolTip, this, e.Location);
                        }
                        if (_lastToolTipText != string.Empty || displayCondition)
                            OnToolTipTextChanged();
                    }

                    // Resetting to NHitTestInfo.Zero away from nodes makes the next move onto a
                    // node count as a new hit.
                    if (hit.Node != null)
                        lastHitInfo = hit;
                    else
                        lastHitInfo = NHitTestInfo.Zero;
                }
            }
        }
    }

    internal static class ChartBuySellEntrySignalDescExtensions
    {
        /// <summary>
        /// The signal's node: its name, keyed by its key under the parent's.
        /// </summary>
        public static NTreeNode GetAsTreeNode(this ChartBuySellEntrySignalDesc signal, ICore core, string parentGuid)
        {
            // The node's Name is the parent key combined with this signal's guid; a signal with
            // guid g under the top level is named "_".CombinedGuid(g).
            return new NTreeNode(signal.ToString()) { Name = parentGuid.CombinedGuid(signal.ChartKey.Guid) };
        }
    }
}
