// Stand-in for the Nevron UI toolkit (not served by any package registry): commands, menu items
// and context menus, done through WinForms menu strips. A command is a menu item; its sub-commands
// are its drop-down items; a context menu is a context menu strip whose commands are its items.
// Clicking a command raises its Click/Execute/Executed events and its menu's Command event.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Nevron.UI;

namespace Nevron.UI.WinForm.Controls
{
	public delegate void CommandEventHandler(object sender, CommandEventArgs e);

	public class CommandEventArgs : EventArgs
	{
		public CommandEventArgs(NCommand command)
			: this(command, CommandExecutionAction.Normal)
		{
		}

		public CommandEventArgs(NCommand command, CommandExecutionAction action)
		{
			this.Command = command;
			this.Action = action;
		}

		public NCommand Command { get; private set; }
		public CommandExecutionAction Action { get; private set; }
		public bool Cancel { get; set; }
		public bool CommandHandled { get; set; }

		public NCommand SourceItem { get { return this.Command; } }
		public object Instance { get { return this.Command; } }
		public string CommandID { get { return this.Command != null ? this.Command.Id : null; } }
		public string CommandName { get { return this.Command != null ? this.Command.Name : null; } }
		public object CommandData { get { return this.Command != null ? this.Command.CommandParameter : null; } }
	}

	/// <summary>A true/false value that also reads and writes as a bool.</summary>
	public struct BoolState : IEquatable<BoolState>
	{
		private readonly bool _value;

		private BoolState(bool value)
		{
			this._value = value;
		}

		public static readonly BoolState False = new BoolState(false);
		public static readonly BoolState True = new BoolState(true);

		public static implicit operator bool(BoolState state)
		{
			return state._value;
		}

		public static implicit operator BoolState(bool value)
		{
			return new BoolState(value);
		}

		public static bool operator ==(BoolState a, BoolState b)
		{
			return a._value == b._value;
		}

		public static bool operator !=(BoolState a, BoolState b)
		{
			return a._value != b._value;
		}

		public bool Equals(BoolState other)
		{
			return this._value == other._value;
		}

		public override bool Equals(object obj)
		{
			return obj is BoolState && this.Equals((BoolState)obj);
		}

		public override int GetHashCode()
		{
			return this._value.GetHashCode();
		}

		public override string ToString()
		{
			return this._value.ToString();
		}
	}

	public enum ElementVisibility
	{
		Visible,
		Hidden,
		Collapsed
	}

	/// <summary>A settable property of a command, named by one of the command's static fields.</summary>
	public sealed class NCommandProperty
	{
		internal NCommandProperty(string name)
		{
			this.Name = name;
		}

		public string Name { get; private set; }
	}

	/// <summary>The commands of an owner, kept in step with the owner's WinForms item list.</summary>
	public class NCommandCollection : IEnumerable<NCommand>
	{
		private readonly List<NCommand> _list = new List<NCommand>();
		private readonly ToolStripItemCollection _items;

		internal NCommandCollection(ToolStripItemCollection items)
		{
			this._items = items;
		}

		public int Count { get { return this._list.Count; } }

		public NCommand this[int index] { get { return this._list[index]; } }

		public void Add(NCommand command)
		{
			this._list.Add(command);
			command.ParentCommands = this;
			this.Rebuild();
		}

		public void AddRange(NCommand[] commands)
		{
			foreach (NCommand command in commands)
			{
				this._list.Add(command);
				command.ParentCommands = this;
			}
			this.Rebuild();
		}

		public void Insert(int index, NCommand command)
		{
			this._list.Insert(index, command);
			command.ParentCommands = this;
			this.Rebuild();
		}

		public void Remove(NCommand command)
		{
			if (this._list.Remove(command))
			{
				command.ParentCommands = null;
				this.Rebuild();
			}
		}

		public void RemoveAt(int index)
		{
			this.Remove(this._list[index]);
		}

		public void Clear()
		{
			foreach (NCommand command in this._list)
				command.ParentCommands = null;
			this._list.Clear();
			this.Rebuild();
		}

		public bool Contains(NCommand command)
		{
			return this._list.Contains(command);
		}

