// Stand-in for the Nevron UI toolkit (not served by any package registry): trees and tree lists as
// WinForms tree views. Nodes, text, check state and expansion are WinForms' own; a tree list shows
// each node's first column value as its text and keeps the other column values with the node.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Nevron.GraphicsCore;

namespace Nevron.UI.WinForm.Controls
{
	public enum NCheckState
	{
		Unchecked,
		Checked,
		Indeterminate
	}

	public enum NTrimming
	{
		None,
		Character,
		Word,
		EllipsisCharacter
	}

	public enum NLightUINotifyType
	{
		None,
		ItemChecked
	}

	public class NNotifyData
	{
		/// <summary>Set by a handler to cancel the change notified.</summary>
		public bool Veto { get; set; }
	}

	/// <summary>What happened to an item of a tree: its id, kind and the item.</summary>
	public class NLightUIItemNotifyData : EventArgs
	{
		public NLightUIItemNotifyData(int eventID, NLightUINotifyType notifyType, object item)
		{
			this.EventID = eventID;
			this.NotifyType = notifyType;
			this.Item = item;
		}

		/// <summary>2052 before a node's check state changes, 2054 after.</summary>
		public int EventID { get; private set; }
		public NLightUINotifyType NotifyType { get; private set; }
		public object Item { get; private set; }
		public NNotifyData NotifyData { get; } = new NNotifyData();
	}

	public delegate void NLightUIItemNotifyEventHandler(object sender, NLightUIItemNotifyData e);

	/// <summary>The child nodes of a node or tree, as N-nodes.</summary>
	public class NTreeNodeCollection : IEnumerable<NTreeNode>
	{
		private readonly TreeNodeCollection _nodes;

		internal NTreeNodeCollection(TreeNodeCollection nodes)
		{
			this._nodes = nodes;
		}

		public static implicit operator TreeNodeCollection(NTreeNodeCollection nodes)
		{
			return nodes != null ? nodes._nodes : null;
		}

		public int Count { get { return this._nodes.Count; } }

		public NTreeNode this[int index] { get { return (NTreeNode)this._nodes[index]; } }

		public int Add(NTreeNode node)
		{
			return this._nodes.Add(node);
		}

		public void AddRange(NTreeNode[] nodes)
		{
			this._nodes.AddRange(nodes);
		}

		public void Insert(int index, NTreeNode node)
		{
			this._nodes.Insert(index, node);
		}

		public void Remove(NTreeNode node)
		{
			this._nodes.Remove(node);
		}

		public void Clear()
		{
			this._nodes.Clear();
		}

		public bool Contains(NTreeNode node)
		{
			return this._nodes.Contains(node);
		}

		public IEnumerator<NTreeNode> GetEnumerator()
		{
			return this._nodes.OfType<NTreeNode>().GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return this.GetEnumerator();
		}
	}

	/// <summary>The text of a node as far as it can be shown.</summary>
	public class NClippedText
	{
		internal NClippedText(string text)
		{
			this.Text = text;
		}

		public string Text { get; private set; }
	}

	public class NTreeNode : TreeNode
	{
		private NCheckState _checkState;

		public NTreeNode()
		{
			this.Nodes = new NTreeNodeCollection(base.Nodes);
		}

		public NTreeNode(string text) : this()
		{
			this.Text = text;
		}

		public new NTreeNodeCollection Nodes { get; private set; }

		public NTreeNode ParentNode
		{
			get { return this.Parent as NTreeNode; }
		}

		/// <summary>The font of the node; the tree's font until one is set.</summary>
		public Font Font
		{
			get { return this.NodeFont ?? (this.TreeView != null ? this.TreeView.Font : Control.DefaultFont); }
			set { this.NodeFont = value; }
		}

		public bool Expanded
		{
			get { return this.IsExpanded; }
			set
			{
				if (value)
					this.Expand();
				else
					this.Collapse();
			}
		}

		/// <summary>Checked and Indeterminate show as a checked WinForms node.</summary>
		public NCheckState CheckState
		{
			get { return this._checkState; }
			set
			{
				this._checkState = value;
				this.Checked = value != NCheckState.Unchecked;
			}
		}

