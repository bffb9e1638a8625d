using System.Drawing;
using System.Windows.Forms;

namespace ValbeZa.Controls.SplitterEx
{
	/// <summary>
	/// A panel of a container: the control it hosts or the container nested in it, its length along the split
	/// and its minimum.
	/// </summary>
	public class VirtualSplitterPanelEx : SplitterPanelEx
	{
		/// <summary>
		/// The hosted control; null when the panel holds a container.
		/// </summary>
		public Control Control { get; set; }

		public VirtualSplitContainerEx SplitContainerEx { get; set; }

		/// <summary>
		/// The container that lists this panel.
		/// </summary>
		public VirtualSplitContainerEx ParentContainerEx { get; set; }

		/// <summary>
		/// The tree's panel this one stands for (the splitter control's GetPanel).
		/// </summary>
		public VirtualSplitterPanelEx PanelItem { get; set; }

		/// <summary>
		/// Where the panel's slot lies in its container.
		/// </summary>
		public Rectangle Rectangle { get; set; }

		/// <summary>
		/// The panel's length along its container's split; 0 until the layout works it out.
		/// </summary>
		public new int Size { get; set; }

		/// <summary>
		/// The fixed minimum; an empty size leaves it to the layout (auto).
		/// </summary>
		public System.Drawing.Size MinSize { get; set; }

		public bool IsMinSizeAuto
		{
			get { return MinSize.IsEmpty; }
		}

		/// <summary>
		/// The minimum along the split: the set one of its width and height.
		/// </summary>
		public int MinSizeValue
		{
			get { return System.Math.Max(MinSize.Width, MinSize.Height); }
		}

		/// <summary>
		/// How many containers this panel's container is nested in.
		/// </summary>
		public int Depth
		{
			get { return ParentContainerEx == null || ParentContainerEx.ParentPanel == null ? 0 : ParentContainerEx.ParentPanel.Depth + 1; }
		}

		public VirtualSplitterPanelState SaveState(int controlId)
		{
			return new VirtualSplitterPanelState { ControlId = controlId };
		}

		public VirtualSplitterPanelState SaveState(VirtualSplitterContainerState containerState)
		{
			return new VirtualSplitterPanelState { ContainerState = containerState };
		}

		/// <summary>
		/// A saved control panel takes the control found for its id; a nested container takes the saved
		/// orientation.
		/// </summary>
		public void RestoreState(VirtualSplitterPanelState state, Control control)
		{
			if (control != null)
				Control = control;
			if (SplitContainerEx != null && state.ContainerState != null)
				SplitContainerEx.Orientation = state.ContainerState.Orientation;
		}
	}
}
