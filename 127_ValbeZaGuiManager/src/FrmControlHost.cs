using System;
using System.Windows.Forms;
using ValbeZa.Plugins;
namespace ValbeZa.GuiManager
{
	/// <summary>
	/// This is the class for the workspace added Dialog
	/// </summary>
	public class FrmControlHost : EducationalBaseForm, IWindowControlHost
	{
		private readonly ICore hostCore;
		private int counter;
		/// <summary>
		/// Always true, whatever way the host was shown.
		/// </summary>
		public bool IsModal
		{
			get
			{
				return true;
			}
		}
		/// <summary>
		/// Always null; values set here are ignored.
		/// </summary>
		public bool? DialogResult
		{
			get
			{
				return null;
			}
			set
			{
			}
		}
		/// <summary>
		/// Size limits always read 0.0 and setting them has no effect.
		/// </summary>
		public double MinWidth
		{
			get
			{
				return 0.0;
			}
			set
			{
			}
		}
		public double MinHeight
		{
			get
			{
				return 0.0;
			}
			set
			{
			}
		}
		public double MaxWidth
		{
			get
			{
				return 0.0;
			}
			set
			{
			}
		}
		public double MaxHeight
		{
			get
			{
				return 0.0;
			}
			set
			{
			}
		}
		/// <summary>
		/// Always reported as Normal; setting it is ignored.
		/// </summary>
		public WindowState WindowState
		{
			get
			{
				return WindowState.Normal;
			}
			set
			{
			}
		}
		/// <summary>
		/// Always null, so callers cannot chain to a parent host through this property.
		/// </summary>
		public IWindowControlHost Parent
		{
			get
			{
				return null;
			}
			set
			{
			}
		}
		/// <summary>
		/// Both overloads return null and show nothing.
		/// </summary>
		public bool? ShowModal()
		{
			return null;
		}
		public bool? ShowModal(IWin32Window owner)
		{
			return null;
		}
		public void Show(Control control)
		{
		}
		private static IWin32Window ResolveOwner(IWin32Window owner)
		{
			return null;
		}
		public void HighlightInTaskBar()
		{
		}
		public int Id
		{
			get
			{
				return 0;
			}
			set
			{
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
				return true;
			}
		}
		public bool CanActivate
		{
			get
			{
				return true;
			}
		}
		/// <summary>
		/// Replaces the education form's load, so no white-label styling or guide lookup happens
		/// through the base here.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
		}
		protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{
		}
		/// <summary>
		/// Replaces the base close handling, so the last provided guide is not removed here.
		/// </summary>
		protected override void OnClosed(EventArgs e)
		{
		}
		public virtual void Show(IControl control)
		{
		}
		public FrmControlHost(ICore core)
		{
		}
		private void InitializeHost()
		{
		}
		private void UpdateHost()
		{
		}
		private void OnHintItem(HintItem hint)
		{
		}
		private static IWin32Window GetOwnerWindow(Control control)
		{
			return null;
		}
		/// <summary>
		/// Width and Height always read 0 through the interface even when the form has a real size.
		/// </summary>
		int IWindowControlHost.Width
		{
			get
			{
				return 0;
			}
			set
			{
			}
		}
		int IWindowControlHost.Height
		{
			get
			{
				return 0;
			}
			set
			{
			}
		}
		IButtonControl IWindowControlHost.AcceptButton
		{
			get
			{
				return null;
			}
			set
			{
			}
		}
		IButtonControl IWindowControlHost.CancelButton
		{
			get
			{
				return null;
			}
			set
			{
			}
		}
		bool IWindowControlHost.ShowInTaskbar
		{
			get
			{
				return true;
			}
			set
			{
			}
		}
		/// <summary>
		/// These interface getters pass through the form's real values while their setters are
		/// ignored.
		/// </summary>
		AutoSizeMode IWindowControlHost.AutoSizeMode
		{
			get
			{
				return base.AutoSizeMode;
			}
			set
			{
			}
		}
		/// <summary>
		/// Always true; setting it is ignored.
		/// </summary>
		bool IWindowControlHost.TopMost
		{
			get
			{
				return true;
			}
			set
			{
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
			}
		}
		bool IWindowControlHost.Visible
		{
			get
			{
				return true;
			}
			set
			{
			}
		}
		bool IWindowControlHost.Enabled
		{
			get
			{
				return true;
			}
			set
			{
			}
		}
		void IWindowControlHost.Show()
		{
		}
		void IWindowControlHost.Hide()
		{
		}
		void IWindowControlHost.BringToFront()
		{
		}
		/// <summary>
		/// Handlers added here are dropped, so subscribers are never notified of closing.
		/// </summary>
		event EventHandler IWindowControlHost.Closed
		{
			add
			{
			}
			remove
			{
			}
		}
		System.Drawing.Icon IControlHost.Icon
		{
			get
			{
				return null;
			}
			set
			{
			}
		}
		void IControlHost.Activate()
		{
		}
		void IControlHost.Close()
		{
		}
	}
}
