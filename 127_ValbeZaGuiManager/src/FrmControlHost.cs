/*
 * Form that shows one hosted control as its own window and exposes it through IWindowControlHost
 * and IContentWindow. Show(IControl) sizes the client area to the control, docks it to fill, links
 * the control back to this host and fills an empty title from the host manager. Most interface
 * members pass straight to the matching Form members. Some convert on the way: dialog results
 * become a nullable bool, size limits become doubles and window states are cast. When the window
 * closes, the hosted control is told to close too, unless it has already closed.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ValbeZa.Plugins;
namespace ValbeZa.GuiManager
{
	/// <summary>
	/// This is the class for the workspace added Dialog
	/// </summary>
	public class FrmControlHost : EducationalBaseForm, IWindowControlHost, IContentWindow
	{
		/// <summary>
		/// Used only to build a default window title; it may be null.
		/// </summary>
		private readonly ICore hostCore;
		private int counter;
		/// <summary>
		/// The window stands apart from the main window's docking.
		/// </summary>
		public bool IsHostedInFloatingWindow
		{
			get { return true; }
		}

		public bool IsModal
		{
			get
			{
				return Modal;
			}
		}
		/// <summary>
		/// OK and Yes map to true, None maps to null, and every other result (Cancel, No, Abort and
		/// the rest) maps to false. The setter writes true as OK, false as Cancel and null as None,
		/// so a Yes result reads back as true but is not stored again as Yes.
		/// </summary>
		public bool? DialogResult
		{
			get
			{
				return base.DialogResult == System.Windows.Forms.DialogResult.OK || base.DialogResult == System.Windows.Forms.DialogResult.Yes ? true
					: base.DialogResult == System.Windows.Forms.DialogResult.None ? (bool?)null : false;
			}
			set
			{
				base.DialogResult = value == null ? System.Windows.Forms.DialogResult.None : value.Value ? System.Windows.Forms.DialogResult.OK : System.Windows.Forms.DialogResult.Cancel;
			}
		}
		/// <summary>
		/// Setters truncate through an int cast, so 250.9 becomes 250; the other dimension of the
		/// size is kept.
		/// </summary>
		public double MinWidth
		{
			get
			{
				return MinimumSize.Width;
			}
			set
			{
				MinimumSize = new System.Drawing.Size((int)value, MinimumSize.Height);
			}
		}
		public double MinHeight
		{
			get
			{
				return MinimumSize.Height;
			}
			set
			{
				MinimumSize = new System.Drawing.Size(MinimumSize.Width, (int)value);
			}
		}
		public double MaxWidth
		{
			get
			{
				return MaximumSize.Width;
			}
			set
			{
				MaximumSize = new System.Drawing.Size((int)value, MaximumSize.Height);
			}
		}
		public double MaxHeight
		{
			get
			{
				return MaximumSize.Height;
			}
			set
			{
				MaximumSize = new System.Drawing.Size(MaximumSize.Width, (int)value);
			}
		}
		/// <summary>
		/// The cast goes by numeric value, so the members of the WindowState enum must carry the
		/// same numbers as those of FormWindowState.
		/// </summary>
		public WindowState WindowState
		{
			get
			{
				return (WindowState)base.WindowState;
			}
			set
			{
				base.WindowState = (FormWindowState)value;
			}
		}
		/// <summary>
		/// Reads null when the owner is not an IWindowControlHost; setting a value that is not a
		/// Form clears the owner.
		/// </summary>
		public IWindowControlHost Parent
		{
			get
			{
				return Owner as IWindowControlHost;
			}
			set
			{
				Owner = value as Form;
			}
		}
		public bool? ShowModal()
		{
			return ShowModal(null);
		}
		/// <summary>
		/// Blocks until the window closes, then returns the result mapped to a nullable bool.
		/// </summary>
		public bool? ShowModal(IWin32Window owner)
		{
			ShowDialog(ResolveOwner(owner));
			return DialogResult;
		}
		public void Show(Control control)
		{
			Show(GetOwnerWindow(control));
		}
		/// <summary>
		/// An explicit owner wins. Otherwise the main window is used, but only if it exists and is
		/// visible; failing that, the result is null.
		/// </summary>
		private static IWin32Window ResolveOwner(IWin32Window owner)
		{
			return owner ?? (GuiManager.Current != null && GuiManager.Current.MainWindow != null && GuiManager.Current.MainWindow.Visible ? GuiManager.Current.MainWindow : null);
		}
		/// <summary>
		/// Restores a minimized window first, so that activating it brings it into view.
		/// </summary>
		public void HighlightInTaskBar()
		{
			if (WindowState == WindowState.Minimized)
				WindowState = WindowState.Normal;
			Activate();
		}
		public int Id
		{
			get
			{
				return counter;
			}
			set
			{
				counter = value;
			}
		}
		public bool ShouldMaximizeContent { get; set; }
		/// <summary>
		/// Unlike the public bool? property, the IContentWindow view passes the raw Form result
		/// through unchanged.
		/// </summary>
		System.Windows.Forms.DialogResult IContentWindow.DialogResult
		{
			get
			{
				return base.DialogResult;
			}
			set
			{
				base.DialogResult = value;
			}
		}
		/// <summary>
		/// Form.ActiveForm is the application's active form, so this is true only while this window
		/// has the focus.
		/// </summary>
		public bool IsActive
		{
			get
			{
				return ActiveForm == this;
			}
		}
		/// <summary>
		/// SizableToolWindow also counts as sizable, but the setter only writes Sizable or
		/// FixedDialog, so a tool-window border is not restored.
		/// </summary>
		public bool Sizable
		{
			get
			{
				return FormBorderStyle == FormBorderStyle.Sizable || FormBorderStyle == FormBorderStyle.SizableToolWindow;
			}
			set
			{
				FormBorderStyle = value ? FormBorderStyle.Sizable : FormBorderStyle.FixedDialog;
			}
		}
		public bool IsWindow
		{
			get
			{
				return true;
			}
		}
		public bool IsValid
		{
			get
			{
				return !IsDisposed;
			}
		}
		public bool CanActivate
		{
			get
			{
				return Visible && Enabled;
			}
		}
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
		}
		protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{
			base.OnClosing(e);
		}
		protected override void OnClosed(EventArgs e)
		{
			base.OnClosed(e);
			// The hosted control closes with its window (unless a Closed handler closed it), so its owner opens a new one.
			var hosted = Controls.OfType<AlroniaBaseUserControl>().FirstOrDefault();
			if (hosted != null && !hosted.IsClosed)
				hosted.OnClosed();
		}
		/// <summary>
		/// The control must also be a Control, or the cast throws. ClientSize is taken from the
		/// control before it is docked to fill, so the window opens at the control's own size.
		/// UpdateHost runs last and sets a title only if none was given.
		/// </summary>
		public virtual void Show(IControl control)
		{
			var hosted = (Control)control;
			ClientSize = hosted.Size;
			hosted.Dock = DockStyle.Fill;
			Controls.Add(hosted);
			control.ControlHost = this;
			UpdateHost();
		}
		/// <summary>
		/// Window defaults are set here, before any Show call; CenterParent centres the window over
		/// its owner.
		/// </summary>
		public FrmControlHost(ICore core)
		{
			hostCore = core;
			InitializeHost();
		}
		private void InitializeHost()
		{
			StartPosition = FormStartPosition.CenterParent;
			FormBorderStyle = FormBorderStyle.Sizable;
			ShowIcon = false;
			MinimizeBox = false;
		}
		/// <summary>
		/// If the core, its GuiManager or its HostManager is missing, the title falls back to an
		/// empty string.
		/// </summary>
		private void UpdateHost()
		{
			if (string.IsNullOrEmpty(Text))
				Text = hostCore != null && hostCore.GuiManager != null && hostCore.GuiManager.HostManager != null ? hostCore.GuiManager.HostManager.CreateWndTitle(null) : string.Empty;
		}
		private void OnHintItem(HintItem hint)
		{
		}
		/// <summary>
		/// Returns the form that holds the control, or null when the control is null or sits on no
		/// form.
		/// </summary>
		private static IWin32Window GetOwnerWindow(Control control)
		{
			return control == null ? null : control.FindForm();
		}
		/// <summary>
		/// These explicit IWindowControlHost and IControlHost members pass each read, write, call
		/// and event subscription straight on to the Form member of the same name.
		/// </summary>
		int IWindowControlHost.Width
		{
			get
			{
				return base.Width;
			}
			set
			{
				base.Width = value;
			}
		}
		int IWindowControlHost.Height
		{
			get
			{
				return base.Height;
			}
			set
			{
				base.Height = value;
			}
		}
		IButtonControl IWindowControlHost.AcceptButton
		{
			get
			{
				return base.AcceptButton;
			}
			set
			{
				base.AcceptButton = value;
			}
		}
		IButtonControl IWindowControlHost.CancelButton
		{
			get
			{
				return base.CancelButton;
			}
			set
			{
				base.CancelButton = value;
			}
		}
		bool IWindowControlHost.ShowInTaskbar
		{
			get
			{
				return base.ShowInTaskbar;
			}
			set
			{
				base.ShowInTaskbar = value;
			}
		}
		AutoSizeMode IWindowControlHost.AutoSizeMode
		{
			get
			{
				return base.AutoSizeMode;
			}
			set
			{
				base.AutoSizeMode = value;
			}
		}
		bool IWindowControlHost.TopMost
		{
			get
			{
				return base.TopMost;
			}
			set
			{
				base.TopMost = value;
			}
		}
		FormBorderStyle IWindowControlHost.FormBorderStyle
		{
			get
			{
				return base.FormBorderStyle;
			}
			set
			{
				base.FormBorderStyle = value;
			}
		}
		FormStartPosition IWindowControlHost.StartPosition
		{
			get
			{
				return base.StartPosition;
			}
			set
			{
				base.StartPosition = value;
			}
		}
		System.Drawing.Point IWindowControlHost.Location
		{
			get
			{
				return base.Location;
			}
			set
			{
				base.Location = value;
			}
		}
		System.Drawing.Size IWindowControlHost.Size
		{
			get
			{
				return base.Size;
			}
			set
			{
				base.Size = value;
			}
		}
		bool IWindowControlHost.Visible
		{
			get
			{
				return base.Visible;
			}
			set
			{
				base.Visible = value;
			}
		}
		bool IWindowControlHost.Enabled
		{
			get
			{
				return base.Enabled;
			}
			set
			{
				base.Enabled = value;
			}
		}
		/// <summary>
		/// Distinct from the public Show overloads above: this plain Show does not host a control,
		/// set an owner or set a title.
		/// </summary>
		void IWindowControlHost.Show()
		{
			base.Show();
		}
		void IWindowControlHost.Hide()
		{
			base.Hide();
		}
		void IWindowControlHost.BringToFront()
		{
			base.BringToFront();
		}
		event EventHandler IWindowControlHost.Closed
		{
			add
			{
				base.Closed += value;
			}
			remove
			{
				base.Closed -= value;
			}
		}
		System.Drawing.Icon IControlHost.Icon
		{
			get
			{
				return base.Icon;
			}
			set
			{
				base.Icon = value;
			}
		}
		void IControlHost.Activate()
		{
			base.Activate();
		}
		/// <summary>
		/// Closing through the interface raises the usual closing events, so OnClosed still tells
		/// the hosted control to close.
		/// </summary>
		void IControlHost.Close()
		{
			base.Close();
		}
	}
}
