/*
 * Splits a rectangle of a host control into two VirtualSplitterPanel regions that are plain
 * objects rather than child controls. SetBounds stores the rectangle and Layout turns splitRatio
 * into SplitterDistance and the two panel bounds, while Paint, called from
 * VirtualSplitContainerPanel.OnPaint, fills the clip area and draws the drag bar. AttachControl
 * hooks the hosted control's mouse-down, mouse-up, leave, double-click and key events, which move
 * the SplitterState field between steps. BeginSplitting narrows the cursor clip; StopSplitting and
 * CancelSplitting return to Idle and unhook the events, and CancelSplitting also restores the
 * clip.
 */
#undef DEBUG
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
namespace ValbeZa.Controls.Splitter
{
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public partial class VirtualSplitContainer : IDisposable
	{
		/// <summary>
		/// Steps of a splitter gesture: OnControlMouseDown moves from Idle to MouseDownNoFocus,
		/// SwitchToKeyboardSplitting moves from SplittingDragging to SplittingKeyboard, and
		/// StopSplitting, CancelSplitting, Dispose, a double-click, or a left mouse-up or leave
		/// during a pending press return to Idle.
		/// </summary>
		private enum SplitterState
		{
			Idle,
			MouseDownNoFocus,
			MouseDownFocus,
			SplittingDragging,
			SplittingKeyboard
		}

		/// <summary>
		/// Position of the drag bar plus an optional panel that shows it; with no panel, Bounds
		/// reads as empty, writes are dropped and UpdatePanel does nothing.
		/// </summary>
		private class DragFeedback
		{
			public Panel FeedbackPanel;
			/// <summary>
			/// Top-left of the bar; OnControlMouseMove sets it while dragging and UpdatePanel
			/// copies it to the panel.
			/// </summary>
			public Point Location;
			public Rectangle Bounds
			{
				get
				{
					return FeedbackPanel != null ? FeedbackPanel.Bounds : Rectangle.Empty;
				}
				set
				{
					if (FeedbackPanel != null)
						FeedbackPanel.Bounds = value;
				}
			}
			public void UpdatePanel()
			{
				if (FeedbackPanel != null)
					FeedbackPanel.Location = Location;
			}
		}

		private static Pen splitterPen;
		private readonly VirtualSplitterPanel panel1;
		private readonly VirtualSplitterPanel panel2;
		/// <summary>
		/// Fraction of the container's extent that ApplySplitterRatio turns back into
		/// SplitterDistance.
		/// </summary>
		private double savedRatio;
		/// <summary>
		/// Fraction that Layout multiplies by the larger side; GetSplitterArea puts the raw value
		/// into its width calculation when it is nonzero.
		/// </summary>
		private double splitRatio;
		private int splitterWidth;
		/// <summary>
		/// Cursor.Clip in force before BeginSplitting narrowed it; SwitchToKeyboardSplitting and
		/// CancelSplitting put it back.
		/// </summary>
		private Rectangle oldCursorClip;
		private Orientation orientation;
		private Control hostedControl;
		private SplitterState state;
		/// <summary>
		/// When true, SwitchToKeyboardSplitting leaves the drag state unchanged.
		/// </summary>
		private bool splitterFixed;
		/// <summary>
		/// When true, Layout returns without touching the panels.
		/// </summary>
		private bool layoutSuspended;
		private DragFeedback dragFeedback;
		/// <summary>
		/// Cursor.Current saved by CaptureMouse at press time; BeginSplitting clears it and
		/// OnControlLeave sets it to the default cursor.
		/// </summary>
		private Cursor savedCursor;
		private Rectangle bounds;

		public string Name
		{
			get;
			set;
		}
		public event SplitterEventHandler SplitterMoved;
		/// <summary>
		/// Returns an empty size, which OnControlMouseDown compares against 1 by 1 before starting
		/// a press.
		/// </summary>
		internal Size DragSize
		{
			get
			{
				return default(Size);
			}
		}

		#region Public properties
		[Browsable(false)]
		public Control ParentControl
		{
			get;
			set;
		}
		[Browsable(false)]
		public Rectangle Bounds
		{
			get => bounds;
			// Stores the rectangle without calling Layout; SetBounds does both.
			set
			{
				bounds = value;
			}
		}
		[Browsable(false)]
		public int Width
		{
			// Returns 0 whatever Bounds or Size hold; Layout and ApplySplitterRatio read this and
			// Height.
			get
			{
				return 0;
			}
		}
		[Browsable(false)]
		public int Height
		{
			get
			{
				return 0;
			}
		}
		[Browsable(false)]
		public Size Size
		{
			get;
			set;
		}
		public int SplitterDistance
		{
			get;
			set;
		}
		public int SplitterWidth
		{
			get { return splitterWidth; }
			set { splitterWidth = value; }
		}
		public Orientation Orientation
		{
			get => orientation;
			set
			{
				// Only stores the new value; the panels keep their old bounds until Layout runs.
				if (orientation != value)
				{
					orientation = value;
				}
			}
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public VirtualSplitterPanel Panel1
		{
			get
			{
				return panel1;
			}
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public VirtualSplitterPanel Panel2
		{
			get
			{
				return panel2;
			}
		}
		#endregion

		/// <summary>
		/// Leaves ParentControl null, and CaptureMouse dereferences it, so it has to be set before
		/// a press is handled.
		/// </summary>
		public VirtualSplitContainer()
		{
			panel1 = new VirtualSplitterPanel(this);
			panel2 = new VirtualSplitterPanel(this);
		}

		/// <summary>
		/// Create a VirtualSplitContainer for the given parent control.
		/// </summary>
		/// <param name="parentControl"></param>
		public VirtualSplitContainer(Control parentControl)
		{
			panel1 = new VirtualSplitterPanel(this);
			panel2 = new VirtualSplitterPanel(this);
			ParentControl = parentControl;
		}

		/// <summary>
		/// Should be called from VirtualSplitContainerPanel.OnPaint.
		/// </summary>
		/// <param name="e"></param>
		public void Paint(PaintEventArgs e)
		{
			// The whole clip rectangle is filled with the system control color first, so the bar
			// is drawn over a freshly filled background.
			e.Graphics.FillRectangle(SystemBrushes.Control, e.ClipRectangle);
			PaintSplitterFeedback(e);
		}
		private void PaintSplitterFeedback(PaintEventArgs e)
		{
			// Draws only while a hosted control is attached, the state is SplittingDragging and a
			// feedback panel exists.
			if (hostedControl == null)
				return;
			if (state != SplitterState.SplittingDragging)
				return;
			if (dragFeedback != null && dragFeedback.FeedbackPanel != null)
			{
				Rectangle feedbackBounds = Rectangle.Empty;
				// A vertical split draws a bar as wide as the feedback panel and as tall as the
				// container at the drag X; a horizontal one draws a 3-pixel-high bar across the
				// full width at the drag Y. The rectangle is also written back to dragFeedback,
				// which moves its panel.
				if (orientation == Orientation.Vertical)
				{
					feedbackBounds.X = dragFeedback.Location.X;
					feedbackBounds.Y = bounds.Top;
					feedbackBounds.Width = dragFeedback.FeedbackPanel.Width;
					feedbackBounds.Height = bounds.Height;
					dragFeedback.Bounds = feedbackBounds;
					e.Graphics.FillRectangle(SystemBrushes.ControlDark, feedbackBounds);
				}
				else
				{
					feedbackBounds.X = bounds.Left;
					feedbackBounds.Y = dragFeedback.Location.Y;
					feedbackBounds.Width = bounds.Width;
					feedbackBounds.Height = 3;
					dragFeedback.Bounds = feedbackBounds;
					e.Graphics.FillRectangle(SystemBrushes.ControlDark, feedbackBounds);
				}
			}
		}

		public void SetNeedsLayout()
		{
		}
		public void SuspendLayout()
		{
		}
		public void ResumeLayout(bool performLayout)
		{
		}
		public void Layout()
		{
			if (layoutSuspended)
				return;
			// SplitterDistance becomes the smaller of the first part and the remainder, the
			// remainder held at 1 or more: a larger side of 200 with ratio 0.25 gives num3 50 and
			// value 150, so 50; ratio 0.75 gives num3 150 and value 50, so again 50.
			int num2 = System.Math.Max(Width, Height);
			double num3 = (double)num2 * splitRatio;
			num3 = System.Math.Round(num3);
			double value = System.Math.Max(1.0, (double)num2 - num3);
			SplitterDistance = (int)System.Math.Min(value, num3);
			SplitterWidth = 0;
			if (orientation == Orientation.Vertical)
			{
				// Panel2 starts at a fixed offset of 34 along the split axis, independent of num3,
				// and panel1 runs from 0 to num3.
				panel2.Bounds = new System.Drawing.Rectangle(32 + 2, 0, Width - (32 + 2), Height);
				panel1.Bounds = new System.Drawing.Rectangle(0, 0, (int)num3, Height);
			}
			else
			{
				panel2.Bounds = new System.Drawing.Rectangle(0, 32 + 2, Width, Height - (32 + 2));
				panel1.Bounds = new System.Drawing.Rectangle(0, 0, Width, (int)num3);
			}
		}

		#region Public methods
		public void SetBounds(int x, int y, int width, int height)
		{
			// Stores the new rectangle and lays out immediately, unlike the Bounds setter.
			bounds = new Rectangle(x, y, width, height);
			Layout();
		}
		#endregion

		private int GetSplitterOffset(double a)
		{
			// Always 16, half of 32, whatever the argument.
			return 32 / 2;
		}
		internal void AttachControl(Control control)
		{
			// Reattaching the same control returns early, so its handlers are not subscribed
			// twice.
			if (hostedControl == control)
				return;
			if (hostedControl != null)
			{
				// The previous control loses all five handlers and is undocked.
				hostedControl.MouseDown -= OnControlMouseDown;
				hostedControl.Leave -= OnControlLeave;
				hostedControl.DoubleClick -= OnControlDoubleClick;
				hostedControl.KeyPress -= OnControlKeyPress;
				hostedControl.MouseUp -= OnControlMouseUp;

				hostedControl.Dock = DockStyle.None;
			}

			hostedControl = control;
			// Passing null only detaches the old control.
			if (hostedControl == null)
				return;
			// Clearing Anchor and Dock leaves the control's position to its Location, which
			// AlignControl and CancelSplitting set.
			hostedControl.Anchor = AnchorStyles.None;
			hostedControl.Dock = DockStyle.None;
			hostedControl.MouseDown += OnControlMouseDown;
			hostedControl.Leave += OnControlLeave;
			hostedControl.MouseUp += OnControlMouseUp;
			hostedControl.DoubleClick += OnControlDoubleClick;
			hostedControl.KeyPress += OnControlKeyPress;
		}
		private void DetachControl()
		{
			// Unhooks the handlers but keeps the hostedControl reference, so later code still sees
			// the same control.
			if (hostedControl != null)
			{
				hostedControl.MouseDown -= OnControlMouseDown;
				hostedControl.Leave -= OnControlLeave;
				hostedControl.DoubleClick -= OnControlDoubleClick;
				hostedControl.KeyPress -= OnControlKeyPress;
				hostedControl.MouseUp -= OnControlMouseUp;

				hostedControl.Dock = DockStyle.None;
			}
		}
		/// <summary>
		/// The extent follows the orientation: an extent of 300 with savedRatio 0.4 gives 120,
		/// savedRatio 1.5 gives 450 clamped to 300, and a negative ratio gives 0.
		/// </summary>
		private void ApplySplitterRatio()
		{
			// Keep the splitter distance within the size of the container
			SplitterDistance = (int)Math.Max(0, Math.Min((double)(orientation == Orientation.Vertical ? Width : Height), savedRatio * (orientation == Orientation.Vertical ? Width : Height)));
		}
		private void OnControlMouseDown(object sender, MouseEventArgs e)
		{
			// A press starts only from Idle with the left button and only when DragSize is 1 by 1;
			// CaptureMouse then captures and focuses.
			if (state == SplitterState.Idle && e.Button == MouseButtons.Left && DragSize.Width == 1 && DragSize.Height == 1)
			{
				state = SplitterState.MouseDownNoFocus;
				CaptureMouse(e);
			}
		}
		private void OnControlMouseMove(object sender, MouseEventArgs e)
		{
			// Only a drag in progress moves the feedback bar.
			if (state != SplitterState.SplittingDragging)
			{
				return;
			}
			if (hostedControl != null && ParentControl != null)
			{
				// Cursor position minus the event location gives the screen position of the hosted
				// control's origin along the split axis, with the other coordinate 0; point2 is
				// that point in the parent's client area, made relative to point after point is
				// shifted by the control's Location.
				Point point = (orientation != Orientation.Vertical) ? new Point(0, Cursor.Position.Y - e.Location.Y) : new Point(Cursor.Position.X - e.Location.X, 0);
				Point point2 = ParentControl.PointToClient(point);
				point.X += hostedControl.Location.X;
				point.Y += hostedControl.Location.Y;
				point2.X -= point.X;
				point2.Y -= point.Y;
				Rectangle a2 = default(Rectangle);
				if (orientation == Orientation.Vertical)
				{
					// Keeps the control's span inside the splitter area: with area Left 10 and
					// point.X 4 it adds 6 to point2.X; when the right edge passes the area's Right
					// it subtracts the overshoot.
					if (point.X < GetSplitterArea(bounds).Left)
					{
						point2.X += GetSplitterArea(bounds).Left - point.X;
					}
					else if (GetSplitterArea(bounds).Right < point.X + hostedControl.Width)
					{
						point2.X -= point.X + hostedControl.Width - GetSplitterArea(bounds).Right;
					}
					// The resulting bar spans the container's full height at the adjusted X.
					a2.Location = new Point(point.X + point2.X, bounds.Top);
					a2.Size = new Size(hostedControl.Width, bounds.Height);
				}
				else
				{
					if (point.Y < GetSplitterArea(bounds).Top)
					{
						point2.Y += GetSplitterArea(bounds).Top - point.Y;
					}
					else if (GetSplitterArea(bounds).Bottom < point.Y + hostedControl.Height)
					{
						point2.Y -= point.Y + hostedControl.Height - GetSplitterArea(bounds).Bottom;
					}
					a2.Location = new Point(bounds.Left, point.Y + point2.Y);
					a2.Size = new Size(bounds.Width, hostedControl.Height);
				}
				if (dragFeedback != null)
				{
					// Moves the feedback panel to the new bar position.
					dragFeedback.Location = a2.Location;
					if (dragFeedback.FeedbackPanel != null)
						dragFeedback.UpdatePanel();
				}
			}
		}
		private void OnControlMouseUp(object sender, MouseEventArgs e)
		{
			if (state == SplitterState.MouseDownNoFocus && e.Button == MouseButtons.Left)
			{
				state = SplitterState.Idle;
				// A click without a drag returns to Idle and releases the hosted control's
				// capture.
				hostedControl.Capture = false;
			}
		}
		private void OnControlDoubleClick(object sender, EventArgs e)
		{
			// Returns to Idle from any state.
			state = SplitterState.Idle;
		}
		private void OnControlLeave(object sender, EventArgs e)
		{
			// Leaving during a pending press cancels it and replaces the saved cursor with the
			// default one.
			if (state == SplitterState.MouseDownNoFocus)
			{
				state = SplitterState.Idle;
				savedCursor = Cursors.Default;
			}
		}
		private void OnControlKeyPress(object sender, KeyPressEventArgs e)
		{
			// While any gesture is active all keys are marked handled so the hosted control does
			// not get them; Escape (U+001B) also calls EndSplitting with false.
			if (state != SplitterState.Idle)
			{
				e.Handled = true;
				if (e.KeyChar == '\u001b')
				{
					EndSplitting(false);
				}
			}
		}
		protected virtual void OnSplitterMoved()
		{
			if (SplitterMoved != null)
			{
				// Coordinates are screen-based unless a hosted control exists, in which case they
				// are converted to its client area.
				Point mousePosition = Cursor.Position;
				if (hostedControl != null)
				{
					mousePosition = hostedControl.PointToClient(mousePosition);
				}
				SplitterMoved(this, new SplitterEventArgs(mousePosition.X, mousePosition.Y, SplitterDistance, SplitterWidth));
			}
		}
		private Rectangle GetSplitterArea(Rectangle rect)
		{
			// With a nonzero splitRatio the width is the smaller of splitRatio and the extent
			// minus splitRatio (at least 1), truncated to int; with zero it is SplitterWidth. The
			// height is always rect.Height.
			if (splitRatio != 0.0)
			{
				double num = splitRatio;
				double value = Math.Max(1.0, (double)((orientation != Orientation.Vertical) ? rect.Height : rect.Width) - num);
				return new Rectangle(rect.X, rect.Y, (int)Math.Min(value, num), rect.Height);
			}
			return new Rectangle(rect.X, rect.Y, SplitterWidth, rect.Height);
		}
		private void ResetSplitting()
		{
			StopSplitting();
		}
		private void BeginSplitting()
		{
			// The bar starts at the container's top-left; the state is not changed here.
			dragFeedback = new DragFeedback();
			Rectangle currentBounds = bounds;
			dragFeedback.Location.X = currentBounds.X;
			dragFeedback.Location.Y = currentBounds.Y;
			savedCursor = null;
			// Shows the wait cursor for the whole application until StopSplitting or
			// SwitchToKeyboardSplitting turns it off.
			Application.UseWaitCursor = true;
			oldCursorClip = Cursor.Clip;
			Rectangle rectangle = Rectangle.Empty;
			rectangle.Width = currentBounds.Width;
			rectangle.Height = currentBounds.Height;
			// Confines the cursor to the splitter strip: bounds (10, 20, 300, 200),
			// SplitterDistance 120 and SplitterWidth 4 in vertical mode give a clip of (130, 20,
			// 4, 200).
			if (orientation == Orientation.Vertical)
			{
				rectangle.Location = new Point(currentBounds.X + SplitterDistance, dragFeedback.Location.Y);
				rectangle.Width = SplitterWidth;
			}
			else
			{
				rectangle.Location = new Point(dragFeedback.Location.X, currentBounds.Y + SplitterDistance);
				rectangle.Height = SplitterWidth;
			}
			Cursor.Clip = rectangle;
		}
		private void SwitchToKeyboardSplitting()
		{
			// Acts only on a movable splitter during a mouse drag.
			if (!splitterFixed && state == SplitterState.SplittingDragging)
			{
				state = SplitterState.SplittingKeyboard;
				Application.UseWaitCursor = false;
				if (hostedControl != null)
				{
					hostedControl.Focus();
				}
				// Releases the drag clip and puts the cursor at the feedback location.
				Cursor.Clip = oldCursorClip;
				Cursor.Position = dragFeedback.Location;
			}
		}
		private void AlignControl()
		{
			hostedControl.Dock = DockStyle.None;
			Point p = hostedControl.Location;
			// In vertical mode the location is kept as is; in horizontal mode X snaps to 0 and Y
			// is kept.
			if (orientation == Orientation.Vertical)
			{
				hostedControl.Location = new Point(p.X, p.Y);
			}
			else
			{
				hostedControl.Location = new Point(0, p.Y);
			}
		}
		private void StopSplitting()
		{
			// Setting Idle first lets ReleaseSplitting's guard pass, so the control is always
			// detached and the feedback update runs.
			state = SplitterState.Idle;
			Application.UseWaitCursor = false;
			ReleaseSplitting();
		}
		private void ReleaseSplitting()
		{
			if (state == SplitterState.Idle)
			{
				DetachControl();
				UpdateSplitterFeedback(false);
			}
		}
		private void EndSplitting(bool a)
		{
		}
		private void CaptureMouse(MouseEventArgs e)
		{
			// Saves the current cursor, captures the mouse on both the hosted control and
			// ParentControl, and focuses the hosted control only for a no-focus press;
			// ParentControl, and for that press the hosted control, are used without a null check.
			if (state == SplitterState.MouseDownNoFocus || state == SplitterState.MouseDownFocus)
			{
				savedCursor = Cursor.Current;
				if (hostedControl != null)
				{
					hostedControl.Capture = true;
				}
				ParentControl.Capture = true;
				if (state == SplitterState.MouseDownNoFocus)
				{
					hostedControl.Focus();
				}
			}
		}
		public void Dispose()
		{
			// Returns to Idle and unhooks the hosted control's events.
			state = SplitterState.Idle;
			DetachControl();
		}
		private void CancelSplitting(bool updateFeedback)
		{
			// StopSplitting already detaches and updates feedback; if a drag had begun, the hosted
			// control goes back to the container's top-left and feedback is refreshed on request.
			state = SplitterState.Idle;
			StopSplitting();
			if (dragFeedback != null)
			{
				if (hostedControl != null)
				{
					hostedControl.Location = new Point(bounds.X, bounds.Y);
				}
				if (updateFeedback)
				{
					UpdateSplitterFeedback();
				}
			}
			// Restores oldCursorClip in every case.
			Cursor.Clip = oldCursorClip;
		}
	}

}
