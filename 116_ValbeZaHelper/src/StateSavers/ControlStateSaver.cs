/*
 * Captures the visible part of a WinForms control tree into a ControlState tree and later applies
 * such a tree back to live controls. Save walks visible controls recursively and records each
 * one's name and assembly-qualified type. For known control kinds it also records one string
 * property: text, checked state, selected index, expanded tree branches as JSON, or column widths.
 * Restore walks the controls and the saved children side by side, pairing them by type and name
 * and applying the recorded values. It then flattens the saved tree and applies any
 * "Combo…_Settings" properties by reflection to controls found by name. The static
 * EnumerateAllTreeNodes helpers serve the restore path, which collapses every tree node before
 * re-expanding the saved branches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using ValbeZa.Plugins;
using Nevron.UI.WinForm.Controls;
using Newtonsoft.Json;

namespace ValbeZa.Helper.StateSavers
{
    public sealed class ControlStateSaver
    {
        private readonly ICore core;
        private readonly Dictionary<String, string> itemPerTypeName;

        public ControlStateSaver(ICore core)
        {
            this.core = core;
            itemPerTypeName = new Dictionary<string, string>();
        }

        /// <summary>
        /// Returns null when the root is null or not visible. Otherwise it returns the root's
        /// state, with the states of its visible descendants nested in Controls order.
        /// </summary>
        public ControlState Save(Control rootControl)
        {
            return Save_Internal(rootControl);
        }
        
        /// <summary>
        /// A control that fails the visibility check is dropped together with its whole subtree, so
        /// hidden children of a visible parent leave no state and are skipped on restore.
        /// </summary>
        private ControlState Save_Internal(Control control)
        {
            if (!ShouldProcessControl(control))
                return null;

            ControlState state = BuildState_Internal(control);

            // Process child controls recursively
            foreach (var childControl in control.Controls.OfType<Control>())
            {
                var childState = Save_Internal(childControl);
                if (childState != null)
                    state.Children.Add(childState);
            }

            return state;
        }

        /// <summary>
        /// In WinForms the Visible getter also reports false while any parent is hidden. Saving a
        /// form that is not on screen therefore yields null.
        /// </summary>
        private static bool ShouldProcessControl(Control control)
        {
            var state = control != null && control.Visible;
            return state;
        }

        /// <summary>
        /// The assembly-qualified type name is what RestoreRecursive_Internal compares against. A
        /// control whose class or assembly changes no longer finds its saved state.
        /// </summary>
        private static ControlState BuildState_Internal(Control control)
        {
            if (control == null)
                return null;

            var controlType = control.GetType();

            // Build generic part of a state that is common to all controls
            var state = new ControlState
            {
                Name = control.Name,
                TypeName = controlType.AssemblyQualifiedName
            };

            // Build custom part of a state which is specific to certain controls
            BuildCustomState_Internal(control, state);

            return state;
        }
        
        /// <summary>
        /// Cases are tried top to bottom, and the first matching type pattern wins. Each matched
        /// case adds exactly one property; any other control type keeps only its name and type
        /// name.
        /// </summary>
        private static void BuildCustomState_Internal(Control control, ControlState state)
        {
            switch (control)
            {
                case TextBox tb1:
                    state.Properties.Add(new ControlState.Property
                    {
                        Name = "Text",
                        Value = tb1.Text
                    });
                    break;
                case CheckBox cb1:
                    state.Properties.Add(new ControlState.Property
                    {
                        Name = "Checked",
                        Value = cb1.Checked.ToString()
                    });
                    break;
                case RadioButton rb1:
                    state.Properties.Add(new ControlState.Property
                    {
                        Name = "Checked",
                        Value = rb1.Checked.ToString()
                    });
                    break;
                // Each checked index is followed by a semicolon. Checked items 0 and 2 give
                // "0;2;", and nothing checked gives an empty string, which restore turns into "all
                // unchecked".
                case CheckedListBox @checkedListBox:
                {
                    var tcl = @checkedListBox;
                    state.Properties.Add(new ControlState.Property
                    {
                        Name = "CheckedIndices",
                        Value = tcl.CheckedIndices
                            .Cast<object>()
                            .Aggregate(new StringBuilder(), (s, o) => s.Append(o).Append(';'))
                            .ToString()
                    });
                    break;
                }
                // SelectedIndex is -1 when nothing is selected. That value is stored as "-1", and
                // restore accepts it to clear the selection.
                case ComboBox cb2:
                    state.Properties.Add(new ControlState.Property
                    {
                        Name = "SelectedIndex",
                        Value = cb2.SelectedIndex.ToString()
                    });
                    break;

                case NComboBox cb3:
                    state.Properties.Add(new ControlState.Property
                    {
                        Name = "SelectedIndex",
                        Value = cb3.SelectedIndex.ToString()
                    });
                    break;
                
                // Breadth-first walk that pairs each node collection with the list its states go
                // into. Only expanded nodes are recorded, and only their children are visited. If
                // A is expanded with an expanded child B and a collapsed child C, the result is
                // [{"text":"A","nodes":[{"text":"B","nodes":[]}]}]. An expanded node below a
                // collapsed parent is not recorded.
                case NTreeView tv1:
                {
                    // Only expanded branches are stored, level by level
                    var roots = new List<TreeItemState>();
                    var pending = new Queue<Tuple<TreeNodeCollection, List<TreeItemState>>>();
                    pending.Enqueue(new Tuple<TreeNodeCollection, List<TreeItemState>>(tv1.Nodes, roots));
                    while (pending.Count > 0)
                    {
                        var item = pending.Dequeue();
                        foreach (var node in item.Item1.OfType<TreeNode>().Where(x => x.IsExpanded))
                        {
                            var nodeState = new TreeItemState { Text = node.Text, Nodes = new List<TreeItemState>() };
                            item.Item2.Add(nodeState);
                            pending.Enqueue(new Tuple<TreeNodeCollection, List<TreeItemState>>(node.Nodes, nodeState.Nodes));
                        }
                    }
                    state.Properties.Add(new ControlState.Property
                    {
                        Name = "TreeRoot",
                        Value = JsonConvert.SerializeObject(roots)
                    });
                    break;
                }
                
                // Same breadth-first capture of expanded branches as the NTreeView case, over
                // NTreeNode collections.
                case NTreeViewEx tv2:
                {
                    var roots = new List<TreeItemState>();
                    var pending = new Queue<Tuple<NTreeNodeCollection, List<TreeItemState>>>();
                    pending.Enqueue(new Tuple<NTreeNodeCollection, List<TreeItemState>>(tv2.Nodes, roots));
                    while (pending.Count > 0)
                    {
                        var item = pending.Dequeue();
                        foreach (var node in item.Item1.OfType<NTreeNode>().Where(x => x.IsExpanded))
                        {
                            var nodeState = new TreeItemState { Text = node.Text, Nodes = new List<TreeItemState>() };
                            item.Item2.Add(nodeState);
                            pending.Enqueue(new Tuple<NTreeNodeCollection, List<TreeItemState>>(node.Nodes, nodeState.Nodes));
                        }
                    }
                    state.Properties.Add(new ControlState.Property
                    {
                        Name = "TreeRoot",
                        Value = JsonConvert.SerializeObject(roots)
                    });
                    break;
                }

                // Same breadth-first capture of expanded branches, using the tree list's NTreeNode
                // collection.
                case NTreeList tl1:
                {
                    var roots = new List<TreeItemState>();
                    var pending = new Queue<Tuple<NTreeNodeCollection, List<TreeItemState>>>();
                    pending.Enqueue(new Tuple<NTreeNodeCollection, List<TreeItemState>>(tl1.Nodes, roots));
                    while (pending.Count > 0)
                    {
                        var item = pending.Dequeue();
                        foreach (var node in item.Item1.OfType<NTreeNode>().Where(x => x.IsExpanded))
                        {
                            var nodeState = new TreeItemState { Text = node.Text, Nodes = new List<TreeItemState>() };
                            item.Item2.Add(nodeState);
                            pending.Enqueue(new Tuple<NTreeNodeCollection, List<TreeItemState>>(node.Nodes, nodeState.Nodes));
                        }
                    }
                    state.Properties.Add(new ControlState.Property
                    {
                        Name = "TreeRoot",
                        Value = JsonConvert.SerializeObject(roots)
                    });
                    break;
                }

                // Json.NET writes each Tuple as an object with Item1 and Item2, for example
                // [{"Item1":"Price","Item2":120}]. Restore reads it back in that shape.
                case DataGridView dgv1:
                {
                    state.Properties.Add(new ControlState.Property
                    {
                        Name = "TableColumns",
                        Value = JsonConvert.SerializeObject(dgv1.Columns
                            .OfType<DataGridViewColumn>()
                            .Select(x => new Tuple<string, object>(x.Name, x.Width))
                            .ToList())
                    });
                    break;
                }

                // The position is taken before filtering, so each index counts every item. Items
                // [unchecked, checked, checked] give "1;2;". Cast expects every item to be an
                // NListBoxItem and throws InvalidCastException otherwise.
                case NListBox lb1:
                {
                    state.Properties.Add(new ControlState.Property
                    {
                        Name = "CheckedIndices",
                        Value = lb1.Items
                            .Cast<NListBoxItem>()
                            .Select((x, i) => new { Item = x, Index = i })
                            .Where(x => x.Item.Checked)
                            .Aggregate(new StringBuilder(), (s, o) => s.Append(o.Index).Append(';'))
                            .ToString()
                    });
                    break;
                }
            }
        }
        
        /// <summary>
        /// JSON shape for one saved tree node. Nodes are identified by Text alone. The fixed keys
        /// "text" and "nodes" must stay as they are, or previously saved strings no longer map onto
        /// this class.
        /// </summary>
        internal class TreeItemState
        {
            [JsonProperty("text")]
            public string Text { get; set; }

            [JsonProperty("nodes")]
            public List<TreeItemState> Nodes { get; set; }
        }

        /// <summary>
        /// The extractor is called with a null parent for the top-level nodes and with a node for
        /// its children. A pushed node is yielded when popped, and its children are pushed after
        /// it. With top-level nodes A and B, where A has child A1, the order is B, A, A1. An empty
        /// tree yields nothing.
        /// </summary>
        public static IEnumerable<TTreeNode> EnumerateAllTreeNodes<TTreeControl, TTreeNode>(TTreeControl tree,
            Func<TTreeControl, TTreeNode, IEnumerable<TTreeNode>> nodesExtractor) where TTreeControl : Control where TTreeNode : class
        {
            // Depth-first traversal over all nodes, starting with the top-level ones
            var stack = new Stack<TTreeNode>();
            while (true)
            {
                TTreeNode parent;
                if (stack.Count > 0)
                {
                    parent = stack.Pop();
                    yield return parent;
                }
                else
                    parent = default;

                foreach (var node in nodesExtractor(tree, parent))
                    stack.Push(node);

                if (stack.Count == 0)
                    yield break;
            }
        }

        /// <summary>
        /// A null node asks for the tree's top-level collection; any other node asks for its own
        /// children.
        /// </summary>
        public static IEnumerable<TreeNode> EnumerateAllTreeNodes(NTreeView tree)
        {
            Func<NTreeView, TreeNode, IEnumerable<TreeNode>> extractor = (t, node) =>
                (node != null ? node.Nodes : t.Nodes).OfType<TreeNode>();
            return EnumerateAllTreeNodes(tree, extractor);
        }
        
        /// <summary>
        /// Same extractor shape as the NTreeView overload, over NTreeNode items.
        /// </summary>
        public static IEnumerable<NTreeNode> EnumerateAllTreeNodes(NTreeViewEx tree)
        {
            Func<NTreeViewEx, NTreeNode, IEnumerable<NTreeNode>> extractor = (t, node) =>
                (node != null ? node.Nodes : t.Nodes).OfType<NTreeNode>();
            return EnumerateAllTreeNodes(tree, extractor);
        }
        
        /// <summary>
        /// Same extractor shape, over the tree list's NTreeNode items.
        /// </summary>
        public static IEnumerable<NTreeNode> EnumerateAllTreeNodes(NTreeList tree)
        {
            Func<NTreeList, NTreeNode, IEnumerable<NTreeNode>> extractor = (t, node) =>
                (node != null ? node.Nodes : t.Nodes).OfType<NTreeNode>();
            return EnumerateAllTreeNodes(tree, extractor);
        }

        /// <summary>
        /// Post-order flattening that appends into a shared list, so every descendant comes before
        /// its ancestor. Root R with children A (holding A1) and B gives [A1, A, B, R]. A null
        /// state adds nothing.
        /// </summary>
        private List<ControlState> FlattenedListOfControlStates(ControlState state, List<ControlState> resultData = null)
        {
            resultData = resultData ?? new List<ControlState>();
            if (state == null)
                return resultData;

            foreach (var x in state.Children)
            {
                FlattenedListOfControlStates(x, resultData);
            }
            resultData.Add(state);

            return resultData;
        }
        
        /// <summary>
        /// Restores in two passes: first every control whose type name and control name match a
        /// saved child, then the "Combo*_Settings" properties. Returns false only if the first pass
        /// fails. The second pass needs the window contents rebuilt, because it looks controls up
        /// by name under the root control.
        /// </summary>
        public bool Restore(Control rootControl, ControlState rootState)
        {
            // Step 1. - very important - re-populate all collections in all controls
            if (!RestoreRecursive_Internal(rootControl, rootState))
                return false;

            // Step 2. - now when all collections are filled, restore secondary data on all these controls
            List<ControlState> FreshList = FlattenedListOfControlStates(rootState);
            // The flattened list contains every saved state, including the root and states whose
            // controls were not matched in the first pass.
            DistributeSecondaryData_Internal(rootControl, FreshList);

            return true;
        }

        /// <summary>
        /// The root control is restored from rootState without comparing its type or name. Only
        /// descendants are matched by type and name.
        /// </summary>
        private bool RestoreRecursive_Internal(Control control, ControlState state)
        {
            if (state == null)
                return true;

            // Find children controls with the same type and name, and restore them from their corresponding states
            foreach (var childControl in control.Controls.OfType<Control>())
            {
                // Type and name must both match exactly. If sibling controls share both, each of
                // them receives the first matching saved state.
                var childState = state.Children.FirstOrDefault(x => 
                    x.TypeName == childControl.GetType().AssemblyQualifiedName
                && x.Name == childControl.Name);

                if (childState == null)
                    continue; // Nothing to recover

                // Children are restored before their parent, so the parent's own values are
                // applied last.
                if (!RestoreRecursive_Internal(childControl, childState))
                    return false;
            }

            // After children were restored, restore the state of the control itself
            return RestoreState_Internal(control, state);
        }
        
        /// <summary>
        /// Applies only properties named "Combo…_Settings". Such a property is expected to hold a
        /// JSON object of property names to "true"/"false" strings for the control's Settings
        /// object.
        /// </summary>
        private void DistributeSecondaryData_Internal(Control rootControl, List<ControlState> list)
        {
            foreach (var x2 in list)
            {
                foreach (var x in x2.Properties)
                {
                    switch (x.Name)
                    {
                        // A null name is skipped here because StartsWith would throw on it.
                        case null:
                            break;
                        default:
                            if (x.Name.StartsWith("Combo") && x.Name.EndsWith("_Settings"))
                            {
                                // The control is found by name anywhere under the root, and its
                                // type is not checked. The first control with that name receives
                                // the settings.
                                var actualControl = rootControl.EnumerateAllChildControls(true)
                                    .FirstOrDefault(y => y.Name == x2.Name);
                                if (actualControl == null)
                                    break;
                                // Reflection looks for a "Settings" property. The update is
                                // abandoned without error if the property is missing or its value
                                // is null.
                                var a1 = actualControl.GetType().GetRuntimeProperty("Settings");
                                if (a1 == null)
                                    break;
                                Object setter = a1.GetValue(actualControl);
                                if (setter == null)
                                    break;

                                // A null value becomes an empty string, which Json.NET
                                // deserializes to null; the check below then stops the update.
                                var settings = JsonConvert.DeserializeObject<Dictionary<string, string>>(x.Value?.ToString() ?? string.Empty);
                                if (settings == null)
                                    break;

                                foreach (var y in settings)
                                {
                                    // Keys that name no property on the settings object are
                                    // ignored.
                                    var a2 = setter.GetType().GetRuntimeProperty(y.Key);
                                    if (a2 == null)
                                        continue;

                                    // The match is a case-insensitive substring test, and "true"
                                    // is tested first. "True" sets true, and a value containing
                                    // neither word leaves the property unchanged. The target
                                    // property must accept a bool, or SetValue throws.
                                    var a3 = (y.Value ?? string.Empty).ToLower();
                                    if (a3.Contains("true"))
                                        a2.SetValue(setter, true);
                                    else if (a3.Contains("false"))
                                        a2.SetValue(setter, false);
                                }
                            }
                            break;
                    }
                }
            }
        }
        
        /// <summary>
        /// Every case reads its values through locateProperty_Internal. A missing or unparsable
        /// value leaves that control as it is.
        /// </summary>
        private bool RestoreState_Internal(Control control, ControlState state)
        {
            if (state == null)
                return true;

            switch (control)
            {
                case TextBox tb1:
                {
                    // A missing property leaves the text untouched, while an empty saved string
                    // clears it.
                    var text = locateProperty_Internal(state, "Text");
                    if (text != null)
                        tb1.Text = text;
                    break;
                }
                case CheckBox cb1:
                {
                    // TryParse accepts the "True"/"False" strings produced by bool.ToString and
                    // ignores anything else.
                    if (bool.TryParse(locateProperty_Internal(state, "Checked"), out var checkBoxChecked))
                        cb1.Checked = checkBoxChecked;
                    break;
                }
                case RadioButton rb1:
                {
                    if (bool.TryParse(locateProperty_Internal(state, "Checked"), out var radioChecked))
                        rb1.Checked = radioChecked;
                    break;
                }
                case CheckedListBox @checkedListBox:
                {
                    var tcl = @checkedListBox;
                    var checkedValue = locateProperty_Internal(state, "CheckedIndices");
                    if (checkedValue == null)
                        break;

                    // The trailing semicolon leaves an empty piece that parses to -1, which never
                    // equals a valid index. "0;2;" gives {0, 2, -1}.
                    var checkedIndices = new HashSet<int>(checkedValue
                        .Split(';')
                        .Select(x => int.TryParse(x, out var parsed) ? parsed : -1));

                    // Every item is set explicitly, so items not in the saved set are unchecked.
                    // Saved indices beyond the current item count are ignored.
                    for (var i = 0; i < tcl.Items.Count; i++)
                        tcl.SetItemChecked(i, checkedIndices.Contains(i));
                    break;
                }
                case ComboBox cb2:
                {
                    // The range check keeps the assignment within -1 to Count-1, because a
                    // WinForms ComboBox throws for an out-of-range SelectedIndex. For example, a
                    // saved "5" is ignored when the list has 3 items.
                    if (int.TryParse(locateProperty_Internal(state, "SelectedIndex"), out var comboIndex)
                        && comboIndex >= -1 && comboIndex < cb2.Items.Count)
                        cb2.SelectedIndex = comboIndex;
                    break;
                }
                
                case NComboBox cb3:
                {
                    if (int.TryParse(locateProperty_Internal(state, "SelectedIndex"), out var nComboIndex)
                        && nComboIndex >= -1 && nComboIndex < cb3.Items.Count)
                        cb3.SelectedIndex = nComboIndex;
                    break;
                }

                case NTreeView tv1:
                {
                    var treeValue = locateProperty_Internal(state, "TreeRoot");
                    var saved = String.IsNullOrEmpty(treeValue)
                        ? null
                        : JsonConvert.DeserializeObject<List<TreeItemState>>(treeValue);
                    if (saved == null)
                        break;

                    // The full node list is collected before any Collapse runs, so restore starts
                    // from a completely collapsed tree.
                    foreach (var x in EnumerateAllTreeNodes(tv1).ToList())
                        x.Collapse();

                    var pending = new Queue<Tuple<TreeNodeCollection, List<TreeItemState>>>();
                    pending.Enqueue(new Tuple<TreeNodeCollection, List<TreeItemState>>(tv1.Nodes, saved));
                    while (pending.Count > 0)
                    {
                        var item = pending.Dequeue();
                        // A saved node whose "nodes" key is null in the JSON ends the descent on
                        // that branch.
                        if (item.Item2 == null)
                            continue;

                        // Live nodes are paired with saved entries by equal text, level by level.
                        // Saved branches whose text no longer exists are skipped. Several live
                        // siblings with the same text all expand and share the saved children.
                        foreach (var x in item.Item1.OfType<TreeNode>()
                            .Join(item.Item2, n => n.Text, s => s.Text, (n, s) => Tuple.Create(n, s)))
                        {
                            x.Item1.Expand();
                            pending.Enqueue(new Tuple<TreeNodeCollection, List<TreeItemState>>(x.Item1.Nodes, x.Item2.Nodes));
                        }
                    }
                    break;
                }

                // Same collapse-then-expand restore as the NTreeView case, over NTreeNode
                // collections.
                case NTreeViewEx tv2:
                {
                    var treeValue = locateProperty_Internal(state, "TreeRoot");
                    var saved = String.IsNullOrEmpty(treeValue)
                        ? null
                        : JsonConvert.DeserializeObject<List<TreeItemState>>(treeValue);
                    if (saved == null)
                        break;

                    foreach (var x in EnumerateAllTreeNodes(tv2).ToList())
                        x.Collapse();

                    var pending = new Queue<Tuple<NTreeNodeCollection, List<TreeItemState>>>();
                    pending.Enqueue(new Tuple<NTreeNodeCollection, List<TreeItemState>>(tv2.Nodes, saved));
                    while (pending.Count > 0)
                    {
                        var item = pending.Dequeue();
                        if (item.Item2 == null)
                            continue;

                        foreach (var x in item.Item1.OfType<NTreeNode>()
                            .Join(item.Item2, n => n.Text, s => s.Text, (n, s) => Tuple.Create(n, s)))
                        {
                            x.Item1.Expand();
                            pending.Enqueue(new Tuple<NTreeNodeCollection, List<TreeItemState>>(x.Item1.Nodes, x.Item2.Nodes));
                        }
                    }
                    break;
                }
                
                // Same collapse-then-expand restore, using the tree list's NTreeNode collection.
                case NTreeList tl1:
                {
                    var treeValue = locateProperty_Internal(state, "TreeRoot");
                    var saved = String.IsNullOrEmpty(treeValue)
                        ? null
                        : JsonConvert.DeserializeObject<List<TreeItemState>>(treeValue);
                    if (saved == null)
                        break;

                    foreach (var x in EnumerateAllTreeNodes(tl1).ToList())
                        x.Collapse();

                    var pending = new Queue<Tuple<NTreeNodeCollection, List<TreeItemState>>>();
                    pending.Enqueue(new Tuple<NTreeNodeCollection, List<TreeItemState>>(tl1.Nodes, saved));
                    while (pending.Count > 0)
                    {
                        var item = pending.Dequeue();
                        if (item.Item2 == null)
                            continue;

                        foreach (var x in item.Item1.OfType<NTreeNode>()
                            .Join(item.Item2, n => n.Text, s => s.Text, (n, s) => Tuple.Create(n, s)))
                        {
                            x.Item1.Expand();
                            pending.Enqueue(new Tuple<NTreeNodeCollection, List<TreeItemState>>(x.Item1.Nodes, x.Item2.Nodes));
                        }
                    }
                    break;
                }
                
                case DataGridView dgv1:
                {
                    var columnsValue = locateProperty_Internal(state, "TableColumns");
                    if (String.IsNullOrEmpty(columnsValue))
                        break;

                    // Item2 comes back as a plain object, since Json.NET reads JSON integers as
                    // long. It is therefore converted through ToString and int.TryParse below.
                    var columnsList = JsonConvert.DeserializeObject<List<Tuple<string, object>>>(columnsValue);
                    if (columnsList == null)
                        break;

                    foreach (var column in dgv1.Columns.OfType<DataGridViewColumn>())
                    {
                        // Columns are matched by name, and the first saved entry with that name
                        // wins. Columns missing from the saved list keep their current width.
                        var savedColumn = columnsList.FirstOrDefault(x => x != null && x.Item1 == column.Name);
                        // A saved width below the column's MinimumWidth is ignored. With
                        // MinimumWidth 5, a saved 3 leaves the width unchanged.
                        if (savedColumn?.Item2 != null
                            && int.TryParse(savedColumn.Item2.ToString(), out var width)
                            && width >= column.MinimumWidth)
                            column.Width = width;
                    }
                    break;
                }

                case NListBox lb1:
                {
                    var checkedValue = locateProperty_Internal(state, "CheckedIndices");
                    if (checkedValue == null)
                        break;

                    var checkedIndices = new HashSet<int>(checkedValue
                        .Split(';')
                        .Select(x => int.TryParse(x, out var parsed) ? parsed : -1));

                    // The counter advances for every item, matching how the indices were written.
                    // Every item's Checked is set, so unsaved positions become unchecked.
                    var index = 0;
                    foreach (var x in lb1.Items.Cast<NListBoxItem>())
                        x.Checked = checkedIndices.Contains(index++);
                    break;
                }
            }

            return true;
        }

        /// <summary>
        /// Returns the first property with the given name as a string. It gives null when the state
        /// is null, the property is absent or its value is null.
        /// </summary>
        private static string locateProperty_Internal(ControlState state, string name)
        {
            return state?.Properties.FirstOrDefault(x => x.Name == name)?.Value?.ToString();
        }
    }
}
