using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace ValbeZa.Controls.SplitterEx
{
	/// <summary>
	/// A slot of the splitter's container tree: it hosts a control, or stays empty as free space.
	/// </summary>
	public class SplitterPanelEx : Panel
	{
		/// <summary>
		/// A new panel of the given type, set up by the action before it is returned.
		/// </summary>
		public static T With<T>(Action<T> setUp) where T : SplitterPanelEx, new()
		{
			var panel = new T();
			setUp(panel);
			return panel;
		}

		/// <summary>
		/// Takes the container's first empty slot; a container without one keeps its first slot and nests its second
		/// with this panel in a container of its orientation.
		/// </summary>
		public void AddToParent(VirtualSplitContainerEx container)
		{
			if (container.Panel1 == null || IsEmptySlot(container.Panel1))
				container.Panel1 = this;
			else if (container.Panel2 == null || IsEmptySlot(container.Panel2))
				container.Panel2 = this;
			else
				container.Panel2 = new VirtualSplitContainerEx(container.Orientation, container.Panel2, this);
		}

		/// <summary>
		/// Leaves the slot of the container holding this panel empty (null) and returns the panel.
		/// </summary>
		public Control RemoveFromParent()
		{
			var parent = Parent as VirtualSplitContainerEx;
			if (parent != null && parent.Panel1 == this)
				parent.Panel1 = null;
			else if (parent != null && parent.Panel2 == this)
				parent.Panel2 = null;
			return this;
		}

		private static bool IsEmptySlot(Control slot)
		{
			return slot is SplitterPanelEx && !(slot is VirtualSplitContainerEx) && slot.Controls.Count == 0;
		}
	}

	/// <summary>
	/// What a container is doing with the mouse: nothing, moving a splitter or sizing from an edge.
	/// </summary>
	internal enum _SizingTask_
	{
		None,
		Splitter_Mooving,
		Left_Panel_Sizeing,
		Right_Panel_Sizeing,
		Top_Panel_Sizeing,
		Bottom_Panel_Sizeing
	}

	/// <summary>
	/// The drag state the splitter control keeps; nothing reads or sets it.
	/// </summary>
	internal enum DragState
	{
	}

	/// <summary>
	/// Sends a container's panels back to no size, so its next layout shares the length out anew.
	/// </summary>
	internal static class DistancesReseter
	{
		public static void Reset(VirtualSplitContainerEx container)
		{
			container.Panels.ForEach(p => p.Size = 0);
		}
	}

	internal static class SplitterControlsExtensions
	{
		/// <summary>
		/// The controls side by side across the given orientation: a container split the other way adds its slots'
		/// counts, one split this way takes the larger; a hosted control or empty slot counts one.
		/// </summary>
		public static int GetControlsByOrientation(this Control control, Orientation orientation, bool recursive)
		{
			var container = control as VirtualSplitContainerEx;
			if (container == null)
				return 1;

			var counts = new[] { container.Panel1, container.Panel2 }.Where(p => p != null)
				.Select(p => recursive ? p.GetControlsByOrientation(orientation, true) : 1).DefaultIfEmpty(0);
			return container.Orientation == orientation ? counts.Max() : counts.Sum();
		}

		/// <summary>
		/// Lays the saved layout out again: the control is reset and takes the saved controls in their order, in as
		/// many columns as the saved root container has panels.
		/// </summary>
		public static void ApplyTo(this SplitterParamsEx splitterParams, SplitterControlEx splitter, Func<int, Control> id2Control)
		{
			var controls = splitterParams.GetControls().Select(id2Control).ToList();
			splitter.Reset();
			splitter.AddControls(Math.Max(1, splitterParams.RootContainerState.PanelStates.Count), controls);
		}
	}
}