		public int IndexOf(NCommand command)
		{
			return this._list.IndexOf(command);
		}

		/// <summary>The command whose Id is <paramref name="id"/>, or null.</summary>
		public NCommand Get(string id)
		{
			return this._list.FirstOrDefault(c => c.Id == id);
		}

		/// <summary>Lays the commands out as menu items, a separator before each one that begins a group.</summary>
		internal void Rebuild()
		{
			this._items.Clear();
			foreach (NCommand command in this._list)
			{
				if (command.Properties.BeginGroup && this._items.Count > 0)
					this._items.Add(new ToolStripSeparator());
				this._items.Add(command);
			}
		}

		public IEnumerator<NCommand> GetEnumerator()
		{
			return this._list.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return this.GetEnumerator();
		}
	}

	/// <summary>The look and text of a command; each value goes straight to the menu item.</summary>
	public class NCommandProperties
	{
		private readonly NCommand _owner;
		private bool _beginGroup;

		internal NCommandProperties(NCommand owner)
		{
			this._owner = owner;
		}

		public string Text
		{
			get { return this._owner.Text; }
			set { this._owner.Text = value; }
		}

		public bool BeginGroup
		{
			get { return this._beginGroup; }
			set
			{
				this._beginGroup = value;
				if (this._owner.ParentCommands != null)
					this._owner.ParentCommands.Rebuild();
			}
		}

		public object Tag { get; set; }

		public bool Visible
		{
			get { return this._owner.Available; }
			set { this._owner.Available = value; }
		}

		public Image Image
		{
			get { return this._owner.Image; }
			set { this._owner.Image = value; }
		}
	}

	/// <summary>Where a command was invoked from: the control its context menu was opened on.</summary>
	public class NCommandContext
	{
		internal NCommandContext(Control source)
		{
			this.Source = source;
		}

		public Control Source { get; private set; }
	}

	/// <summary>The base of everything a menu holds: a WinForms menu item.</summary>
	public class NWidget : ToolStripMenuItem
	{
		public NWidget()
		{
		}

		public NWidget(string text, Image image)
			: base(text, image)
		{
		}
	}

	/// <summary>A separator line between commands (a disabled item drawn as a line).</summary>
	public class NSeparatorCommand : NWidget
	{
		public NSeparatorCommand()
		{
			this.Enabled = false;
			this.AutoSize = false;
			this.Height = 6;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			int y = this.Height / 2;
			e.Graphics.DrawLine(SystemPens.ControlDark, 2, y, this.Width - 2, y);
		}
	}

	public class NCommand : NWidget
	{
		public static readonly NCommandProperty IsCheckedProperty = new NCommandProperty("IsChecked");

		public NCommand()
		{
			this.Properties = new NCommandProperties(this);
			this.Commands = new NCommandCollection(this.DropDownItems);
		}

		public NCommand(IContainer container) : this()
		{
			container.Add(this);
		}

		public NCommand(string text) : this()
		{
			this.Text = text;
		}

		public NCommand(string text, Image image) : this(text)
		{
			this.Image = image;
		}

		public NCommand(CommandEventHandler click) : this()
		{
			this.Click += click;
		}

		/// <summary>A command taking over the text, image, tag and grouping of the given properties.</summary>
		public NCommand(NCommandProperties properties) : this()
		{
			if (properties == null)
				return;
			this.Text = properties.Text;
			this.Image = properties.Image;
			this.Properties.Tag = properties.Tag;
			this.Properties.BeginGroup = properties.BeginGroup;
		}

		public NCommandProperties CommandProperties
		{
			get { return this.Properties; }
		}

		/// <summary>The copy of this command shown where the command is mirrored (overridden by commands of their own type).</summary>
		protected virtual NCommand CloneForPendant(NCommand from)
		{
			return new NCommand(from.Properties);
		}

		/// <summary>Nevron's parameterless click notification, raised first on every click.</summary>
		protected virtual void OnClick()
		{
		}

		/// <summary>The drop-down window of the command; the stand-in shows its items in WinForms menus instead.</summary>
		protected virtual NMenuWindow CreateMenu()
		{
			return null;
		}