		/// <summary>Whether the node's text is wider than the tree shows.</summary>
		public bool IsTextClipped
		{
			get
			{
				TreeView tree = this.TreeView;
				return tree != null && this.Bounds.Right > tree.ClientSize.Width;
			}
		}

		public NClippedText Clipped
		{
			get { return new NClippedText(this.Text); }
		}

		/// <summary>Whether the node is in view; setting it true expands its parents and scrolls to it.</summary>
		public new bool IsVisible
		{
			get { return base.IsVisible; }
			set
			{
				if (value)
					this.EnsureVisible();
			}
		}

		public NTrimming TrimText { get; set; }
		public Color ArrowColor { get; set; }
	}

	public class NTreeView : TreeView
	{
		public NTreeView()
		{
			this.Nodes = new NTreeNodeCollection(base.Nodes);
		}

		public new NTreeNodeCollection Nodes { get; private set; }

		public new NTreeNode SelectedNode
		{
			get { return base.SelectedNode as NTreeNode; }
			set { base.SelectedNode = value; }
		}

		/// <summary>Raised when a node's check state is about to change (2052) and after it changed (2054).</summary>
		public event NLightUIItemNotifyEventHandler Notify;

		/// <summary>Collapses every node at depth <paramref name="level"/> or deeper (0 is the top) and keeps the
		/// selected node in view.</summary>
		public void CollapseSelectTree(int level)
		{
			foreach (NTreeNode node in this.NodesFlat.ToList())
				if (node.Level >= level)
					node.Collapse();
			if (this.SelectedNode != null)
				this.SelectedNode.EnsureVisible();
		}

		/// <summary>Every node of the tree, nested ones included, depth first.</summary>
		public IEnumerable<NTreeNode> NodesFlat
		{
			get { return this.GetNodes(node => true); }
		}

		/// <summary>Every node of the tree, depth first, that <paramref name="match"/> accepts.</summary>
		public IEnumerable<NTreeNode> GetNodes(Func<NTreeNode, bool> match)
		{
			Stack<NTreeNode> pending = new Stack<NTreeNode>(this.Nodes.Reverse());
			while (pending.Count > 0)
			{
				NTreeNode node = pending.Pop();
				if (match(node))
					yield return node;
				foreach (NTreeNode child in node.Nodes.Reverse())
					pending.Push(child);
			}
		}

		protected virtual void ProcessItemNotify(NLightUIItemNotifyData data)
		{
			NLightUIItemNotifyEventHandler handler = this.Notify;
			if (handler != null)
				handler(this, data);
		}

		protected override void OnBeforeCheck(TreeViewCancelEventArgs e)
		{
			base.OnBeforeCheck(e);
			NLightUIItemNotifyData data = new NLightUIItemNotifyData(2052, NLightUINotifyType.ItemChecked, e.Node);
			this.ProcessItemNotify(data);
			if (data.NotifyData.Veto)
				e.Cancel = true;
		}

		protected override void OnAfterCheck(TreeViewEventArgs e)
		{
			base.OnAfterCheck(e);
			this.ProcessItemNotify(new NLightUIItemNotifyData(2054, NLightUINotifyType.ItemChecked, e.Node));
		}
	}

	public class NTreeViewEx : NTreeView
	{
		public NTreeViewEx()
		{
			this.SelectedNodes = new NSelectedNodeCollection(this);
		}

		public bool ShowPopup { get; set; }

		/// <summary>The selected nodes (WinForms trees select one).</summary>
		public NSelectedNodeCollection SelectedNodes { get; private set; }

		/// <summary>The tree's tool tip.</summary>
		public ToolTip ToolTip { get; set; } = new ToolTip();

		/// <summary>The tool tip of the tree itself, shown over a label that has none of its own.</summary>
		public string ToolTipText { get; set; }

		public event EventHandler ToolTipTextChanged;

