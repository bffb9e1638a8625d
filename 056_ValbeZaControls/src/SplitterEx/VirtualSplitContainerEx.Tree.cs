using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ValbeZa.Controls.SplitterEx
{
	/// <summary>
	/// The splitter control's container tree: two slots (Panel1 left or top, Panel2 right or bottom), each a free
	/// panel, a panel hosting a control or a nested container; Horizontal lays the slots side by side.
	/// </summary>
	public sealed partial class VirtualSplitContainerEx : SplitterPanelEx
	{
		private const int SplitterThickness = 4;
		private Control _panel1;
		private Control _panel2;

		public VirtualSplitContainerEx(Orientation orientation, Control panel1, Control panel2, double splitterDistance = 0.5)
			: this()
		{
			Orientation = orientation;
			Panel1 = panel1;
			Panel2 = panel2;
			SplitterDistance = splitterDistance;
		}

		public Control Panel1
		{
			get { return _panel1; }
			set { _panel1 = SetSlot(_panel1, value); }
		}

		public Control Panel2
		{
			get { return _panel2; }
			set { _panel2 = SetSlot(_panel2, value); }
		}

		/// <summary>
		/// Where the splitter stands, as a fraction of the container's length along the split.
		/// </summary>
		public double SplitterDistance { get; set; }

		/// <summary>
		/// The panel listing this container when it is nested in a list of panels.
		/// </summary>
		public VirtualSplitterPanelEx ParentPanel { get; set; }

		/// <summary>
		/// The font the hosted controls had before the drop target underlined them.
		/// </summary>
		public Font OldPanelUnderlinedFont { get; set; }

		/// <summary>
		/// The slots of this container that host a control, first to last.
		/// </summary>
		public List<VirtualSplitterPanelEx> HostedPanels
		{
			get
			{
				return Slots.Where(s => !(s is VirtualSplitContainerEx) && s.Controls.Count > 0)
					.Select(s => new VirtualSplitterPanelEx { Control = s.Controls[0], Rectangle = s.Bounds, ParentContainerEx = this })
					.ToList();
			}
		}

		/// <summary>
		/// The deepest nesting among the panels listed here.
		/// </summary>
		public int MaxPanelDepth
		{
			get { return Panels.Select(p => p.SplitContainerEx != null ? p.SplitContainerEx.MaxPanelDepth : p.Depth).DefaultIfEmpty(0).Max(); }
		}

		private IEnumerable<Control> Slots
		{
			get { return new[] { Panel1, Panel2 }.Where(s => s != null); }
		}

		private IEnumerable<VirtualSplitContainerEx> ChildContainers
		{
			get { return Slots.OfType<VirtualSplitContainerEx>(); }
		}

		private Control SetSlot(Control old, Control value)
		{
			if (old != null && old != value && old.Parent == this)
				Controls.Remove(old);
			if (value != null && value.Parent != this)
				Controls.Add(value);
			return value;
		}

		/// <summary>
		/// The panel after the splitter in this container's list of panels.
		/// </summary>
		private int GetIndexOfPanel(SplitterElement splitterElement)
		{
			return _spliiterElements.IndexOf(splitterElement) + 1;
		}

		/// <summary>
		/// Lays the slots out at the splitter distance, a splitter's thickness apart, and the nested containers in
		/// turn.
		/// </summary>
		public void RecalculatePanelDistance()
		{
			var size = ClientSize;
			var length = Orientation == Orientation.Horizontal ? size.Width : size.Height;
			var distance = (int) (length * (SplitterDistance > 0 ? SplitterDistance : 0.5));
			var first = Panel2 == null ? length : Panel1 == null ? 0 : Math.Max(0, distance - SplitterThickness / 2);
			var second = first + (Panel1 == null ? 0 : SplitterThickness);

			if (Orientation == Orientation.Horizontal)
			{
				Panel1?.SetBounds(0, 0, first, size.Height);
				Panel2?.SetBounds(second, 0, Math.Max(0, size.Width - second), size.Height);
			}
			else
			{
				Panel1?.SetBounds(0, 0, size.Width, first);
				Panel2?.SetBounds(0, second, size.Width, Math.Max(0, size.Height - second));
			}

			foreach (var container in ChildContainers)
				container.RecalculatePanelDistance();
		}

		/// <summary>
		/// Adds the splitter between this container's two slots, in the root's coordinates, and those of the
		/// nested containers.
		/// </summary>
		public void GetAllSplitters(List<SplitterElement> splitters)
		{
			var offset = Point.Empty;
			for (Control c = this; c is VirtualSplitContainerEx && c.Parent is VirtualSplitContainerEx; c = c.Parent)
				offset.Offset(c.Left, c.Top);

			var first = Panel1 == null ? Rectangle.Empty : Panel1.Bounds;
			var rectangle = Orientation == Orientation.Horizontal
				? new Rectangle(offset.X + first.Right, offset.Y, SplitterThickness, ClientSize.Height)
				: new Rectangle(offset.X, offset.Y + first.Bottom, ClientSize.Width, SplitterThickness);
			splitters.Add(new SplitterElement { ParentContainer = this, SplitterRectangle = rectangle, SplitterDistance = SplitterDistance });

			foreach (var container in ChildContainers)
				container.GetAllSplitters(splitters);
		}

		/// <summary>
		/// The container whose slot is the control or hosts it; null when the tree doesn't hold it.
		/// </summary>
		public VirtualSplitContainerEx FindContainerByControl(Control control)
		{
			if (Slots.Any(s => s == control || (!(s is VirtualSplitContainerEx) && s.Controls.Contains(control))))
				return this;
			return ChildContainers.Select(c => c.FindContainerByControl(control)).FirstOrDefault(c => c != null);
		}

		/// <summary>
		/// The first container, this one first, with a slot that hosts nothing.
		/// </summary>
		public VirtualSplitContainerEx FindFreeSpace()
		{
			if (Slots.Any(s => !(s is VirtualSplitContainerEx) && s.Controls.Count == 0))
				return this;
			return ChildContainers.Select(c => c.FindFreeSpace()).FirstOrDefault(c => c != null);
		}

		/// <summary>
		/// A container of rows (split top to bottom) with free space, else any with free space, else this one.
		/// </summary>
		public VirtualSplitContainerEx FindFreeRow()
		{
			var rows = Orientation == Orientation.Vertical ? FindFreeSpace() : null;
			return rows ?? ChildContainers.Select(c => c.FindFreeRow()).FirstOrDefault(c => c != null && c != this && c.Orientation == Orientation.Vertical)
			       ?? FindFreeSpace() ?? this;
		}

		/// <summary>
		/// The deepest container split top to bottom; this one when there is none.
		/// </summary>
		public VirtualSplitContainerEx FindLowestVerticalContainer()
		{
			var lower = ChildContainers.Select(c => c.FindLowestVerticalContainer()).LastOrDefault(c => c.Orientation == Orientation.Vertical);
			return lower ?? this;
		}

		/// <summary>
		/// Takes the control out of the tree; a slot left hosting nothing is left null for
		/// RemoveNullSplitContainerAndPromotePanel.
		/// </summary>
		public bool RemoveHostedControl(Control control)
		{
			var container = FindContainerByControl(control);
			if (container == null)
				return false;

			var slot = container.Slots.First(s => s == control || s.Controls.Contains(control));
			slot.Controls.Remove(control);
			if (slot != control && slot.Controls.Count > 0)
				return true;
			if (slot == container.Panel1)
				container.Panel1 = null;
			else
				container.Panel2 = null;
			return true;
		}

		/// <summary>
		/// A nested container left with one slot gives way to that slot; one left with none goes.
		/// </summary>
		public void RemoveNullSplitContainerAndPromotePanel()
		{
			foreach (var container in ChildContainers.ToList())
			{
				container.RemoveNullSplitContainerAndPromotePanel();
				if (container.Panel1 != null && container.Panel2 != null)
					continue;

				var promoted = container.Panel1 ?? container.Panel2;
				container.Panel1 = null;
				container.Panel2 = null;
				if (Panel1 == container)
					Panel1 = promoted;
				else
					Panel2 = promoted;
			}
		}

		/// <summary>
		/// Takes the given container out of the tree, its neighbour taking its parent's place.
		/// </summary>
		public void RemoveSplitter(VirtualSplitContainerEx container)
		{
			if (Panel1 == container)
				Panel1 = null;
			else if (Panel2 == container)
				Panel2 = null;
			else
				foreach (var child in ChildContainers)
					child.RemoveSplitter(container);

			RemoveNullSplitContainerAndPromotePanel();
		}

		/// <summary>
		/// The hosted controls, left or top first.
		/// </summary>
		public IEnumerable<Control> GetAllControlsInSplitter()
		{
			return Slots.SelectMany(s => s is VirtualSplitContainerEx ? ((VirtualSplitContainerEx) s).GetAllControlsInSplitter() : s.Controls.Cast<Control>());
		}

		/// <summary>
		/// Takes every hosted control out of its slot, keeping the slots.
		/// </summary>
		public void ClearControls()
		{
			foreach (var slot in Slots.ToList())
			{
				if (slot is VirtualSplitContainerEx)
					((VirtualSplitContainerEx) slot).ClearControls();
				else
					slot.Controls.Clear();
			}
		}

		/// <summary>
		/// The columns of the narrowest row: side-by-side slots add up, rows take the fewest.
		/// </summary>
		public int GetMinimumColumnCount()
		{
			var counts = Slots.Select(s => s is VirtualSplitContainerEx ? ((VirtualSplitContainerEx) s).GetMinimumColumnCount() : 1).DefaultIfEmpty(0);
			return Orientation == Orientation.Horizontal ? counts.Sum() : counts.Min();
		}

		/// <summary>
		/// Nests the container matched by the predicate the given way and returns the root, this container.
		/// </summary>
		public VirtualSplitContainerEx SplitIncrementalBy(Func<VirtualSplitContainerEx, bool> predicate, Orientation orientation)
		{
			if (predicate(this))
				Orientation = orientation;
			foreach (var container in ChildContainers)
				container.SplitIncrementalBy(predicate, orientation);
			return this;
		}

		/// <summary>
		/// Keeps the left or top slot and the first slot of the container in the other, dropping the rest.
		/// </summary>
		public void JoinAllButLeftorTopChild()
		{
			var second = Panel2 as VirtualSplitContainerEx;
			if (second != null)
				Panel2 = second.Panel1;
		}

		/// <summary>
		/// The container's part of the saved layout: its orientation and, slot by slot, the nested container's
		/// state or the hosted control's id (controls given a negative id are left out).
		/// </summary>
		public VirtualSplitterContainerState SaveSplitContainerState(Func<Control, int> control2ID, int splitterId)
		{
			var state = new VirtualSplitterContainerState { Orientation = Orientation };
			foreach (var slot in Slots)
			{
				var container = slot as VirtualSplitContainerEx;
				if (container != null)
					state.PanelStates.Add(new VirtualSplitterPanelState { ContainerState = container.SaveSplitContainerState(control2ID, splitterId) });
				else
					state.PanelStates.AddRange(slot.Controls.Cast<Control>().Select(control2ID).Where(id => id >= 0)
						.Select(id => new VirtualSplitterPanelState { ControlId = id }));
			}
			return state;
		}

		public void ShowVirtualPanel()
		{
			Visible = true;
		}

		public void HideVirtualPanel()
		{
			Visible = false;
		}
	}
}
