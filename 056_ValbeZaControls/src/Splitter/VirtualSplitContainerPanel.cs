/*
 * Hosts a VirtualSplitContainer on a real control: painting is forwarded to the container's Paint,
 * and a child control removed from this control is cleared from whichever virtual panel held it.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace ValbeZa.Controls.Splitter
{
	public class VirtualSplitContainerPanel : Control
	{
		private VirtualSplitContainer splitContainer;
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public VirtualSplitContainer SplitContainer
		{
			get { return splitContainer; }
			set { splitContainer = value; }
		}

		/// <summary>
		/// Creates a new VirtualSplitContainerPanel instance.
		/// </summary>
		public VirtualSplitContainerPanel() : base()
		{
		}

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}

		public void SuspendLayout()
		{
		}
		public void ResumeLayout() { ResumeLayout(true); }
		public void ResumeLayout(bool performLayout)
		{
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
		}

		private void UpdateSplitContainer()
		{
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			if (Width==0 || Height==0)
				return;   // suppress exception
			// Without an assigned container this control paints nothing.
			if (splitContainer != null)
				splitContainer.Paint(e);
		}

		protected override void OnControlRemoved(ControlEventArgs e)
		{
			base.OnControlRemoved (e);
			if (
				e.Control!=null &&
				splitContainer!=null)
			{
				// Matches by reference against each panel's hosted object; setting Control to null
				// runs AttachControl(null) and Layout on the container.
				if (splitContainer.Panel1.Control==e.Control)
				{
					splitContainer.Panel1.Control=null;
				}
				else if (splitContainer.Panel2.Control==e.Control)
				{
					splitContainer.Panel2.Control=null;
				}
			}
		}
	}
}
