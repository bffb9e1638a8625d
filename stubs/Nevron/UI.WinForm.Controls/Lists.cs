// Stand-in for the Nevron UI toolkit (not served by any package registry): list boxes, their items
// and renderers, and a virtual list view, as WinForms list boxes and list views. A list box draws
// its items through its renderer (item text, disabled items grey) and, with check boxes on, toggles
// an item's check state when it is clicked.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Nevron.UI.WinForm.Controls
{
	public class NListBoxItem
	{
		public NListBoxItem()
		{
			this.Enabled = true;
		}

		public NListBoxItem(object value) : this()
		{
			this.Text = value != null ? value.ToString() : string.Empty;
			this.Value = value;
		}

		public NListBoxItem(string text, Image image) : this(text)
		{
			this.Image = image;
		}

		/// <summary>An item of <paramref name="dispatcher"/>'s commands that stands for no command of its own.</summary>
		public NListBoxItem(object dispatcher, string text) : this(dispatcher, null, text)
		{
		}

		/// <summary>An item that stands for the command <paramref name="id"/> of <paramref name="dispatcher"/>.</summary>
		public NListBoxItem(object dispatcher, string id, string text) : this(text)
		{
			this.CommandDispatcher = dispatcher;
			this.CommandId = id;
		}

		public string Text { get; set; }
		public object Value { get; set; }
		public object Tag { get; set; }
		public Image Image { get; set; }
		/// <summary>The item's image, under the name a list's DisplayImageMember gives.</summary>
		public Image ImagePath
		{
			get { return this.Image; }
			set { this.Image = value; }
		}
		public bool Checked { get; set; }
		public bool Enabled { get; set; }
		/// <summary>Whether the mouse is over the item; its list box keeps it as the mouse moves.</summary>
		internal bool isHovered;
		public object CommandParameter { get; set; }
		public object CommandDispatcher { get; private set; }
		public string CommandId { get; private set; }

		public bool IsCheckState(NCheckState state)
		{
			return this.Checked == (state != NCheckState.Unchecked);
		}

		public override string ToString()
		{
			return this.Text ?? string.Empty;
		}
	}

	public class NListItem : NListBoxItem
	{
		public NListItem()
		{
		}

		public NListItem(string text) : base(text)
		{
		}
	}

	public class NComboBoxItem : NListBoxItem
	{
		public NComboBoxItem(string text) : base(text)
		{
		}
	}

	/// <summary>The items of a list or combo box, stored in its WinForms item list.</summary>
	public class NListBoxItemCollection : IEnumerable<NListBoxItem>, ICollection
	{
		bool ICollection.IsSynchronized { get { return false; } }
		object ICollection.SyncRoot { get { return this._items; } }
		void ICollection.CopyTo(Array array, int index) { this._items.CopyTo(array, index); }

		private readonly IList _items;

		internal NListBoxItemCollection(IList items)
		{
			this._items = items;
		}

		public int Count { get { return this._items.Count; } }

		public object this[int index]
		{
			get { return this._items[index]; }
			set { this._items[index] = value; }
		}

		public int Add(object item)
		{
			return this._items.Add(item);
		}

		public void AddRange(object[] items)
		{
			foreach (object item in items)
				this._items.Add(item);
		}

		public void AddRange(ICollection items)
		{
			foreach (object item in items)
				this.Add(item);
		}

		public void Insert(int index, object item)
		{
			this._items.Insert(index, item);
		}

		public void Remove(object item)
		{
			this._items.Remove(item);
		}

		public void RemoveAt(int index)
		{
			this._items.RemoveAt(index);
		}

		public bool Contains(object item)
		{
			return this._items.Contains(item);
		}

		public int IndexOf(object item)
		{
			return this._items.IndexOf(item);
		}

		public void Clear()
		{
			this._items.Clear();
		}

		/// <summary>All items, whatever their type.</summary>
		public IEnumerator GetEnumerator()
		{
			return this._items.GetEnumerator();
		}

		/// <summary>The items as list box items (what LINQ sees); a plain value shows as an item of its text, whose
		/// Value is that entry.</summary>
		IEnumerator<NListBoxItem> IEnumerable<NListBoxItem>.GetEnumerator()
		{
			return this._items.Cast<object>().Select(i => i as NListBoxItem ?? new NListBoxItem(i)).GetEnumerator();
		}
	}

	public class NListBoxItemEventArgs : EventArgs
	{
		public NListBoxItemEventArgs(NListBoxItem item)
		{
			this.Item = item;
		}

		public NListBoxItem Item { get; private set; }
	}

	public class NListBoxItemCheckEventArgs : NListBoxItemEventArgs
	{
		public NListBoxItemCheckEventArgs(NListBoxItem item) : base(item)
		{
		}
	}

	public class NListBoxItemRemovingEventArgs : NListBoxItemEventArgs
	{
		public NListBoxItemRemovingEventArgs(NListBoxItem item) : base(item)
		{
		}

		public bool Cancel { get; set; }
	}

	public class NTextSkin
	{
		public NTextSkin(Color color)
		{
			this.Color = color;
		}

		public Color Color { get; private set; }
	}

	/// <summary>Draws the items of a list box: check box, image and text in the item's bounds.</summary>
	public class NListBoxRenderer
	{
		/// <summary>The list box drawn.</summary>
		public NListBox ListBox { get; internal set; }

		/// <summary>The bounds of the item being drawn.</summary>
		public Rectangle ItemBounds { get; internal set; }

		/// <summary>Whether the item being drawn is selected.</summary>
		public bool ItemSelected { get; internal set; }

		protected virtual NTextSkin GetTextSkin()
		{
			return this.ListBox != null ? new NTextSkin(this.ListBox.ForeColor) : null;
		}

		protected virtual Color GetTextColor(NListBoxItem item)
		{
			if (!item.Enabled)
				return SystemColors.GrayText;
			if (this.ItemSelected)
				return SystemColors.HighlightText;
			NTextSkin skin = this.GetTextSkin();
			return skin != null ? skin.Color : SystemColors.ControlText;
		}

		protected virtual void DrawText(Graphics g)
		{
		}

		public virtual void DrawItem(Graphics g, NListBoxItem item)
		{
			Rectangle bounds = this.ItemBounds;
			int x = bounds.X + 2;
			if (this.ListBox != null && this.ListBox.CheckBoxes)
			{
				int size = Math.Min(13, bounds.Height - 2);
				ControlPaint.DrawCheckBox(g, x, bounds.Y + (bounds.Height - size) / 2, size, size,
					item.Checked ? ButtonState.Checked : ButtonState.Normal);
				x += size + 3;
			}
			if (item.Image != null)
			{
				g.DrawImage(item.Image, x, bounds.Y + (bounds.Height - item.Image.Height) / 2, item.Image.Width, item.Image.Height);
				x += item.Image.Width + 3;
			}
			Font font = this.ListBox != null ? this.ListBox.Font : Control.DefaultFont;
			TextRenderer.DrawText(g, item.Text, font, new Rectangle(x, bounds.Y, bounds.Right - x, bounds.Height),
				this.GetTextColor(item), TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
			this.DrawText(g);
		}
	}

	public class NComboBoxRenderer : NListBoxRenderer
	{
	}

	public class NItemAppearance
	{
		public bool IndicateDisabled { get; set; }
	}

	public class NListBox : ListBox
	{
		private NListBoxRenderer _renderer;

		public NListBox()
		{
			this._itemCollection = new NListBoxItemCollection(base.Items);
			this.DrawMode = DrawMode.OwnerDrawFixed;
		}

		private readonly NListBoxItemCollection _itemCollection;

		public new NListBoxItemCollection Items { get { return this._itemCollection; } }

		/// <summary>The dispatcher of the commands the list's items stand for.</summary>
		public object CommandDispatcher { get; set; }

		/// <summary>The selected item, or null.</summary>
		public new NListBoxItem SelectedItem
		{
			get { return base.SelectedItem as NListBoxItem; }
			set { base.SelectedItem = value; }
		}

		/// <summary>Shows a check box before each item; a click toggles it.</summary>
		public bool CheckBoxes { get; set; }

		public string DisplayTextMember
		{
			get { return this.DisplayMember; }
			set { this.DisplayMember = value; }
		}

		public string DisplayImageMember { get; set; }
		public ImageList ImageList { get; set; }
		public NItemAppearance ItemAppearance { get; } = new NItemAppearance();

		public NListBoxRenderer Renderer
		{
			get
			{
				if (this._renderer == null)
				{
					this._renderer = this.CreateRendererCore() ?? new NListBoxRenderer();
					this._renderer.ListBox = this;
				}
				return this._renderer;
			}
		}

		public event EventHandler<NListBoxItemCheckEventArgs> ItemCheck;

		/// <summary>The height the items from <paramref name="startIndex"/> up to <paramref name="endIndex"/> take.</summary>
		public int GetItemHeight(int startIndex, int endIndex)
		{
			return this.ItemHeight * (endIndex - startIndex);
		}

		/// <summary>The width the widest item needs, at most <paramref name="maxWidth"/>.</summary>
		public int GetOptimalWidth(int maxWidth, bool includeScrollBar)
		{
			int width = 0;
			foreach (object item in base.Items)
				width = Math.Max(width, TextRenderer.MeasureText(Convert.ToString(item), this.Font).Width);
			width += 8 + (this.CheckBoxes ? 16 : 0);
			if (includeScrollBar)
				width += SystemInformation.VerticalScrollBarWidth;
			return Math.Min(width, maxWidth);
		}

		protected virtual NListBoxRenderer CreateRendererCore()
		{
			return new NListBoxRenderer();
		}

		protected virtual void OnCheckedChanged(NListBoxItem item)
		{
			EventHandler<NListBoxItemCheckEventArgs> handler = this.ItemCheck;
			if (handler != null)
				handler(this, new NListBoxItemCheckEventArgs(item));
		}

		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			e.DrawBackground();
			if (e.Index >= 0 && e.Index < base.Items.Count)
			{
				object value = base.Items[e.Index];
				NListBoxItem item = value as NListBoxItem ?? new NListBoxItem(this.GetItemText(value));
				NListBoxRenderer renderer = this.Renderer;
				renderer.ItemBounds = e.Bounds;
				renderer.ItemSelected = (e.State & DrawItemState.Selected) != 0;
				renderer.DrawItem(e.Graphics, item);
			}
			e.DrawFocusRectangle();
			base.OnDrawItem(e);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			int index = this.IndexFromPoint(e.Location);
			this.SetHovered(index >= 0 ? base.Items[index] as NListBoxItem : null);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			this.SetHovered(null);
		}

		private void SetHovered(NListBoxItem hovered)
		{
			foreach (NListBoxItem item in this._itemCollection)
				item.isHovered = item == hovered;
		}

		protected override void OnMouseClick(MouseEventArgs e)
		{
			base.OnMouseClick(e);
			if (!this.CheckBoxes)
				return;
			int index = this.IndexFromPoint(e.Location);
			NListBoxItem item = index >= 0 ? base.Items[index] as NListBoxItem : null;
			if (item == null || !item.Enabled)
				return;
			item.Checked = !item.Checked;
			this.Invalidate(this.GetItemRectangle(index));
			this.OnCheckedChanged(item);
		}
	}

	/// <summary>The list shown by a combo box.</summary>
	public class NComboBoxList : NListBox
	{
	}

	public enum NScrollBarMode
	{
		Auto,
		Disabled
	}

	public class NListViewItemEventArgs : EventArgs
	{
		public NListViewItemEventArgs(int itemIndex)
		{
			this.ItemIndex = itemIndex;
		}

		public int ItemIndex { get; private set; }
	}

	/// <summary>The items a virtual list view has fetched, by index; each is fetched once and kept.</summary>
	public class NVirtualListItems : IEnumerable<ListViewItem>
	{
		private readonly NListView _owner;

		internal NVirtualListItems(NListView owner)
		{
			this._owner = owner;
		}

		public ListViewItem this[int index]
		{
			get { return this._owner.Items[index]; }
		}

		public IEnumerator<ListViewItem> GetEnumerator()
		{
			for (int i = 0; i < this._owner.VirtualListSize; i++)
				yield return this._owner.Items[i];
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return this.GetEnumerator();
		}
	}

	public class NListView : ListView
	{
		private readonly Dictionary<int, ListViewItem> _fetched = new Dictionary<int, ListViewItem>();

		public NListView()
		{
			this.VirtualListItems = new NVirtualListItems(this);
		}

		public NVirtualListItems VirtualListItems { get; private set; }

		/// <summary>The row under <paramref name="point"/> (client coordinates), or null.</summary>
		public ListViewItem GetItemAt(Point point)
		{
			return this.GetItemAt(point.X, point.Y);
		}

		/// <summary>The number of rows of the virtual list; setting it drops the rows fetched so far.</summary>
		public int ItemCount
		{
			get { return this.VirtualListSize; }
			set
			{
				this._fetched.Clear();
				this.VirtualListSize = value;
			}
		}

		public int ItemHeight
		{
			get { return this.Font.Height + 6; }
		}

		/// <summary>Raised when a click changed the check state of the row at ItemIndex.</summary>
		public event EventHandler<NListViewItemEventArgs> ItemCheckChange;

		// Style settings, stored only.
		public Color AlternatingRowColor { get; set; }
		public Color BorderColor { get; set; }
		public Color HoveredRowBackColor { get; set; }
		public Color SelectedRowBackColor { get; set; }
		public Color SelectedRowForeColor { get; set; }
		public NScrollBarMode HorizontalScrollBarMode { get; set; }

		protected override void OnRetrieveVirtualItem(RetrieveVirtualItemEventArgs e)
		{
			ListViewItem item;
			if (this._fetched.TryGetValue(e.ItemIndex, out item))
			{
				e.Item = item;
				return;
			}
			base.OnRetrieveVirtualItem(e);
			if (e.Item != null)
				this._fetched[e.ItemIndex] = e.Item;
		}

		protected override void OnMouseClick(MouseEventArgs e)
		{
			ListViewItem item = this.GetItemAt(e.X, e.Y);
			bool before = item != null && item.Checked;
			base.OnMouseClick(e);
			if (item != null && item.Checked != before)
			{
				EventHandler<NListViewItemEventArgs> handler = this.ItemCheckChange;
				if (handler != null)
					handler(this, new NListViewItemEventArgs(item.Index));
			}
		}
	}
}