		/// <summary>Notifications of the command's drop-down opening and of the command being hovered or left.</summary>
		protected virtual void OnPopup()
		{
		}

		protected virtual void OnSelect()
		{
		}

		protected virtual void OnDeselect()
		{
		}

		public NCommandProperties Properties { get; private set; }

		/// <summary>The checked state as the toolkit keeps it, following the item's check.</summary>
		private bool m_Checked;

		protected override void OnCheckedChanged(EventArgs e)
		{
			this.m_Checked = this.Checked;
			base.OnCheckedChanged(e);
		}

		public NCommandCollection Commands { get; private set; }

		/// <summary>The drop-down items of the command.</summary>
		public ToolStripItemCollection Items
		{
			get { return this.DropDownItems; }
		}

		public string Id { get; set; }

		public bool HasText
		{
			get { return !string.IsNullOrEmpty(this.Text); }
		}

		public object CommandParameter { get; set; }

		/// <summary>A control or value the command carries (a hosted editor, for example).</summary>
		public virtual object EmbedObject { get; set; }

		public string Description
		{
			get { return this.ToolTipText; }
			set { this.ToolTipText = value; }
		}

		public bool IsVisible
		{
			get { return this.Available; }
			set { this.Available = value; }
		}

		public bool CommandVisible
		{
			get { return this.Available; }
			set { this.Available = value; }
		}

		public ElementVisibility Visibility
		{
			get { return this.Available ? ElementVisibility.Visible : ElementVisibility.Hidden; }
			set { this.Available = value == ElementVisibility.Visible; }
		}

		public BoolState Active
		{
			get { return this.Enabled; }
			set { this.Enabled = value; }
		}

		public bool IsSelected
		{
			get { return this.Selected; }
		}

		/// <summary>The control the command's context menu was opened on.</summary>
		public NCommandContext Context
		{
			get
			{
				ContextMenuStrip menu = this.RootMenu as ContextMenuStrip;
				return new NCommandContext(menu != null ? menu.SourceControl : null);
			}
		}

		internal NCommandCollection ParentCommands { get; set; }

		/// <summary>The top menu strip the command stands in, through its parent items.</summary>
		internal ToolStrip RootMenu
		{
			get
			{
				ToolStripItem item = this;
				while (item != null)
				{
					ToolStrip owner = item.Owner;
					ToolStripDropDown dropDown = owner as ToolStripDropDown;
					if (dropDown == null || dropDown.OwnerItem == null)
						return owner;
					item = dropDown.OwnerItem;
				}
				return null;
			}
		}

		public void SetValue(NCommandProperty property, object value)
		{
			if (property == IsCheckedProperty)
				this.Checked = value is BoolState ? (bool)(BoolState)value : Convert.ToBoolean(value);
		}

		public new event CommandEventHandler Click;
		public event CommandEventHandler Execute;
		public event CommandEventHandler Executed;

		protected override void OnClick(EventArgs e)
		{
			this.OnClick();
			base.OnClick(e);
			CommandEventArgs args = new CommandEventArgs(this);
			CommandEventHandler handler = this.Click;
			if (handler != null)
				handler(this, args);
			handler = this.Execute;
			if (handler != null)
				handler(this, args);
			handler = this.Executed;
			if (handler != null)
				handler(this, args);
			NContextMenu menu = this.RootMenu as NContextMenu;
			if (menu != null)
				menu.RaiseCommandClick(this, args);
		}
	}

	/// <summary>A menu item: a command with child items and a parameter.</summary>
	public class NMenuItem : NCommand
	{
		public NMenuItem()
		{
			this.ChildItems = new NMenuItemCollection(this.DropDownItems);
		}

		public NMenuItem(string text) : this()
		{
			this.Text = text;
		}

		/// <summary>The command the item runs (the item itself).</summary>
		public NCommand Command
		{
			get { return this; }
		}

		public NMenuItemCollection ChildItems { get; private set; }
	}

	public enum CommandState
	{
		Normal,
		Disabled
	}

	public class NCommandMenuItem : NMenuItem
	{
		private CommandState _state;

		public NCommandMenuItem(CommandEventHandler click)
		{
			this.Click += click;
		}