		/// <summary>What lies under the mouse.</summary>
		protected NHitTestInfo hitTestInfo
		{
			get
			{
				TreeViewHitTestInfo hit = this.HitTest(this.PointToClient(Control.MousePosition));
				NTreeNode node = hit.Node as NTreeNode;
				return new NHitTestInfo
				{
					Item = node,
					Node = node,
					HTFlags = hit.Location == TreeViewHitTestLocations.Label ? NHitTestFlags.Label : NHitTestFlags.None
				};
			}
		}

		protected virtual void OnToolTipTextChanged()
		{
			EventHandler handler = this.ToolTipTextChanged;
			if (handler != null)
				handler(this, EventArgs.Empty);
		}

		/// <summary>Stops drawing while the nodes change.</summary>
		public void Suspend()
		{
			this.BeginUpdate();
		}

		public void Resume()
		{
			this.EndUpdate();
		}

		public event MouseEventHandler NodeCollapsed;
		public event MouseEventHandler NodeExpanded;
		public event EventHandler NodeFocusChanged;

		/// <summary>The size the node's text takes when drawn at <paramref name="proposedLocation"/>.</summary>
		protected virtual NSize GetNodeSize(NTreeNode node, NRectangle view, NPoint proposedLocation)
		{
			Size size = TextRenderer.MeasureText(node.Text ?? string.Empty, node.Font);
			return new NSize(size.Width, Math.Max(size.Height, this.ItemHeight));
		}

		protected override void OnAfterCollapse(TreeViewEventArgs e)
		{
			base.OnAfterCollapse(e);
			MouseEventHandler handler = this.NodeCollapsed;
			if (handler != null)
				handler(this, new MouseEventArgs(Control.MouseButtons, 0, 0, 0, 0));
		}

		protected override void OnAfterExpand(TreeViewEventArgs e)
		{
			base.OnAfterExpand(e);
			MouseEventHandler handler = this.NodeExpanded;
			if (handler != null)
				handler(this, new MouseEventArgs(Control.MouseButtons, 0, 0, 0, 0));
		}

		protected override void OnAfterSelect(TreeViewEventArgs e)
		{
			base.OnAfterSelect(e);
			EventHandler handler = this.NodeFocusChanged;
			if (handler != null)
				handler(this, EventArgs.Empty);
			this.SelectedNodes.OnSelectionChanged();
		}
	}

	/// <summary>The selected nodes of a tree, and the notice that they changed.</summary>
	public class NSelectedNodeCollection : IEnumerable<NTreeNode>
	{
		private readonly NTreeView _tree;

		internal NSelectedNodeCollection(NTreeView tree)
		{
			this._tree = tree;
		}

		public event EventHandler SelectionChanged;

		internal void OnSelectionChanged()
		{
			EventHandler handler = this.SelectionChanged;
			if (handler != null)
				handler(this, EventArgs.Empty);
		}

		public IEnumerator<NTreeNode> GetEnumerator()
		{
			NTreeNode node = this._tree.SelectedNode;
			return ((IEnumerable<NTreeNode>)(node != null ? new[] { node } : new NTreeNode[0])).GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return this.GetEnumerator();
		}
	}

	public enum NTreeListGridLines
	{
		None,
		Both
	}

	public enum Visibility
	{
		Visible,
		Collapse
	}

	public class NTreeListColumnHeader
	{
		public string Name { get; set; }
		public string Text { get; set; }
	}

	public class NTreeListColumn
	{
		public string Name { get; set; }
		public int Width { get; set; }
		public int MinimumWidth { get; set; }
		public bool AllowHide { get; set; } = true;
		public Visibility Visibility { get; set; }
		public Visibility ComputedVisibility { get { return this.Visibility; } }
		public string HeaderCaption { get; set; }
		public NTreeListColumnHeader Header { get; } = new NTreeListColumnHeader();
	}

	public class NTreeListColumnCollection : List<NTreeListColumn>
	{
		public NTreeListColumn this[string name]
		{
			get { return this.FirstOrDefault(c => c.Name == name); }
		}
	}

