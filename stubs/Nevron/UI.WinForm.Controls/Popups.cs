// Stand-in for the Nevron UI toolkit (not served by any package registry): pop-up windows, menu
// windows and the input dialog, as borderless WinForms forms and context menus. A pop-up shows its
// content control at a screen place (below the control it is attached to, by default) and hides
// on FadeOut.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Nevron.UI.WinForm.Controls
{
	public enum NAnimationType
	{
		None,
		Slide,
		Fade
	}

	public enum NPopupShowType
	{
		None,
		Fade
	}

	public enum TrackDirection
	{
		BelowControl,
		AboveControl
	}

	public class NShowPopupArgs : EventArgs
	{
		public NAnimationType AnimationType { get; set; }
		public int AnimationDuration { get; set; }
	}

	/// <summary>The children of a pop-up: controls filling it.</summary>
	public class NPopupContent
	{
		private readonly NPopup _owner;

		internal NPopupContent(NPopup owner)
		{
			this._owner = owner;
		}

		public void AppendChild(Control control)
		{
			control.Dock = DockStyle.Fill;
			this._owner.Controls.Add(control);
		}

		public void RemoveChildren()
		{
			this._owner.Controls.Clear();
		}
	}

	public class NPopup : Form
	{
		private Control _windowControl;
		private Control _attachedTo;
		private Point _offset;

		public NPopup()
		{
			this.FormBorderStyle = FormBorderStyle.None;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.Manual;
			this.TopMost = true;
			this.Content = new NPopupContent(this);
		}

		public NPopupContent Content { get; private set; }

		/// <summary>The control the pop-up shows; it fills the pop-up.</summary>
		public Control WindowControl
		{
			get { return this._windowControl; }
			set
			{
				if (this._windowControl != null)
					this.Controls.Remove(this._windowControl);
				this._windowControl = value;
				if (value != null)
					this.Content.AppendChild(value);
			}
		}

		public bool IsPopup
		{
			get { return this.Visible; }
		}

		public Size PopupSize
		{
			get { return this.Size; }
			set { this.Size = value; }
		}

		public Rectangle PlacementBounds { get; set; }
		public Rectangle ArrowBounds { get; set; }
		public NPopupShowType BehaviorOnShow { get; set; }
		public NPopupShowType BehaviorOnHide { get; set; }
		public bool AutoCloseOnMouseOut { get; set; }
		public bool AutoCloseOnOutsideClick { get; set; }

		public event EventHandler Opened;

		/// <summary>Raised when the pop-up hides.</summary>
		public new event EventHandler Closed;

		/// <summary>Ties the pop-up to <paramref name="control"/>: it opens below it.</summary>
		public void AttachTo(Control control)
		{
			this._attachedTo = control;
			this._offset = new Point(0, control.Height);
			// A combo opens the pop-up in place of its own list.
			ComboBox combo = control as ComboBox;
			if (combo != null)
				combo.DropDown += (sender, e) => this.ShowPopup();
		}

		/// <summary>Opens at the place last given (below the attached control, by default).</summary>
		public void ShowPopup()
		{
			this.UpdatePopupPosition();
			this.Open();
		}

		/// <summary>Opens over the screen rectangle <paramref name="screenBounds"/>.</summary>
		public void ShowPopup(Rectangle screenBounds)
		{
			this.Bounds = screenBounds;
			this.Open();
		}

		/// <summary>Opens at (<paramref name="x"/>, <paramref name="y"/>) of <paramref name="owner"/>.</summary>
		public void ShowPopup(Control owner, int x, int y, NShowPopupArgs args)
		{
			this._attachedTo = owner;
			this._offset = new Point(x, y);
			this.ShowPopup();
		}

		/// <summary>Opens at the screen point (<paramref name="x"/>, <paramref name="y"/>).</summary>
		public void Show(Control owner, int x, int y)
		{
			this.Location = new Point(x, y);
			this.Open();
		}

		/// <summary>Opens next to <paramref name="control"/>, above or below it, moved by <paramref name="offset"/>.</summary>
		public void ShowAt(Control control, global::System.Drawing.ContentAlignment alignment, Point offset, TrackDirection direction, bool activate)
		{
			Point origin = control.Parent != null ? control.Parent.PointToScreen(offset) : offset;
			this.Location = direction == TrackDirection.AboveControl ? new Point(origin.X, origin.Y - this.Height) : origin;
			this.Open();
		}

		/// <summary>Moves the pop-up back to its place beside the attached control.</summary>
		public void UpdatePopupPosition()
		{
			if (this._attachedTo != null)
				this.Location = this._attachedTo.PointToScreen(this._offset);
		}

		public void FadeOut()
		{
			this.Hide();
		}

		private void Open()
		{
			this.Show();
			EventHandler handler = this.Opened;
			if (handler != null)
				handler(this, EventArgs.Empty);
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			if (!this.Visible)
			{
				EventHandler handler = this.Closed;
				if (handler != null)
					handler(this, EventArgs.Empty);
			}
		}

		protected override void OnDeactivate(EventArgs e)
		{
			base.OnDeactivate(e);
			if (this.AutoCloseOnOutsideClick)
				this.Hide();
		}
	}

	/// <summary>A combo box that opens a pop-up.</summary>
	public class NPopupCombo : ComboBox
	{
		private readonly ToolTip _toolTip = new ToolTip();
		private string _toolTipText;

		/// <summary>The text shown when the mouse rests on the combo.</summary>
		public string ToolTip
		{
			get { return this._toolTipText; }
			set
			{
				if (this._toolTipText == value)
					return;
				this._toolTipText = value;
				this._toolTip.SetToolTip(this, value);
			}
		}
	}

	/// <summary>A menu window: a context menu showing the commands of its contents.</summary>
	public class NMenuWindow : NMenu
	{
		/// <summary>The command bars and commands the window shows.</summary>
		public List<object> Contents { get; } = new List<object>();

		public bool IsOpen
		{
			get { return this.Visible; }
		}

		protected virtual void OnTimer(object sender, EventArgs e)
		{
		}

		protected virtual void OnMenuOpening(EventArgs e)
		{
		}

		/// <summary>Whether the application is the active one while the menu shows.</summary>
		public bool AppActive { get; set; }

		/// <summary>Gives the menu window the focus.</summary>
		public void Activate()
		{
			this.Focus();
		}

		/// <summary>Whether the screen point is over the shown menu window.</summary>
		protected bool IsMouseOverMenuWindowArea(Point point)
		{
			return this.Visible && this.Bounds.Contains(point);
		}
	}

	/// <summary>The mouse as menus see it: where it is on the screen and the menu window it hovers.</summary>
	public static class MouseManager
	{
		public static NMenuWindow HoveringMenu { get; set; }

		public static Point MousePosition
		{
			get { return Control.MousePosition; }
		}
	}

	/// <summary>Runs an action on a control's thread and waits for it.</summary>
	public static class InvokeHelper
	{
		public static void Execute(Control control, Action action)
		{
			if (control.InvokeRequired)
				control.Invoke(action);
			else
				action();
		}
	}

	/// <summary>A menu (a context menu strip); its scroll indicators show above and below the items.</summary>
	public class NMenu : ContextMenuStrip
	{
		private readonly Label m_ScrollUpLabel = new Label { Text = "\u25B2", AutoSize = true };
		private readonly Label m_ScrollDownLabel = new Label { Text = "\u25BC", AutoSize = true };
	}

	public enum ResultButton
	{
		None,
		OK,
		Cancel
	}

	public class NInputDialogClosingEventArgs : EventArgs
	{
		/// <summary>Set by a handler to keep the dialog open.</summary>
		public bool CancelClosing { get; set; }
	}

	/// <summary>A dialog asking for one line of text.</summary>
	public class NInputDialog : Form
	{
		public NInputDialog(string prompt, string title, string defaultText, string okText, string cancelText)
		{
			this.Text = title;
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.MinimizeBox = false;
			this.MaximizeBox = false;
			this.ClientSize = new Size(320, 100);
			Label label = new Label { Text = prompt, Location = new Point(10, 10), AutoSize = true };
			this.CommandItem = new TextBox { Text = defaultText, Location = new Point(10, 32), Width = 300 };
			Button ok = new Button { Text = okText, Location = new Point(154, 64) };
			Button cancel = new Button { Text = cancelText, Location = new Point(235, 64) };
			ok.Click += (sender, e) => this.Finish(ResultButton.OK);
			cancel.Click += (sender, e) => this.Finish(ResultButton.Cancel);
			this.Controls.AddRange(new Control[] { label, this.CommandItem, ok, cancel });
			this.AcceptButton = ok;
		}

		/// <summary>The dialog shown last by ShowInputDialog.</summary>
		public static NInputDialog LastInputDialog { get; private set; }

		/// <summary>The text box the user types in.</summary>
		public TextBox CommandItem { get; private set; }

		public new ResultButton DialogResult { get; private set; }

		/// <summary>Raised when a button is pressed; a handler may keep the dialog open.</summary>
		public new event EventHandler<NInputDialogClosingEventArgs> Closed;

		public static void ShowInputDialog(string prompt, string title, string defaultText, string okText, string cancelText)
		{
			LastInputDialog = new NInputDialog(prompt, title, defaultText, okText, cancelText);
			LastInputDialog.Show();
		}

		private void Finish(ResultButton result)
		{
			this.DialogResult = result;
			NInputDialogClosingEventArgs args = new NInputDialogClosingEventArgs();
			EventHandler<NInputDialogClosingEventArgs> handler = this.Closed;
			if (handler != null)
				handler(this, args);
			if (!args.CancelClosing)
				this.Close();
		}
	}

	/// <summary>A message dialog (a WinForms form).</summary>
	public partial class NTaskDialog : Form
	{
	}
}