		public NCommandMenuItem(string id, string text)
			: base(text)
		{
			this.Id = id;
		}

		/// <summary>An item that opens <paramref name="subMenu"/>'s commands as its drop-down.</summary>
		public NCommandMenuItem(string id, string text, NContextMenu subMenu)
			: this(id, text)
		{
			if (subMenu != null)
				this.DropDown = subMenu;
		}

		public CommandState State
		{
			get { return this._state; }
			set
			{
				this._state = value;
				this.Enabled = value != CommandState.Disabled;
			}
		}
	}

	/// <summary>A menu item whose drop-down shows a control.</summary>
	public class NLayoutMenuItem : NMenuItem
	{
		public NLayoutMenuItem(Control control)
		{
			this.HostedControl = control;
			this.DropDownItems.Add(new ToolStripControlHost(control));
		}

		public Control HostedControl { get; private set; }

		/// <summary>The size of the hosted control; a negative value keeps its present size.</summary>
		public Size PopupSize
		{
			get { return this.HostedControl.Size; }
			set
			{
				this.HostedControl.Size = new Size(value.Width < 0 ? this.HostedControl.Width : value.Width,
					value.Height < 0 ? this.HostedControl.Height : value.Height);
			}
		}
	}

	public class NMenuItemCollection : IEnumerable<NMenuItem>
	{
		private readonly ToolStripItemCollection _items;

		public NMenuItemCollection()
			: this(new ToolStripMenuItem().DropDownItems)
		{
		}

		internal NMenuItemCollection(ToolStripItemCollection items)
		{
			this._items = items;
		}

		public int Count
		{
			get { return this._items.OfType<NMenuItem>().Count(); }
		}

		public NMenuItem Add(NMenuItem item)
		{
			this._items.Add(item);
			return item;
		}

		public NMenuItem Add(string text)
		{
			return this.Add(new NMenuItem(text));
		}

		/// <summary>Adds an item that runs <paramref name="command"/>'s click handlers.</summary>
		public NMenuItem Add(string text, string id, string toolTip, NCommand command)
		{
			NCommandMenuItem item = new NCommandMenuItem(id, text);
			item.ToolTipText = toolTip;
			if (command != null)
				item.Click += (sender, e) => command.PerformClick();
			return this.Add(item);
		}

		public void Clear()
		{
			this._items.Clear();
		}

		public IEnumerator<NMenuItem> GetEnumerator()
		{
			return this._items.OfType<NMenuItem>().GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return this.GetEnumerator();
		}
	}

	public class NSubmenu
	{
		private readonly NContextMenu _owner;

		internal NSubmenu(NContextMenu owner)
		{
			this._owner = owner;
		}

		public NCommandCollection Commands
		{
			get { return this._owner.Commands; }
		}

		/// <summary>Whether a click on the menu outside its commands closes it; a WinForms menu stays open then, and
		/// still closes on a command or a click outside it (AutoClose is left on).</summary>
		public bool ClosePopupOnMouseClick { get; set; }
	}

	public class NSubMenuArrow
	{
		public Color ArrowColor { get; set; }
		public Color BackColor { get; set; }
		public object BorderColors { get; set; }
		public int BorderWidth { get; set; }
	}

	public class NMenuAppearance
	{
		public bool IndicateControlPalette { get; set; }
	}

	public class NContextMenu : ContextMenuStrip, ISupportInitialize
	{
		void ISupportInitialize.BeginInit()
		{
		}

		void ISupportInitialize.EndInit()
		{
		}

		public NContextMenu()
		{
			this.Commands = new NCommandCollection(this.Items);
			this.MenuItems = new NMenuItemCollection(this.Items);
			this.Submenu = new NSubmenu(this);
		}

		public NContextMenu(IContainer container) : this()
		{
			container.Add(this);
		}

		/// <summary>The context menu open at present, or null.</summary>
		public static NContextMenu CurrentPopupContextMenu { get; private set; }

		public NCommandCollection Commands { get; private set; }

		public NCommandCollection CommandSet
		{
			get { return this.Commands; }
		}

		public NMenuItemCollection MenuItems { get; private set; }

