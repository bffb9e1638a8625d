// Stand-in for the Nevron UI toolkit (not served by any package registry): command bars, toolbars
// and the commands that host combo boxes or controls, as WinForms tool strips and menu items.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Nevron.UI.WinForm.Controls
{
	public enum WrapState
	{
		None,
		WrapRight
	}

	/// <summary>Holds the command bars of a form.</summary>
	public class NCommandBarsManager : Component
	{
		public NCommandBarsManager()
		{
		}

		public NCommandBarsManager(IContainer container)
		{
			container.Add(this);
		}

		public NDockingToolbarCollection Toolbars { get; } = new NDockingToolbarCollection();
	}

	/// <summary>A tool strip whose commands are its items.</summary>
	public class NToolbar : ToolStrip
	{
		public NToolbar()
		{
			this.Commands = new NCommandCollection(this.Items);
		}

		public NCommandCollection Commands { get; private set; }
	}

	public class NCommandBar : NToolbar
	{
		public event EventHandler FormatMenu;

		/// <summary>Lets the bar's handlers format its menu items before the menu shows.</summary>
		public void RaiseOnFormatMenu()
		{
			EventHandler handler = this.FormatMenu;
			if (handler != null)
				handler(this, EventArgs.Empty);
		}
	}

	public class NToolbarItemsContainer
	{
		public Control SearchBarPanel { get; set; }
	}

	/// <summary>A toolbar docked at an edge of its form, or floating in a tool window of its own.</summary>
	public class NDockingToolbar : NToolbar
	{
		private Form _floatingForm;

		public bool IsVisible
		{
			get { return this.Visible; }
			set { this.Visible = value; }
		}

		public DockStyle DockStyle
		{
			get { return this.Dock; }
			set { this.Dock = value; }
		}

		/// <summary>The tool window the toolbar floats in; created on first use.</summary>
		public Form FloatingForm
		{
			get
			{
				if (this._floatingForm == null)
				{
					this._floatingForm = new Form();
					this._floatingForm.FormBorderStyle = FormBorderStyle.SizableToolWindow;
					this._floatingForm.ShowInTaskbar = false;
				}
				return this._floatingForm;
			}
		}

		public Point FloatingLocation
		{
			get { return this.FloatingForm.Location; }
			set { this.FloatingForm.Location = value; }
		}

		public Size FloatingSize
		{
			get { return this.FloatingForm.Size; }
			set { this.FloatingForm.Size = value; }
		}

		public WrapState WrapState { get; set; }

		public NToolbarItemsContainer ItemsContainer { get; } = new NToolbarItemsContainer();

		protected override void Dispose(bool disposing)
		{
			if (disposing && this._floatingForm != null)
				this._floatingForm.Dispose();
			base.Dispose(disposing);
		}
	}

	public class NDockingToolbarCollection : List<NDockingToolbar>
	{
	}

	/// <summary>A command whose sub-commands are the choices of a combo box; the chosen one is SelectedItem.</summary>
	public class NComboBoxCommand : NCommand
	{
		public NComboBoxCommand()
		{
			this.DropDownItemClicked += (sender, e) => this.SelectedItem = e.ClickedItem as NCommand;
		}

		public NCommand SelectedItem { get; set; }
	}

	public class NOptionComboBoxCommand : NComboBoxCommand
	{
	}

	public class NControlHost
	{
		internal NControlHost(Control control)
		{
			this.Control = control;
		}

		public Control Control { get; private set; }
	}

	/// <summary>A command whose drop-down shows a control.</summary>
	public class NControlHostCommand : NCommand
	{
		public NControlHostCommand()
		{
		}

		public NControlHostCommand(string text) : base(text)
		{
		}

		public NControlHostCommand(Control control, string text) : base(text)
		{
			this.ContentHost = new NControlHost(control);
			this.DropDownItems.Add(new ToolStripControlHost(control));
		}

		public NControlHost ContentHost { get; private set; }

		/// <summary>The largest size the hosted control takes in a toolbar.</summary>
		public Size MaximumSize
		{
			get { return this._maximumSize; }
			set
			{
				this._maximumSize = value;
				if (this.ContentHost != null)
					this.ContentHost.Control.MaximumSize = value;
			}
		}

		private Size _maximumSize;
	}

	/// <summary>The owner of a command (a bar or a parent command).</summary>
	public class NCommandParent
	{
	}
}
