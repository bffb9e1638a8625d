/*
 * Lays out an ordered list of panels inside a SplitterControlEx, either side by side (Vertical) or
 * stacked (Horizontal), with a 4-pixel splitter strip between neighbours, and nests further
 * containers for mixed orientations. ResetContainer recomputes every panel's size and bounds,
 * recursing into nested containers, and rebuilds the splitter strips. A splitter drag runs
 * StartMove, then MoveSplitter for each mouse move, then EndMove: a light-blue tracking Panel is
 * added to the parent, moved with the mouse and removed at the end, and the size change is applied
 * to the two neighbouring panels. Layouts are saved to and restored from
 * VirtualSplitterContainerState through caller-supplied control/ID mappings.
 */
using ValbeZa.Helper;
using ValbeZa.Plugins;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace ValbeZa.Controls.SplitterEx
{
	[TypeConverter(typeof (ExpandableObjectConverter))]
	public sealed partial class VirtualSplitContainerEx : IDisposable
	{
		/// <summary>
		/// Panel order is layout order: left to right when Vertical, top to bottom when Horizontal.
		/// </summary>
		private readonly List<VirtualSplitterPanelEx> _panels;
		/// <summary>
		/// One element per gap between neighbouring panels (Panels.Count - 1 after ResetContainer),
		/// each holding the 4-pixel hit and paint rectangle.
		/// </summary>
		private readonly List<SplitterElement> _spliiterElements;
		private Orientation _orientation;
		private SplitterControlEx _parentControl;
		private bool _isSizable;
		private ResizeTracker _resizeTracker;
		/// <summary>
		/// Chosen by BeginResize from the cursor and the dragged bounds; EndMove sets it back to
		/// None.
		/// </summary>
		private _SizingTask_ _sizingTask;
		private Rectangle _bounds;
		private SplitterEventHandler _splitterMoved;
		/// <summary>
		/// When true, Dispose leaves the panels' controls in the parent instead of removing and
		/// disposing them.
		/// </summary>
		private bool _disposeWithKeepingPanels;
		/// <summary>
		/// Set by StartMove and cleared by EndMove; MoveSplitter and UpdateResizePanel do nothing
		/// while it is false.
		/// </summary>
		private bool _isMoving;

		public event SplitterEventHandler SplitterMoved
		{
			add { _splitterMoved += value; }
			remove { _splitterMoved -= value; }
		}

		public SplitterControlEx ParentControl
		{
			get { return _parentControl; }
			set { _parentControl = value; }
		}

		public Rectangle Bounds
		{
			get { return _bounds; }
			set { _bounds = value; }
		}

		public int Width { get { return Size.Width; } }

		public int Height { get { return Size.Height; } }

		/// <summary>
		/// Only readable through Width and Height; ResetContainer sets it from
		/// ParentControl.ClientSize.
		/// </summary>
		public Size Size { private get; set; }

		public Orientation Orientation
		{
			get
			{
				return _orientation;
			}
			set
			{
				// Setting the current value again is a no-op; a real change recalculates distances
				// at once.
				if (value != _orientation)
				{
					_orientation = value;
					ResetDistances();
				}
			}
		}

		public List<VirtualSplitterPanelEx> Panels { get { return _panels; } }

		public bool IsSizable
		{
			get
			{
				return _isSizable;
			}
		}

		public bool DisposeWithKeepingPanels
		{
			get
			{
				return _disposeWithKeepingPanels;
			}
			set
			{
				_disposeWithKeepingPanels = value;

				// Pushes the flag to every nested container, whose own setter pushes it further
				// down, so the whole subtree shares one value.
				foreach (var virtualSplitterPanel in _panels.Where(p => p.SplitContainerEx != null).Select(p => p.SplitContainerEx))
					virtualSplitterPanel.DisposeWithKeepingPanels = _disposeWithKeepingPanels;
			}
		}

		public VirtualSplitContainerEx()
		{
			_panels = new List<VirtualSplitterPanelEx>();
			_spliiterElements = new List<SplitterElement>();
		}

		public VirtualSplitContainerEx(SplitterControlEx parentControl)
			: this()
		{
			ParentControl = parentControl;
		}

		/// <summary>
		/// Fixed minimums are summed along the layout axis and the largest is taken across it;
		/// auto-sized panels count as 0. Example, Vertical, minimums 100, auto and 50 with two
		/// splitter elements: width 150 + 2*3 = 156, height 100. With no panels Enumerable.Max
		/// throws InvalidOperationException.
		/// </summary>
		public Size GetMinSize()
		{
			var minSize = new Size();

			if (Orientation == Orientation.Vertical)
			{
				minSize.Width = Panels.Sum(p => p.IsMinSizeAuto ? 0 : p.MinSizeValue);
				minSize.Height = Panels.Max(p => p.IsMinSizeAuto ? 0 : p.MinSizeValue);

				if (Panels.Count > 1)
					minSize.Width += _spliiterElements.Sum(p => 3);
			}
			else
			{
				minSize.Height = Panels.Sum(p => p.IsMinSizeAuto ? 0 : p.MinSizeValue);
				minSize.Width = Panels.Max(p => p.IsMinSizeAuto ? 0 : p.MinSizeValue);

				if (Panels.Count > 1)
					minSize.Height += _spliiterElements.Sum(p => 3);
			}

			return minSize;
		}

		/// <summary>
		/// Position is 1-based and null appends: with two panels, null becomes 3 and the panel goes
		/// to index 2. The layout is reset before the panel's control joins ParentControl.Controls,
		/// so ParentControl must be set.
		/// </summary>
		public void AddPanelWithControl(VirtualSplitterPanelEx panel, int? position = null)
		{
			if (position == null) position = Panels.Count + 1;
			Panels.Insert(position.Value - 1, panel);
			ResetContainer();
			ParentControl.Controls.Add(panel.Control);
		}

		/// <summary>
		/// Same 1-based insert as AddPanelWithControl, but the panel's control is not added to the
		/// parent.
		/// </summary>
		public void InsertPanelToPosition(VirtualSplitterPanelEx panel, int position)
		{
			Panels.Insert(position - 1, panel);
			ResetContainer();
		}

		/// <summary>
		/// Removing the last remaining panel first switches to keep-panels mode, so disposal
		/// further down leaves controls alone. A nested SplitterControlEx has its root container
		/// disposed while keeping its panels; withControl also removes and disposes the control.
		/// Once the list is empty the parent control itself is disposed, otherwise the layout is
		/// recomputed; the result is true in every case.
		/// </summary>
		public bool RemovePanel(VirtualSplitterPanelEx panel, bool withControl)
		{
			if (Panels.Count == 1)
				DisposeWithKeepingPanels = true;

			Panels.Remove(panel);

			if (panel.Control is SplitterControlEx)
			{
				((SplitterControlEx) panel.Control).RootSplitContainer.DisposeWithKeepingPanels = true;
				((SplitterControlEx) panel.Control).RootSplitContainer.Dispose();
			}


			if (withControl)
			{
				if (panel.Control != null)
				{
					ParentControl.Controls.Remove(panel.Control);
					panel.Control.Dispose();
				}
			}

			if (Panels.Count == 0)
				ParentControl.Dispose();
			else
				ResetContainer();

			return true;
		}

		public void ResetDistances()
		{
			DistancesReseter.Reset(this);
		}

		/// <summary>
		/// Returns true for any panel, including null.
		/// </summary>
		public bool CanAddPanel(VirtualSplitterPanelEx panel = null)
		{
			return true;
		}

		/// <summary>
		/// Does nothing unless IsSizable is true. Each panel's size along the axis is the container
		/// length minus the other panels' fixed minimums, minus 4 * (Panels.Count - 1) for any
		/// panel but the last. Example, Width 500 with three panels of minimum 100: the first two
		/// get 500 - 200 - 8 = 292, the last 300. splitPoint then advances to the far edge of each
		/// placed control.
		/// </summary>
		public void ResetContainer()
		{
			if (!IsSizable) return;

			ResetPanelsBackColor();
			ResetDistances();
			Bounds = ParentControl.Bounds;
			Size = ParentControl.ClientSize;
			_spliiterElements.Clear();

			// Sizes are zeroed so the loop below starts from scratch rather than from earlier drag
			// results.
			if (Panels.Any(panel => panel.Size > 0))
			{
				_spliiterElements.Clear();
				Panels.ForEach(p => p.Size = 0);
			}

			// Splitter elements are created fresh: one fewer than the number of panels.
			for (var i = 1; i < Panels.Count; i++)
				_spliiterElements.Add(new SplitterElement());

			var splitPoint = 0;
			for (var i = 0; i < Panels.Count; i++)
			{
				var panel = Panels[i];

				// A nested container takes this container's orientation and is reset both before
				// and after its bounds are assigned, so its inner layout follows the new bounds.
				if (panel.SplitContainerEx != null)
				{
					panel.SplitContainerEx.Orientation = Orientation;
					panel.SplitContainerEx.ResetContainer();

					if (Orientation == Orientation.Vertical)
					{
						panel.Size = (Width - Panels.Sum(p => (p.IsMinSizeAuto || p == panel ? 0 : p.MinSizeValue))) -
						                (panel != Panels.Last() ? _spliiterElements.Take(Panels.Count - 1).Sum(p => 4) : 0);

						// An empty nested container takes the full computed size and moves
						// splitPoint; a non-empty one gets only its minimum length, and splitPoint
						// stays where it was.
						if (panel.SplitContainerEx.Panels.Count == 0)
						{
							
							panel.SplitContainerEx.Bounds = new Rectangle(splitPoint, 0,
								panel.Size, Height);

							splitPoint = panel.SplitContainerEx.Bounds.X + panel.SplitContainerEx.Bounds.Width;
						}
						else
						{
							panel.SplitContainerEx.Bounds = new Rectangle(splitPoint,
								0, panel.SplitContainerEx.GetMinSize().Width, Height);
						}

					}
					else
					{
						panel.Size = (Height - Panels.Sum(p => (p.IsMinSizeAuto || p == panel ? 0 : p.MinSizeValue))) -
						                (panel != Panels.Last()
							                ? _spliiterElements.Take(Panels.Count - 1).Sum(p => 4)
							                : 0);

						if (panel.SplitContainerEx.Panels.Count == 0)
						{
							panel.SplitContainerEx.Bounds = new Rectangle(0, splitPoint,
								Width, panel.Size);

							splitPoint = panel.SplitContainerEx.Bounds.Y + panel.SplitContainerEx.Bounds.Height;
						}
						else
						{
							panel.SplitContainerEx.Bounds = new Rectangle(0, splitPoint,
								Width, panel.SplitContainerEx.GetMinSize().Height);
						}
					}

					panel.SplitContainerEx.ResetContainer();
				}
				else
				{
					if (Orientation == Orientation.Vertical)
					{
						panel.Size = (Width - Panels.Sum(p => (p.IsMinSizeAuto || p == panel ? 0 : p.MinSizeValue))) -
						             (panel != Panels.Last() ? _spliiterElements.Take(Panels.Count - 1).Sum(p => 4) : 0);

						if (panel.Control != null)
						{
							panel.Control.Bounds = new Rectangle(splitPoint, 0, panel.Size, Height);
							splitPoint = panel.Control.Bounds.X + panel.Control.Bounds.Width;
						}
					}
					else
					{
						panel.Size = (Height - Panels.Sum(p => (p.IsMinSizeAuto || p == panel ? 0 : p.MinSizeValue))) -
						             (panel != Panels.Last()
							             ? _spliiterElements.Take(Panels.Count - 1).Sum(p => 4)
							             : 0);

						if (panel.Control != null)
						{
							panel.Control.Bounds = new Rectangle(0, splitPoint, Width, panel.Size);
							splitPoint = panel.Control.Bounds.Y + panel.Control.Bounds.Height;
						}
					}

					// Repaints the control at its new bounds.
					if (panel.Control != null)
						panel.Control.Invalidate();
				}
			}

			// Splitter strips start at the far edge of the first panel's control and are laid end
			// to end, 4 pixels each, so the first panel must have a Control here.
			if (Orientation == Orientation.Vertical)
			{
				var x = Panels[0].Control.Bounds.X + Panels[0].Control.Bounds.Width;
				foreach (var splitterElement in _spliiterElements)
				{
					splitterElement.SplitterRectangle = new Rectangle(x, 0, 4, Height);
					x = splitterElement.SplitterRectangle.X + 4;
				}
			}
			else
			{
				var y = Panels[0].Control.Bounds.Y + Panels[0].Control.Bounds.Height;
				foreach (var splitterElement in _spliiterElements)
				{
					splitterElement.SplitterRectangle = new Rectangle(0, y, Width, 4);
					y = splitterElement.SplitterRectangle.Y + 4;
				}
			}
		}

		public void ResetPanelsBackColor()
		{
		}

		/// <summary>
		/// Finds or builds the container in which a control can be placed next to the panel with
		/// the requested orientation. If this container already has that orientation it is
		/// returned. Otherwise the loop climbs one nesting level per pass: it stops at the top, or
		/// at an ancestor container of that orientation where the parent panel is first or last. At
		/// every other level it wraps the current panel in a new container of the requested
		/// orientation.
		/// </summary>
		public VirtualSplitContainerEx DefineSplitContainerForPlacingControl(VirtualSplitterPanelEx panel, Orientation orientation)
		{
			var currentContainer = this;
			var currentPanel = panel;

			if (currentContainer.Orientation == orientation)
				return currentContainer;
			
			while (true)
			{
				var parentPanel = GetParentPanel(currentContainer);

				// if parent panel is null, return current container
				if (parentPanel == null)
					return currentContainer;


				var parentPanelContainer = parentPanel.ParentContainerEx;

				// Mixed in the middle means the parent's container already has the requested
				// orientation and holds more than one panel.
				var isMixedInMiddle = parentPanelContainer.Orientation == orientation && parentPanelContainer.Panels.Count > 1;

				var isLastPanel = parentPanelContainer.Panels.Last() == parentPanel;
				var isFirstPanel = parentPanelContainer.Panels.Count == 0 ||
				                   parentPanelContainer.Panels.First() == parentPanel;

				var isInCenter = !isFirstPanel && !isLastPanel;

				if (parentPanelContainer.Orientation == orientation && !isInCenter)
					return parentPanelContainer;

				// The new container shares the parent's control and keep-panels setting; the panel
				// is taken out with withControl false, so its control stays on screen.
				var newContainer = new VirtualSplitContainerEx(parentPanelContainer.ParentControl);
				newContainer.Orientation = orientation;
				newContainer.DisposeWithKeepingPanels = DisposeWithKeepingPanels;

				currentContainer.RemovePanel(currentPanel, false);
				newContainer.Panels.Add(currentPanel);

				// In this case the parent panel is taken out and added back at the end, after the
				// new wrapper panel; the wrapper's minimum is the new container's minimum plus 20
				// along the axis.
				if (isMixedInMiddle)
				{
					parentPanelContainer.RemovePanel(parentPanel, false);
					var panelForNewContainer = new VirtualSplitterPanelEx
					{
						MinSize = orientation == Orientation.Vertical
							? new Size(newContainer.GetMinSize().Width + 20, 0)
							: new Size(0, newContainer.GetMinSize().Height + 20),
						SplitContainerEx = newContainer
					};

					parentPanelContainer.Panels.Add(panelForNewContainer);
					newContainer.ParentPanel = panelForNewContainer;
					currentPanel.ParentContainerEx = newContainer;
					parentPanelContainer.Panels.Add(parentPanel);
				}
				else
				{
					parentPanelContainer.Panels.Remove(parentPanel);
					// Otherwise the parent panel is moved to the end if it was last, or to the
					// front, and the wrapper is inserted just before it at the same index.
					var index = isLastPanel ? parentPanelContainer.Panels.Count : 0;

					parentPanelContainer.Panels.Insert(index, parentPanel);
					var panelForNewContainer = new VirtualSplitterPanelEx
					{
						MinSize = orientation == Orientation.Vertical
							? new Size(newContainer.GetMinSize().Width + 20, 0)
							: new Size(0, newContainer.GetMinSize().Height + 20),
						SplitContainerEx = newContainer
					};

					parentPanelContainer.Panels.Insert(index, panelForNewContainer);

					currentPanel.ParentContainerEx = newContainer;
					newContainer.ParentPanel = panelForNewContainer;

				}

				// The next pass works one level higher, starting from the parent panel.
				currentContainer = parentPanelContainer;
				currentPanel = parentPanel;

			}
		}

		/// <summary>
		/// Searches only this container's direct panels by reference and returns null when no panel
		/// holds the control.
		/// </summary>
		public VirtualSplitterPanelEx GetPanelByControl(Control control)
		{
			return
				Panels.Where(p => p.Control != null && p.Control == control).
					Select(panel => panel)
					.FirstOrDefault();
		}

		/// <summary>
		/// Scans the given container's own panels for one whose nested container is that container,
		/// or whose nested container holds a panel pointing to it; returns null if none does.
		/// </summary>
		private VirtualSplitterPanelEx GetParentPanel(VirtualSplitContainerEx container)
		{
			return container.Panels.Where(
					p =>
						p.SplitContainerEx == container ||
						(p.SplitContainerEx != null && p.SplitContainerEx.Panels.Any(c => c.SplitContainerEx == container)))
				.Select(p => p)
				.FirstOrDefault();
		}

		/// <summary>
		/// Hit test: returns the first splitter strip containing the mouse point, or null.
		/// </summary>
		public SplitterElement GetActiveSplitterElement(MouseEventArgs e)
		{
			return _spliiterElements.FirstOrDefault(se => se.SplitterRectangle.Contains(e.Location));
		}

		public void Paint(PaintEventArgs e, SplitterElement splitterElement)
		{
			DrawSplitter(e, splitterElement);
		}

		/// <summary>
		/// Draws a gray line through the middle of the 4-pixel strip (offset 2) across the
		/// container's full height or width.
		/// </summary>
		private void DrawSplitter(PaintEventArgs e, SplitterElement splitterElement)
		{
			if (Orientation == Orientation.Vertical)
			{
				e.Graphics.DrawLine(Pens.Gray,
					splitterElement.SplitterRectangle.X + 2, 0,
					splitterElement.SplitterRectangle.X + 2, Height);
			}
			else
			{
				e.Graphics.DrawLine(Pens.Gray, 0, splitterElement.SplitterRectangle.Y + 2, Width, splitterElement.SplitterRectangle.Y + 2);
			}
		}

		public void SetNeedsLayout()
		{
		}

		public void SuspendLayout()
		{
		}

		/// <summary>
		/// Layout is never suspended; passing true just runs ResetContainer.
		/// </summary>
		public void ResumeLayout(bool performLayout)
		{
			if (performLayout)
				ResetContainer();
		}

		#region Splitter Move

		/// <summary>
		/// Reads the tracking panel's cursor name through CursorConverter. When the tracker lies
		/// within 3 px (HSplit) or 2 px (VSplit) of a container edge, it is stretched to the
		/// container's full width or height; SetBounds keeps its location.
		/// </summary>
		private void AdjustResizePanel()
		{
			switch (new CursorConverter().ConvertToString(this._resizeTracker.ResizePanel.Cursor))
			{
				case "HSplit":

					if (this._resizeTracker.ResizePanel.Location.Y < 3)
					{
						_resizeTracker.SetBounds(new Rectangle(_resizeTracker.ResizePanel.Location, new Size(
							Width, _resizeTracker.ResizePanel.Height
						)));
					}
					else if (_resizeTracker.ResizePanel.Location.Y + _resizeTracker.ResizePanel.Height > Height - 3)
					{
						_resizeTracker.SetBounds(new Rectangle(_resizeTracker.ResizePanel.Location,
							new
							Size(Width, _resizeTracker.ResizePanel.Height)));
					}

					break;
				case "VSplit":

					if (_resizeTracker.ResizePanel.Location.X < 2)
					{
						_resizeTracker.SetBounds(new Rectangle(_resizeTracker.ResizePanel.Location,
							new
							Size(_resizeTracker.ResizePanel.Width, Height)));
					}
					else if (_resizeTracker.ResizePanel.Location.X + _resizeTracker.ResizePanel.Width > Width - 2)
					{
						_resizeTracker.SetBounds(new Rectangle(_resizeTracker.ResizePanel.Location,
							new
							Size(_resizeTracker.ResizePanel.Width, Height)));
					}
					break;
			}
		}

		/// <summary>
		/// Only moves the tracker while the task is splitter moving: Left shifts when Vertical, Top
		/// when Horizontal.
		/// </summary>
		private void MoveResizePanel(int delta)
		{
			if (_sizingTask == _SizingTask_.Splitter_Mooving)
			{
				if (Orientation == Orientation.Vertical)
					_resizeTracker.ResizePanel.Left += delta;
				else
					_resizeTracker.ResizePanel.Top += delta;
			}
		}

		/// <summary>
		/// The drag offset is the tracker's final Left/Top minus StartPoint; it is added to the
		/// panel at index - 1 and taken from the panel at index, so their total stays the same.
		/// Example: start X 200, tracker Left 230, so the left panel gains 30 and the right panel
		/// loses 30. index must be at least 1.
		/// </summary>
		private void ApplySplitterMove(int index)
		{
			if (Orientation == Orientation.Vertical)
			{
				Panels[index - 1].Size = Panels[index - 1].Size +
									 (_resizeTracker.ResizePanel.Left - _resizeTracker.StartPoint.X);
				Panels[index].Size = Panels[index].Size -
								 (_resizeTracker.ResizePanel.Left - _resizeTracker.StartPoint.X);
			}
			else
			{

				Panels[index - 1].Size = Panels[index - 1].Size +
									 (_resizeTracker.ResizePanel.Top - _resizeTracker.StartPoint.Y);
				Panels[index].Size = Panels[index].Size -
								 (_resizeTracker.ResizePanel.Top - _resizeTracker.StartPoint.Y);

			}
		}

		/// <summary>
		/// Centres an item of the given size on the ratio point: ratio 0.5, Width 600, size 4 gives
		/// 300 - 2 = 298.
		/// </summary>
		private int GetPositionByRatio(int size, double ratio)
		{
			if (Orientation == Orientation.Vertical)
				return (int)(ratio * this.Width) - size / 2;
			else
				return (int)(ratio * this.Height) - size / 2;
		}

		private void OnKeyPress(object sender, KeyPressEventArgs e)
		{
			this.ResetContainer();
		}

		/// <summary>
		/// When moving, the tracker's leading edge is set to currentPosition. Right/Bottom sizing
		/// change the length by the drag distance: width 4, start 100, current 120 gives 4 - (100 -
		/// 120) = 24. Left/Top sizing move the edge to currentPosition and shrink the length by the
		/// same distance.
		/// </summary>
		private void ResizeByMouse(int startPosition, int currentPosition)
		{
			switch (_sizingTask)
			{
				case _SizingTask_.Splitter_Mooving:
					this.MoveResizePanel(currentPosition - (Orientation == Orientation.Vertical ? _resizeTracker.ResizePanel.Left : _resizeTracker.ResizePanel.Top));
					break;
				case _SizingTask_.Right_Panel_Sizeing:
					this._resizeTracker.ResizePanel.Width = this._resizeTracker.ResizePanel.Width - (startPosition - currentPosition);
					break;
				case _SizingTask_.Left_Panel_Sizeing:
					this._resizeTracker.ResizePanel.Width
					   =
					   this._resizeTracker.ResizePanel.Width - (currentPosition - startPosition);
					this._resizeTracker.ResizePanel.Left = currentPosition;
					break;
				case _SizingTask_.Top_Panel_Sizeing:
					this._resizeTracker.ResizePanel.Top = currentPosition;
					this._resizeTracker.ResizePanel.Height
					   =
					   this._resizeTracker.ResizePanel.Height - (currentPosition - startPosition);
					break;
				case _SizingTask_.Bottom_Panel_Sizeing:
					this._resizeTracker.ResizePanel.Height =
						this._resizeTracker.ResizePanel.Height - (startPosition - currentPosition);
					break;
			}
		}

		/// <summary>
		/// Same cases as ResizeByMouse, but the target comes from GetPositionByRatio; edge cases
		/// change nothing when the target equals position.
		/// </summary>
		private void ResizeByRatio(int position, double ratio)
		{

			var newPosition = GetPositionByRatio(position, ratio);
			switch (_sizingTask)
			{
				case _SizingTask_.Splitter_Mooving:
					MoveResizePanel(newPosition - position);
					break;
				case _SizingTask_.Right_Panel_Sizeing:
					if (position != newPosition)
						_resizeTracker.ResizePanel.Width = _resizeTracker.ResizePanel.Width - (position - newPosition);
					break;
				case _SizingTask_.Left_Panel_Sizeing:
					if (position != newPosition)
					{
						_resizeTracker.ResizePanel.Width
						   =
						   _resizeTracker.ResizePanel.Width - (newPosition - position);
						_resizeTracker.ResizePanel.Left = newPosition;
					}
					break;
				case _SizingTask_.Top_Panel_Sizeing:
					if (position != newPosition)
					{
						_resizeTracker.ResizePanel.Top = newPosition;
						_resizeTracker.ResizePanel.Height
						   =
						   _resizeTracker.ResizePanel.Height - (newPosition - position);
					}
					break;
				case _SizingTask_.Bottom_Panel_Sizeing:
					if (position != newPosition)
					{
						_resizeTracker.ResizePanel.Height =
							_resizeTracker.ResizePanel.Height - (position - newPosition);
					}
					break;
			}
		}

		/// <summary>
		/// A cursor other than VSplit or HSplit leaves the previous sizing task in place. Bounds
		/// within 2 px of the leading edge mean left/top edge sizing, within 2 px of the trailing
		/// edge mean right/bottom sizing; anything else moves a splitter.
		/// </summary>
		private void BeginResize(Rectangle bounds)
		{
			if (!_isSizable) return;

			switch (new CursorConverter().ConvertToString(ParentControl.Cursor))
			{
				case "VSplit":
					if (bounds.X <= 2)
					{
						_sizingTask = _SizingTask_.Left_Panel_Sizeing;
					}
					else if (bounds.X + bounds.Width >= Width - 2)
					{
						_sizingTask = _SizingTask_.Right_Panel_Sizeing;
					}
					else
					{
						_sizingTask = _SizingTask_.Splitter_Mooving;
					}
					break;
				case "HSplit":
					if (bounds.Y <= 2)
					{
						_sizingTask = _SizingTask_.Top_Panel_Sizeing;
					}
					else if (bounds.Y + bounds.Height >= Height - 2)
					{
						_sizingTask = _SizingTask_.Bottom_Panel_Sizeing;
					}
					else
					{
						_sizingTask = _SizingTask_.Splitter_Mooving;
					}
					break;
			}

			_resizeTracker = new ResizeTracker();
			_resizeTracker.ResizePanel = new Panel();
			_resizeTracker.ResizePanel.Name = "RESIZEPANEL";
			_resizeTracker.ResizePanel.BackColor = Color.LightBlue;
			_resizeTracker.ResizePanel.Location = bounds.Location;
			_resizeTracker.ResizePanel.Size = bounds.Size;
			_resizeTracker.ResizePanel.Cursor = ParentControl.Cursor;
			// StartPoint is the fixed reference for ApplySplitterMove and the SplitterMoved
			// arguments; only the tracker panel moves.
			_resizeTracker.StartPoint = bounds.Location;
			ParentControl.Controls.Add(_resizeTracker.ResizePanel);
			_resizeTracker.ResizePanel.BringToFront();
			// Capturing the mouse keeps move and up events coming to the parent even when the
			// pointer leaves it.
			ParentControl.Capture = true;
		}

		/// <summary>
		/// _isMoving is set first so mouse moves reach the tracker that BeginResize creates.
		/// </summary>
		public void StartMove(SplitterElement splitterElement)
		{
			_isMoving = true;
			BeginResize(splitterElement.SplitterRectangle);
		}

		#endregion

		#region Events

		/// <summary>
		/// When a splitter was moved, the panels up to the dragged one first take their controls'
		/// current length as their size, so ApplySplitterMove adds the drag offset to measured
		/// values; those panels need a Control. Capture is then released and the tracker is
		/// removed. SplitterMoved, with start and end points, is raised and followed by a relayout
		/// only if handlers are attached.
		/// </summary>
		internal void EndMove(bool applyChanges, SplitterElement splitterElement)
		{
			if (_sizingTask == _SizingTask_.Splitter_Mooving)
			{
				var index = GetIndexOfPanel(splitterElement);

				if (Orientation == Orientation.Vertical)
				{
					for (int i = 0; i <= index; i++)
					{
						Panels[i].Size = Panels[i].Control.Width;
					}
				}
				else
				{
					for (int i = 0; i <= index; i++)
					{
						Panels[i].Size = Panels[i].Control.Height;
					}
				}
			}

			ParentControl.Capture = false;

			if (_resizeTracker != null)
			{

				if (_resizeTracker.ResizePanel != null)
				{
					ParentControl.Controls.Remove(_resizeTracker.ResizePanel);
					var movedPanel = _resizeTracker.ResizePanel;
					var startPoint = _resizeTracker.StartPoint;
					var endPoint = movedPanel.Location;

					if (_splitterMoved != null)
					{
						_splitterMoved(this, new SplitterEventArgs(startPoint.X, startPoint.Y, endPoint.X, endPoint.Y));
						ResetContainer();
					}
				}

			}

			// When applyChanges is false the drag is dropped; only the tracker cleanup and state
			// reset below take effect.
			if (applyChanges)
			{
				switch (_sizingTask)
				{
					case _SizingTask_.Splitter_Mooving:
						{
							var index = GetIndexOfPanel(splitterElement);

							ApplySplitterMove(index);
							break;
						}
				}
				ResetContainer();
			}

			if (_resizeTracker != null)
				_resizeTracker.ResizePanel = null;

			// Resetting the task and the moving flag makes later mouse moves do nothing until the
			// next StartMove.
			_sizingTask = _SizingTask_.None;
			_isMoving = false;

		}

		/// <summary>
		/// Passes the start and current coordinate along the layout axis: X when Vertical, Y when
		/// Horizontal.
		/// </summary>
		internal void MoveSplitter(MouseEventArgs e, SplitterElement splitterElement)
		{
			if (_isMoving)
				this.ResizeByMouse(Orientation == Orientation.Vertical ? _resizeTracker.StartPoint.X : _resizeTracker.StartPoint.Y,
					Orientation == Orientation.Vertical ? e.Location.X : e.Location.Y);
		}

		internal void UpdateResizePanel()
		{
			if (_isMoving)
				AdjustResizePanel();
		}

		#endregion

		/// <summary>
		/// Depth-first flat list of leaf controls; a panel without a Control is expected to hold a
		/// nested container.
		/// </summary>
		internal IEnumerable<Control> GetAllControls()
		{
			var result = new List<Control>();

			foreach (var panel in Panels)
			{
				if (panel.Control != null)
					result.Add(panel.Control);
				else
					result.AddRange(panel.SplitContainerEx.GetAllControls());
			}

			return result;
		}

		/// <summary>
		/// Each auto-sized panel adds MaxPanelDepth minus its own Depth, and a Vertical container
		/// with panels adds 4 more. Example: max 3 and auto panels at depths 1 and 2 give 2 + 1 =
		/// 3, or 7 when Vertical.
		/// </summary>
		internal int CalculateAutoSize()
		{
			var max = MaxPanelDepth;

			var result = 0;

			if (Orientation == Orientation.Vertical)
			{
				if (Panels.Count > 0)
					result += 4;
				result += Panels.Where(p => p.IsMinSizeAuto).Sum(p => max - p.Depth);
			}
			else
			{
				result += Panels.Where(p => p.IsMinSizeAuto).Sum(p => max - p.Depth);
			}


			return result;
		}



		#region Container state saving management

		/// <summary>
		/// Recursive: a nested container is saved first and its state is wrapped by the panel's
		/// SaveState. Leaf controls are mapped through control2ID, and a negative ID drops the
		/// panel from the saved state; panels with neither a container nor a control are skipped
		/// too.
		/// </summary>
		public VirtualSplitterContainerState SaveContainerState(Func<Control, int> control2ID)
		{
			var r = new VirtualSplitterContainerState
			{
				Orientation = Orientation
			};

			foreach (VirtualSplitterPanelEx panel in Panels)
			{
				if (panel.SplitContainerEx != null)
					r.PanelStates.Add(panel.SaveState(panel.SplitContainerEx.SaveContainerState(control2ID)));
				else if (panel.Control != null)
				{
					int id = control2ID(panel.Control);

					if (id >= 0)
						r.PanelStates.Add(panel.SaveState(id));
				}
			}

			return r;
		}
		/// <summary>
		/// Setting Orientation first triggers ResetDistances if it changes. Each panel state is
		/// stored under keys 0 to its control count minus 1, so a later state overwrites an earlier
		/// one's keys. A leaf panel is looked up among the stored states and, when found and
		/// id2Control returns a control, restored with it; a nested panel gets the first stored
		/// state whose PanelStates is not null.
		/// </summary>
		public void RestoreContainerState(VirtualSplitterContainerState containerState, Func<int, Control> id2Control)
		{
			Orientation = containerState.Orientation;

			var panelStates = new Dictionary<int, VirtualSplitterPanelState>();

			foreach (VirtualSplitterPanelState panelState in containerState.PanelStates)
			{
				for (int i = 0; i < panelState.GetCountrolsCount(); i++)
					panelStates[i] = panelState;
			}

			foreach (VirtualSplitterPanelEx panel in Panels)
			{
				Control panelControl = panel.Control;

				if (panelControl != null)
				{
					int id = Array.IndexOf(panelStates.Values.ToArray(), panel);

					if (id >= 0)
					{
						var control = id2Control(id);

						if (control != null)
						{
							panelControl = control;
							// Restore panel control
							panel.RestoreState(panelStates[id], panelControl);
						}
					}
				}
				else if (panel.SplitContainerEx != null)
				{
					// Restore nested container control
					panel.RestoreState(panelStates.Values.First(p => p.PanelStates != null), null);
				}
			}
		}

		#endregion

		#region IDisposable Members

		/// <summary>
		/// Unless keep-panels mode is on, nested roots are disposed first, then each panel's
		/// control is removed from the parent and disposed; the panel list itself is left
		/// unchanged.
		/// </summary>
		public void Dispose()
		{
			if (!DisposeWithKeepingPanels)
			{
				foreach (var panel in Panels)
				{
					if (panel.Control is SplitterControlEx)
					{
						((SplitterControlEx) (panel.Control)).RootSplitContainer.Dispose();
					}

					if (panel.Control != null)
					{
						ParentControl.Controls.Remove(panel.Control);
						panel.Control.Dispose();
					}
				}
			}
		}

		#endregion

		#region Inner type

		/// <summary>
		/// Holds the temporary tracking panel and its drag start point for a single splitter drag.
		/// </summary>
		private class ResizeTracker
		{
			public Panel ResizePanel;
			public Point StartPoint;

			public Rectangle GetBounds()
			{
				return ResizePanel.Bounds;
			}

			/// <summary>
			/// Only the size of bounds is used; the tracker keeps its current location.
			/// </summary>
			public void SetBounds(Rectangle bounds)
			{
				var newValue = new Rectangle(ResizePanel.Location, bounds.Size);
				ResizePanel.Bounds = newValue;
			}

			public void Refresh()
			{
			}
		}
		#endregion

	}
}