		public NSubmenu Submenu { get; private set; }

		/// <summary>The control the menu was opened on.</summary>
		public Control Source
		{
			get { return this.SourceControl; }
		}

		/// <summary>The command under the mouse, or null.</summary>
		public NCommand HoverCommand
		{
			get { return this.Items.OfType<NCommand>().FirstOrDefault(c => c.Selected); }
		}

		// Style settings, stored only.
		public global::System.Drawing.ContentAlignment Alignment { get; set; }
		public int BorderWidth { get; set; }
		public HotKeyPrefix HotKeyPrefix { get; set; }
		public Image Image { get; set; }
		public NMenuAppearance MenuAppearance { get; } = new NMenuAppearance();
		public NSubMenuArrow SubMenuArrow { get; } = new NSubMenuArrow();

		/// <summary>Raised when a command of the menu is clicked.</summary>
		public event CommandEventHandler Command;

		/// <summary>Raised before the menu opens; cancelling keeps it shut.</summary>
		public event CancelEventHandler Showing;
		public event CancelEventHandler BeforePopup;
		public event EventHandler Popup;
		/// <summary>Raised when the menu has closed.</summary>
		public event CancelEventHandler MenuClosed;

		public void TrackPopup(Point screenLocation)
		{
			this.Show(screenLocation);
		}

		/// <summary>The object that routes the commands of the menu's items: the menu itself.</summary>
		public object CommandDispatcher
		{
			get { return this; }
		}

		/// <summary>Holds the layout while items are changed.</summary>
		public void BeginChange()
		{
			this.SuspendLayout();
		}

		public void EndChange()
		{
			this.ResumeLayout();
		}

		/// <summary>The renderer that draws the menu.</summary>
		public void SetRenderer(ToolStripRenderer renderer)
		{
			this.Renderer = renderer;
		}

		/// <summary>Opens the menu under <paramref name="control"/>.</summary>
		public void PopupMenu(Control control)
		{
			this.Show(control, new Point(0, control.Height));
		}

		public void CloseMenu()
		{
			this.Close();
		}

		internal void RaiseCommandClick(NCommand command, CommandEventArgs e)
		{
			this.OnCommandClick(command, e);
		}

		protected virtual void OnCommandClick(object sender, CommandEventArgs e)
		{
			CommandEventHandler handler = this.Command;
			if (handler != null)
				handler(sender, e);
		}

		protected override void OnOpening(CancelEventArgs e)
		{
			base.OnOpening(e);
			CancelEventHandler handler = this.Showing;
			if (handler != null && !e.Cancel)
				handler(this, e);
			handler = this.BeforePopup;
			if (handler != null && !e.Cancel)
				handler(this, e);
			if (!e.Cancel)
			{
				EventHandler popup = this.Popup;
				if (popup != null)
					popup(this, EventArgs.Empty);
			}
		}

		protected override void OnOpened(EventArgs e)
		{
			base.OnOpened(e);
			CurrentPopupContextMenu = this;
		}

		protected override void OnClosed(ToolStripDropDownClosedEventArgs e)
		{
			base.OnClosed(e);
			if (CurrentPopupContextMenu == this)
				CurrentPopupContextMenu = null;
			CancelEventHandler handler = this.MenuClosed;
			if (handler != null)
				handler(this, new CancelEventArgs());
		}
	}

	/// <summary>Makes context menus for the program's menus.</summary>
	public static class NToolStripGuiFactory
	{
		/// <summary>A context menu with the items of <paramref name="menu"/> when it is a WinForms tool strip, else an empty one.</summary>
		public static NContextMenu CreateContextMenu(object menu)
		{
			NContextMenu result = new NContextMenu();
			ToolStrip strip = menu as ToolStrip;
			if (strip != null)
			{
				foreach (ToolStripItem item in strip.Items.Cast<ToolStripItem>().ToList())
				{
					ToolStripMenuItem menuItem = item as ToolStripMenuItem;
					if (menuItem != null)
						result.Items.Add(new ToolStripMenuItem(menuItem.Text, menuItem.Image, (sender, e) => menuItem.PerformClick()));
				}
			}
			return result;
		}
	}
}