	/// <summary>The column values of one row of a tree list.</summary>
	public class NTreeListItem
	{
		private readonly Dictionary<int, object> _values = new Dictionary<int, object>();

		public bool CheckBoxVisible { get; set; }
		public bool Expanded { get; set; }

		public void SetValue(int column, object value)
		{
			this._values[column] = value;
		}

		public object GetValue(int column)
		{
			object value;
			return this._values.TryGetValue(column, out value) ? value : null;
		}
	}

	public class NTreeListNodeSubItem
	{
		public NTreeListColumn Column { get; set; }

		public virtual string DisplayValue
		{
			get { return null; }
		}

		protected virtual int CompareCore(NTreeListNodeSubItem item, bool ascending)
		{
			int result = string.Compare(this.DisplayValue, item != null ? item.DisplayValue : null, StringComparison.CurrentCulture);
			return ascending ? result : -result;
		}

		protected virtual object CreateCloning()
		{
			NTreeListNodeSubItem clone = (NTreeListNodeSubItem)this.MemberwiseClone();
			this.CloneCore(clone);
			return clone;
		}

		/// <summary>Copies this sub item's settings onto <paramref name="clone"/>.</summary>
		protected virtual void CloneCore(NTreeListNodeSubItem clone)
		{
			clone.Column = this.Column;
		}
	}

	public class NTreeListNodeStringSubItem : NTreeListNodeSubItem
	{
		public string Text { get; set; }

		public override string DisplayValue
		{
			get { return this.Text; }
		}
	}

	public enum ItemCheckStyle
	{
		None,
		CheckBox
	}

	public enum ItemCheckState
	{
		Unchecked,
		CheckedNormal
	}

	/// <summary>A row of a tree list: shows its first value (or first sub item) as the node text.</summary>
	public class NTreeListNode : NTreeNode
	{
		public NTreeListNode()
		{
		}

		public NTreeListNode(NTreeListItem item)
		{
			this.Item = item;
			this.Text = Convert.ToString(item.GetValue(0));
			if (item.Expanded)
				this.Expand();
		}

		public NTreeListNode(NTreeListItem item, object tag) : this(item)
		{
			this.Tag = tag;
		}

		public NTreeListItem Item { get; private set; }

		public List<NTreeListNodeSubItem> SubItems { get; } = new List<NTreeListNodeSubItem>();

		public ItemCheckStyle CheckStyle { get; set; }

		public new ItemCheckState CheckState
		{
			get { return this.Checked ? ItemCheckState.CheckedNormal : ItemCheckState.Unchecked; }
			set { base.CheckState = value == ItemCheckState.CheckedNormal ? NCheckState.Checked : NCheckState.Unchecked; }
		}
	}

	public class NTreeList : NTreeView
	{
		public NTreeList()
		{
			this.CheckBoxes = true;
		}

		public NTreeListColumnCollection Columns { get; } = new NTreeListColumnCollection();

		/// <summary>Shows every column again.</summary>
		public void ResetColumnLayout()
		{
			foreach (NTreeListColumn column in this.Columns)
				column.Visibility = Visibility.Visible;
		}

		// Style settings, stored only.
		public bool CheckBoxTreeLines { get; set; }
		public bool DrawBackground { get; set; }
		public bool DrawFocusRectangle { get; set; }
		public NTreeListDrawSelectedBackgroundMode DrawSelectedBackgroundMode { get; set; }
		public bool EnableColumnReorder { get; set; }
		public NTreeListGridLines GridLineStyle { get; set; }
		public bool MultiSelect { get; set; }
		public bool SelectCheckedNodes { get; set; }
		public bool ShowRowHeader { get; set; }
	}

	/// <summary>What lies at a point of a tree.</summary>
	public struct NHitTestInfo
	{
		public static readonly NHitTestInfo Zero = new NHitTestInfo();

		public NHitTestFlags Flags;
		public object Item;
		public NTreeNode Node;
		public NHitTestFlags HTFlags;
	}

	[Flags]
	public enum NHitTestFlags
	{
		None = 0,
		Label = 1
	}
}
