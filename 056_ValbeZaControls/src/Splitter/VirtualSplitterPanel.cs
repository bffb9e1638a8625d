/*
 * Describes one side of a VirtualSplitContainer without being a control: it keeps the hosted
 * object, minimum size, collapse flag, padding, background brush and the bounds that Layout
 * assigns. Setting Control, MinSize, IsCollapsed or Padding calls the owner's Layout, and Control
 * also hands the value to AttachControl. BackColor instead replaces the brush and invalidates the
 * parent control.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace ValbeZa.Controls.Splitter
{
	[TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
	public class VirtualSplitterPanel : IDisposable
	{
		/// <summary>
		/// Owner passed to the constructor; every layout-triggering setter dereferences it.
		/// </summary>
		private readonly VirtualSplitContainer splitContainer;
		[Browsable(false)]
		public VirtualSplitContainer SplitContainer
		{
			get { return splitContainer; }
		}
		private object control = null;
		public object Control
		{
			get { return control; }
			set
			{
				// A value that is not a Control is still stored, but AttachControl then receives
				// null and only unhooks the previous control.
				control = value;
				splitContainer.AttachControl(value as Control);
				splitContainer.Layout();
			}
		}
		private int minSize = 1;
		/// <summary>
		/// Gets or sets the minimum size.
		/// </summary>
		/// <value>The minimum size.</value>
		public int MinSize
		{
			get { return minSize; }
			set
			{
				// Layout runs again only when the value changes.
				if (minSize != value)
				{
					minSize = value;
					// we need maintian wished size
					// so it's necessary to update components size
					splitContainer.Layout();
				}
			}
		}

		private bool isCollapsed = false;
		/// <summary>
		/// Gets or sets a value indicating whether this instance is collapsed.
		/// </summary>
		/// <value>
		/// 	<c>true</c> if this instance is collapsed; otherwise, <c>false</c>.
		/// </value>
		public bool IsCollapsed
		{
			get { return isCollapsed; }
			set
			{
				// Unlike MinSize, every assignment lays out again, even with an unchanged value.
				isCollapsed = value;
				// Rite container layout
				// we need fix size of collapsed panel
				splitContainer.Layout();
			}
		}
		private Padding padding = new Padding(0);
		/// <summary>
		/// Gets or sets the padding.
		/// </summary>
		/// <value>The padding.</value>
		public Padding Padding
		{
			get { return padding; }
			set
			{
				padding = value;
				splitContainer.Layout();
			}
		}
		private SolidBrush bgBrush = new SolidBrush(SystemColors.Control);
		public Color BackColor
		{
			get
			{
				return bgBrush.Color;
			}
			set
			{
				// Color.FromArgb of the ARGB value drops any known-color name, so the getter
				// returns an unnamed color with the same components.
				bgBrush = new SolidBrush(Color.FromArgb(value.ToArgb()));
				// The parent is invalidated so it repaints with the new brush; without a parent
				// nothing is redrawn.
				if (splitContainer.ParentControl!=null)
				{
					splitContainer.ParentControl.Invalidate();
				}
			}
		}
		[Browsable(false)]
		public Brush BackgroundBrush
		{
			get { return bgBrush; }
		}

		private Rectangle bounds = Rectangle.Empty;
		public Rectangle Bounds
		{
			get { return bounds; }
			set
			{
				// Only stores the value; nothing is laid out or repainted, since Layout is what
				// assigns it.
				if (bounds!=value)
				{
					bounds=value;
				}
			}
		}
		[Browsable(false)]
		public int Width
		{
			get { return bounds.Width; }
		}
		[Browsable(false)]
		public int Height
		{
			get { return bounds.Height; }
		}

		public VirtualSplitterPanel(VirtualSplitContainer parentSplitContainer)
		{
			splitContainer = parentSplitContainer;
		}
		private void OnControlChanged(object sender, object e)
		{
		}
		/// <summary>
		/// Walks from the container's ParentControl up through every ancestor and, for each
		/// VirtualSplitContainerPanel whose container owns this panel as Panel1 or Panel2, clears
		/// IsCollapsed, which lays that container out again.
		/// </summary>
		internal void ExpandParents(bool collapse)
		{
			if (splitContainer.ParentControl != null)
			{
				Control c = splitContainer.ParentControl;
				// calculations for all control hierarchy
				while (c != null)
				{
					if (c is VirtualSplitContainerPanel)
					{
						VirtualSplitContainerPanel panel = (VirtualSplitContainerPanel)c;
						if (panel.SplitContainer.Panel1 == this)
						{
							panel.SplitContainer.Panel1.IsCollapsed = false;
						}
						else if (panel.SplitContainer.Panel2 == this)
						{
							panel.SplitContainer.Panel2.IsCollapsed = false;
						}
					}
					c = c.Parent;
				}
			}
		}
		private void UpdatePanel()
		{
		}

		public void ResetBackColor()
		{
			BackColor = SystemColors.Control;
		}
		internal void BeginResize()
		{
		}
		internal void EndResize()
		{
		}
		#region Public methods
		public bool RemoveControl(Control control)
		{
			// Every path returns true; an invisible control or a container without ParentControl
			// leaves the control in place, and a null control throws on the Visible check.
			if (!control.Visible || splitContainer.ParentControl==null)
				return true;
			if (control.Parent != null && control.Parent.Controls.Contains(control))
				control.Parent.Controls.Remove(control);
			return true;
		}
		#endregion
		public void Dispose()
		{
            
		}
		private void UpdateCollapsed(bool set)
		{
		}
	}
}
