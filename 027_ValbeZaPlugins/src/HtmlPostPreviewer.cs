using ValbeZa.API;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ValbeZa.Plugins
{
	/// <summary>
	/// Preview control exposed to the host both as a WinForms user control and through
	/// IPostPreviewer and IControl; the IControl members are implemented explicitly, so they are
	/// reached only through an IControl reference.
	/// </summary>
	public class HtmlPostPreviewer : AlroniaBaseUserControl, IPostPreviewer, IControl, IDisposable
	{
		/// <summary>
		/// Browser component that renders the preview page.
		/// </summary>
		private IBrowserComponent browser;

		/// <summary>
		/// Core passed in through Init.
		/// </summary>
		protected ICore Core;

		private EventHandler previewLoaded;

		private IContainer components;

		public event EventHandler PreviewLoaded
		{
			add
			{
			}
			remove
			{
			}
		}

		/// <summary>
		/// Public parameterless constructor.
		/// </summary>
		public HtmlPostPreviewer()
		{
		}

		/// <summary>
		/// Receives the core the previewer works with.
		/// </summary>
		public void Init(ICore core)
		{
		}

		public virtual void UpdateMessage(string message)
		{
		}

		public virtual void UpdateImage(Image image)
		{
		}

		public virtual void UpdateUserProfile()
		{
		}

		public virtual void UpdateAttachment(string documentName, long size)
		{
		}

		/// <summary>
		/// Public entry point for loading the preview; LoadPreviewCore is the overridable step.
		/// </summary>
		public void LoadPreview()
		{
		}

		private void OnBrowserLinkClicked(object sender, LinkClickedCancelEventArgs e)
		{
		}

		protected virtual void OnBrowserDocumentCompleted(object sender, Uri e)
		{
		}

		protected virtual void LoadPreviewCore()
		{
		}

		protected void OnPreviewLoaded()
		{
		}

		/// <summary>
		/// Loads an HTML string into the browser together with a Uri.
		/// </summary>
		protected void LoadHtml(string html, Uri uri)
		{
		}

		/// <summary>
		/// Runs a JavaScript string in the loaded page.
		/// </summary>
		protected void ExecuteJs(string js)
		{
		}

		protected override void Dispose(bool disposing)
		{
		}

		private void InitializeComponents()
		{
		}

		/// <summary>
		/// The IControl members below are explicit implementations, so they do not hide or replace
		/// the Control members of the same name.
		/// </summary>
		IAsyncResult ValbeZa.API.IControl.BeginInvoke(Delegate method)
		{
			return null;
		}

		void ValbeZa.API.IControl.BringToFront()
		{
		}

		bool ValbeZa.API.IControl.Contains(Control ctl)
		{
			return true;
		}

		void ValbeZa.API.IControl.CreateControl()
		{
		}

		bool ValbeZa.API.IControl.Focus()
		{
			return true;
		}

		void ValbeZa.API.IControl.Hide()
		{
		}

		void ValbeZa.API.IControl.Invalidate(Region region)
		{
		}

		void ValbeZa.API.IControl.Invalidate(Region region, bool invalidateChildren)
		{
		}

		void ValbeZa.API.IControl.Invalidate()
		{
		}

		void ValbeZa.API.IControl.Invalidate(bool invalidateChildren)
		{
		}

		void ValbeZa.API.IControl.Invalidate(Rectangle rc)
		{
		}

		void ValbeZa.API.IControl.Invalidate(Rectangle rc, bool invalidateChildren)
		{
		}

		object ValbeZa.API.IControl.Invoke(Delegate method)
		{
			return null;
		}

		Point ValbeZa.API.IControl.PointToClient(Point p)
		{
			return default(Point);
		}

		Point ValbeZa.API.IControl.PointToScreen(Point p)
		{
			return default(Point);
		}

		Rectangle ValbeZa.API.IControl.RectangleToClient(Rectangle r)
		{
			return default(Rectangle);
		}

		Rectangle ValbeZa.API.IControl.RectangleToScreen(Rectangle r)
		{
			return default(Rectangle);
		}

		void ValbeZa.API.IControl.Select()
		{
		}

		void ValbeZa.API.IControl.SendToBack()
		{
		}

		void ValbeZa.API.IControl.SetBounds(int x, int y, int width, int height)
		{
		}

		void ValbeZa.API.IControl.SetBounds(int x, int y, int width, int height, BoundsSpecified specified)
		{
		}

		void ValbeZa.API.IControl.Show()
		{
		}

		void ValbeZa.API.IControl.Update()
		{
		}

		int ValbeZa.API.IControl.Bottom
		{
			get
			{
				return 0;
			}
		}

		/// <summary>
		/// Inside an explicit implementation, this.Bounds binds to the inherited Control.Bounds,
		/// not to this property, so there is no recursion.
		/// </summary>
		Rectangle ValbeZa.API.IControl.Bounds
		{
			get
			{
				// Returns the control's real bounds.
				return this.Bounds;
			}
			set
			{
				// Setting through IControl moves and resizes the actual control.
				this.Bounds = value;
			}
		}

		bool ValbeZa.API.IControl.CanFocus
		{
			get
			{
				return true;
			}
		}

		bool ValbeZa.API.IControl.CanSelect
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Reads the client area of the underlying control.
		/// </summary>
		Rectangle ValbeZa.API.IControl.ClientRectangle
		{
			get
			{
				return base.ClientRectangle;
			}
		}

		Size ValbeZa.API.IControl.ClientSize
		{
			get
			{
				return base.ClientSize;
			}
			set
			{
			}
		}

		bool ValbeZa.API.IControl.ContainsFocus
		{
			get
			{
				return true;
			}
		}

		bool ValbeZa.API.IControl.Created
		{
			get
			{
				return true;
			}
		}

		bool ValbeZa.API.IControl.IsDisposed
		{
			get
			{
				return true;
			}
		}

		bool ValbeZa.API.IControl.Disposing
		{
			get
			{
				return true;
			}
		}

		bool ValbeZa.API.IControl.Enabled
		{
			get
			{
				return true;
			}
			set
			{
			}
		}

		int ValbeZa.API.IControl.Height
		{
			get
			{
				return 0;
			}
			set
			{
			}
		}

		bool ValbeZa.API.IControl.IsHandleCreated
		{
			get
			{
				return true;
			}
		}

		bool ValbeZa.API.IControl.IsMirrored
		{
			get
			{
				return true;
			}
		}

		int ValbeZa.API.IControl.Left
		{
			get
			{
				return 0;
			}
			set
			{
			}
		}

		Point ValbeZa.API.IControl.Location
		{
			get
			{
				return base.Location;
			}
			set
			{
			}
		}

		Padding ValbeZa.API.IControl.Margin
		{
			get
			{
				return base.Margin;
			}
			set
			{
			}
		}

		string ValbeZa.API.IControl.Name
		{
			get
			{
				return null;
			}
			set
			{
			}
		}

		Control ValbeZa.API.IControl.Parent
		{
			get
			{
				return null;
			}
			set
			{
			}
		}

		Region ValbeZa.API.IControl.Region
		{
			get
			{
				return null;
			}
			set
			{
			}
		}

		int ValbeZa.API.IControl.Right
		{
			get
			{
				return 0;
			}
		}

		Size ValbeZa.API.IControl.Size
		{
			get
			{
				return base.Size;
			}
			set
			{
			}
		}

		int ValbeZa.API.IControl.TabIndex
		{
			get
			{
				return 0;
			}
			set
			{
			}
		}

		bool ValbeZa.API.IControl.TabStop
		{
			get
			{
				return true;
			}
			set
			{
			}
		}

		object ValbeZa.API.IControl.Tag
		{
			get
			{
				return null;
			}
			set
			{
			}
		}

		int ValbeZa.API.IControl.Top
		{
			get
			{
				return 0;
			}
			set
			{
			}
		}

		bool ValbeZa.API.IControl.Visible
		{
			get
			{
				return true;
			}
			set
			{
			}
		}

		int ValbeZa.API.IControl.Width
		{
			get
			{
				return 0;
			}
			set
			{
			}
		}

		/// <summary>
		/// this.PreferredSize resolves to Control.PreferredSize for the same reason as Bounds, so
		/// this getter does not call itself.
		/// </summary>
		Size ValbeZa.API.IControl.PreferredSize
		{
			get
			{
				return this.PreferredSize;
			}
		}

		Padding ValbeZa.API.IControl.Padding
		{
			get
			{
				return base.Padding;
			}
			set
			{
			}
		}
	}
}
