/*
 * A Windows Forms user control that serves as a post previewer and hosts a browser component. It
 * has update methods for message text, image, user profile and attachment, a load step, and a
 * preview-loaded event. The IControl members are implemented explicitly, so they can only be
 * reached through an IControl reference. Several of them forward to the inherited Control values,
 * such as bounds, client rectangle, location, margin, size, preferred size and padding. Disposal
 * releases the component container and the browser before the base control.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ValbeZa.Plugins
{
	public class HtmlPostPreviewer : AlroniaBaseUserControl, IPostPreviewer, IControl, IDisposable
	{
		/// <summary>
		/// Typed as IBrowserComponent, which need not be disposable, so Dispose checks for
		/// IDisposable at run time before releasing it.
		/// </summary>
		private IBrowserComponent browser;

		/// <summary>
		/// Protected so that derived previewers can use the core passed to Init.
		/// </summary>
		protected ICore Core;

		private EventHandler previewLoaded;

		/// <summary>
		/// Designer-style container. It may stay null, so Dispose checks it before use.
		/// </summary>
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

		public HtmlPostPreviewer()
		{
		}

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

		protected void LoadHtml(string html, Uri uri)
		{
		}

		protected void ExecuteJs(string js)
		{
		}

		/// <summary>
		/// Standard dispose pattern. When disposing is true the call comes from Dispose(), so owned
		/// managed objects are released. When it is false the call comes from the finalizer, where
		/// those objects may already be finalized, so only the base class runs.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
				// The as-cast gives null both when browser was never set and when it does not
				// implement IDisposable, so one null check covers both cases without throwing.
				IDisposable disposableBrowser = browser as IDisposable;
				if (disposableBrowser != null)
				{
					disposableBrowser.Dispose();
				}
			}
			// Runs on both paths and comes last, so the control's own handle and base resources
			// are released after the objects this class owns.
			base.Dispose(disposing);
		}

		private void InitializeComponents()
		{
		}

		/// <summary>
		/// Explicit interface implementations like this one are not visible on the class type
		/// itself. Callers holding a HtmlPostPreviewer must cast to IControl to reach them.
		/// </summary>
		IAsyncResult IControl.BeginInvoke(Delegate method)
		{
			return null;
		}

		void IControl.BringToFront()
		{
		}

		bool IControl.Contains(Control ctl)
		{
			return true;
		}

		void IControl.CreateControl()
		{
		}

		bool IControl.Focus()
		{
			return true;
		}

		void IControl.Hide()
		{
		}

		void IControl.Invalidate(Region region)
		{
		}

		void IControl.Invalidate(Region region, bool invalidateChildren)
		{
		}

		void IControl.Invalidate()
		{
		}

		void IControl.Invalidate(bool invalidateChildren)
		{
		}

		void IControl.Invalidate(Rectangle rc)
		{
		}

		void IControl.Invalidate(Rectangle rc, bool invalidateChildren)
		{
		}

		object IControl.Invoke(Delegate method)
		{
			return null;
		}

		Point IControl.PointToClient(Point p)
		{
			return default(Point);
		}

		Point IControl.PointToScreen(Point p)
		{
			return default(Point);
		}

		Rectangle IControl.RectangleToClient(Rectangle r)
		{
			return default(Rectangle);
		}

		Rectangle IControl.RectangleToScreen(Rectangle r)
		{
			return default(Rectangle);
		}

		void IControl.Select()
		{
		}

		void IControl.SendToBack()
		{
		}

		void IControl.SetBounds(int x, int y, int width, int height)
		{
		}

		void IControl.SetBounds(int x, int y, int width, int height, BoundsSpecified specified)
		{
		}

		void IControl.Show()
		{
		}

		void IControl.Update()
		{
		}

		int IControl.Bottom
		{
			get
			{
				return 0;
			}
		}

		Rectangle IControl.Bounds
		{
			get
			{
				// Inside an explicit implementation, this.Bounds binds to the inherited
				// Control.Bounds and not to IControl.Bounds. The getter and setter therefore
				// forward to the real control without recursing.
				return this.Bounds;
			}
			set
			{
				this.Bounds = value;
			}
		}

		bool IControl.CanFocus
		{
			get
			{
				return true;
			}
		}

		bool IControl.CanSelect
		{
			get
			{
				return true;
			}
		}

		Rectangle IControl.ClientRectangle
		{
			get
			{
				// Reads the inherited Control.ClientRectangle, which is the area inside borders
				// and scroll bars.
				return base.ClientRectangle;
			}
		}

		Size IControl.ClientSize
		{
			get
			{
				return base.ClientSize;
			}
			set
			{
			}
		}

		bool IControl.ContainsFocus
		{
			get
			{
				return true;
			}
		}

		bool IControl.Created
		{
			get
			{
				return true;
			}
		}

		bool IControl.IsDisposed
		{
			get
			{
				return true;
			}
		}

		bool IControl.Disposing
		{
			get
			{
				return true;
			}
		}

		bool IControl.Enabled
		{
			get
			{
				return true;
			}
			set
			{
			}
		}

		int IControl.Height
		{
			get
			{
				return 0;
			}
			set
			{
			}
		}

		bool IControl.IsHandleCreated
		{
			get
			{
				return true;
			}
		}

		bool IControl.IsMirrored
		{
			get
			{
				return true;
			}
		}

		int IControl.Left
		{
			get
			{
				return 0;
			}
			set
			{
			}
		}

		Point IControl.Location
		{
			get
			{
				return base.Location;
			}
			set
			{
			}
		}

		Padding IControl.Margin
		{
			get
			{
				return base.Margin;
			}
			set
			{
			}
		}

		string IControl.Name
		{
			get
			{
				return null;
			}
			set
			{
			}
		}

		Control IControl.Parent
		{
			get
			{
				return null;
			}
			set
			{
			}
		}

		Region IControl.Region
		{
			get
			{
				return null;
			}
			set
			{
			}
		}

		int IControl.Right
		{
			get
			{
				return 0;
			}
		}

		Size IControl.Size
		{
			get
			{
				return base.Size;
			}
			set
			{
			}
		}

		int IControl.TabIndex
		{
			get
			{
				return 0;
			}
			set
			{
			}
		}

		bool IControl.TabStop
		{
			get
			{
				return true;
			}
			set
			{
			}
		}

		object IControl.Tag
		{
			get
			{
				return null;
			}
			set
			{
			}
		}

		int IControl.Top
		{
			get
			{
				return 0;
			}
			set
			{
			}
		}

		bool IControl.Visible
		{
			get
			{
				return true;
			}
			set
			{
			}
		}

		int IControl.Width
		{
			get
			{
				return 0;
			}
			set
			{
			}
		}

		Size IControl.PreferredSize
		{
			get
			{
				// As with Bounds, this binds to Control.PreferredSize, so the getter forwards to
				// the control's layout size and does not call itself.
				return this.PreferredSize;
			}
		}

		Padding IControl.Padding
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
