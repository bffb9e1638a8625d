/*
 * Collects the Tag objects of tree nodes that match a key pair and passes them to a callback.
 * Refresh fetches the pair from the provider on each call, builds a filter from it and walks the
 * whole tree. At every level the walk adds the matching nodes of that collection first, then
 * descends into each node's children. After the walk it expands all nodes and then invokes
 * nodesCollected with the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ValbeZa.Plugins;

namespace TreeNodeFiltering
{
    internal class TreeViewPresenter
    {
        private readonly ValbeZa.Plugins.ICore coreInstance;
        private readonly System.Windows.Forms.TreeView Tree;

        private readonly System.Func<System.Tuple<string, string>> keyPairProvider;
        private readonly System.Action<System.Collections.Generic.IEnumerable<object>> nodesCollected;

        public TreeViewPresenter(
            ValbeZa.Plugins.ICore core,
            System.Windows.Forms.TreeView treeView,
            System.Func<System.Tuple<string, string>> keyPairProvider,
            System.Action<System.Collections.Generic.IEnumerable<object>> nodesCollected)
        {
            coreInstance = core;
            Tree = treeView;
            this.keyPairProvider = keyPairProvider;
            this.nodesCollected = nodesCollected;
        }

        public void Refresh()
        {
            var keyPair = keyPairProvider();
            var nodeKey = keyPair?.Item1;

            System.Func<object, string> toDisplayText = x => x == null ? string.Empty : x.ToString();

            System.Func<System.Windows.Forms.TreeNode, bool> filter;
            // With no pair, every node that has a Tag matches.
            if (keyPair == null)
            {
                filter = x => x.Tag != null;
            }
            else
            {
                // A node matches if its Tag's text equals Item1 or its own Text equals Item2,
                // compared ordinally and case-sensitively. Nodes without a Tag never match.
                filter = x => x.Tag != null
                    && (string.Equals(toDisplayText(x.Tag), nodeKey, StringComparison.Ordinal)
                        || string.Equals(x.Text, keyPair.Item2, StringComparison.Ordinal));
            }

            var nodes = new System.Collections.Generic.List<object>();

            System.Action<System.Windows.Forms.TreeNode> visitor = node => nodes.Add(node.Tag);
            // The variable is declared as null first so the lambda can refer to itself for the
            // recursion.
            System.Action<System.Windows.Forms.TreeNodeCollection> collectNodes = null;
            collectNodes = collection =>
            {
                // Example: roots A and B, where A has child A1, are collected in the order A, B,
                // A1.
                foreach (var node in collection.OfType<System.Windows.Forms.TreeNode>().Where(filter))
                    visitor(node);

                foreach (var children in collection.OfType<System.Windows.Forms.TreeNode>().Select(x => x.Nodes))
                    collectNodes(children);
            };

            collectNodes(Tree.Nodes);

            Tree.ExpandAll();

            nodesCollected(nodes);
        }
    }
}
