using System;
using System.Drawing;
using System.Windows.Forms;
using ValbeZa.Helper;
#if UNRESOLVED_API // the namespace DRASALIA.Controls stands nowhere
using DRASALIA.Controls;
#endif
using DRASALIA.Tags;

namespace DRASALIA
{
	public class ChartRectangle : ChartDrawing
	{
		protected enum MouseAction
		{
			None,
			MovePoint1,
			MovePoint2,
			MovePoint3,
			MovePoint4,
			MoveEntireDrawing,
		}

		#region Constructors

		public ChartRectangle()
		{ }

		public ChartRectangle(bool isDrawingMode) : base(isDrawingMode)
		{ }

		public ChartRectangle(DateTime x1, double y1, DateTime x2, double y2) : base(x1, y1, x2, y2)
		{}

		#region Events

		protected override void OnTagAdded(Tag tag)
		{
			TagDrawingProperties properties = tag as TagDrawingProperties;
			if (properties != null)
#if UNRESOLVED_API // MergeTagDrawingProperties stands nowhere; the tag's properties are kept as they come
			    MergeTagDrawingProperties(properties);
#else
			    _properties = properties;
#endif
			
		}
		#endregion Events

		#endregion Constructors

		#region Paint

		protected MouseAction _mouseAction = MouseAction.None;
		protected int _x1, _y1;
		protected int _x2, _y2;

		private TagDrawingProperties _properties;

		protected Pen RectanglePen => _properties?.Pen != null && _properties.Pen.Color.A > 0 ? _properties.Pen : TagDrawingProperties.DefaultDrawingBluePen ?? Pens.Blue;

		/// <summary>
		/// The pixel corners of the two anchors on the panel.
		/// </summary>
		protected void SyncProjectionPoints(ChartPanel pnl)
		{
			_x1 = Geometry.GetXByDate(pnl.master, X1);
			_y1 = Geometry.GetYByPrice(pnl, Y1);
			_x2 = Geometry.GetXByDate(pnl.master, X2);
			_y2 = Geometry.GetYByPrice(pnl, Y2);
		}

		public override void Paint(ChartPanel pnl, PaintEventArgs e)
		{
			if (!IsVisible)
				return;
			SyncProjectionPoints(pnl);

			// The other two corners pair each point's X with the other point's value, so the
			// rectangle stays axis-aligned in value space.
#if UNRESOLVED_API // the canvas model (ChartCanvas, ProjectionPoint.TransformToAbsolute/Relative, DrawingSpacePoints, MouseOffset, Position, CanvasBounds) stands nowhere
			ProjectionPoint p1 = Points[0].ProjPoint.TransformToAbsolute(ChartCanvas);
			ProjectionPoint p2 = this.TransformToAbsolute(ChartCanvas);
			// The other two corners pair each point's X with the other point's value, so the
			// rectangle stays axis-aligned in value space.
			ProjectionPoint p4 = new ProjectionPoint(p2.X, p1.DoubleY, p2.ValueShiftY, ChartCanvas.ValuesPerPixel);
			ProjectionPoint p3 = new ProjectionPoint(p1.X, p2.DoubleY, p1.ValueShiftY, ChartCanvas.ValuesPerPixel);
#else
			Point p1 = new Point(_x1, _y1), p2 = new Point(_x2, _y2);
			Point p4 = new Point(_x2, _y1), p3 = new Point(_x1, _y2);
#endif
			if (_properties?.BackColor != null)
				e.Graphics.FillRectangle(_properties.BackColor, Math.Min(_x1, _x2), Math.Min(_y1, _y2), Math.Abs(_x2 - _x1), Math.Abs(_y2 - _y1));

#if UNRESOLVED_API // the canvas model (ChartCanvas, ProjectionPoint.TransformToAbsolute/Relative, DrawingSpacePoints, MouseOffset, Position, CanvasBounds) stands nowhere
			e.Graphics.DrawLine(this.Pen, p1.TransformToRelative(pnl).ToPointF(), p3.TransformToRelative(pnl).ToPointF() );
			e.Graphics.DrawLine(this.Pen, p3.TransformToRelative(pnl).ToPointF(), p2.TransformToRelative(pnl).ToPointF() );
			e.Graphics.DrawLine(this.Pen, p2.TransformToRelative(pnl).ToPointF(), p4.TransformToRelative(pnl).ToPointF() );
			e.Graphics.DrawLine(this.Pen, p4.TransformToRelative(pnl).ToPointF(), p1.TransformToRelative(pnl).ToPointF() );

			if(IsSelected)
			{
			    // Handles are drawn 7x7 with their top-left corner on the corner point, not
			    // centred on it.
			    DrawDot(e, new Rectangle((int)p1.TransformToRelative(pnl).X, (int)p1.TransformToRelative(pnl).Y, 7, 7));
			    DrawDot(e, new Rectangle((int)p2.TransformToRelative(pnl).X, (int)p2.TransformToRelative(pnl).Y, 7, 7));
			    DrawDot(e, new Rectangle((int)p3.TransformToRelative(pnl).X, (int)p3.TransformToRelative(pnl).Y, 7, 7));
			    DrawDot(e, new Rectangle((int)p4.TransformToRelative(pnl).X, (int)p4.TransformToRelative(pnl).Y, 7, 7));
			}
#else
			e.Graphics.DrawLine(RectanglePen, p1, p3);
			e.Graphics.DrawLine(RectanglePen, p3, p2);
			e.Graphics.DrawLine(RectanglePen, p2, p4);
			e.Graphics.DrawLine(RectanglePen, p4, p1);

			if(ShouldDrawSelection(pnl.master, this))
			{
			    // Handles are drawn 7x7 with their top-left corner on the corner point, not
			    // centred on it.
			    DrawDot(e, new Rectangle(p1.X, p1.Y, 7, 7));
			    DrawDot(e, new Rectangle(p2.X, p2.Y, 7, 7));
			    DrawDot(e, new Rectangle(p3.X, p3.Y, 7, 7));
			    DrawDot(e, new Rectangle(p4.X, p4.Y, 7, 7));
			}
#endif

		}


		private void DrawDot(PaintEventArgs pe, Rectangle dotArea) 
		{
			Brush brush = IsSelected ? Brushes.Red : Brushes.White;
			pe.Graphics.FillRectangle(brush, dotArea);
			pe.Graphics.DrawRectangle(Pens.Black, dotArea);
		}

		#endregion Paint

		#region Mouse
		/// <summary>
		/// Hit on any of the four sides.
		/// </summary>
		public override bool MouseTest(ChartPanel spnl, ChartPanel dpnl, int x, int y, MouseOperation mop)
		{
#if UNRESOLVED_API // the canvas model (ChartCanvas, ProjectionPoint.TransformToAbsolute/Relative, DrawingSpacePoints, MouseOffset, Position, CanvasBounds) stands nowhere; MouseOperation has no Selection/Resize/MouseDown/MouseUp/MouseMove
			SyncProjectionPoints(dpnl);

			Point ptSpace;
			DrawingSpacePoints space = spaces.PointsContainDrawing(x, y, out ptSpace);

			switch (mop)
			{
				case MouseOperation.Move:
					// Remember drawing-internal   relative   mouse position when doing mouse hit-test.
					MouseOffset = ptSpace;
					return (space & DrawingSpacePoints.Inside) == DrawingSpacePoints.Inside;
				case MouseOperation.Selection:
					{
						return (space & DrawingSpacePoints.OuterLine) == DrawingSpacePoints.OuterLine;
					}
				case MouseOperation.Resize:
					return false;
				case MouseOperation.MouseDown:
					{
						if ((space & DrawingSpacePoints.OuterLine) != DrawingSpacePoints.OuterLine)
							return false;

						var c1 = Points[0].ProjPoint.TransformToAbsolute(ChartCanvas).TransformToRelative(dpnl);
						var c2 = this.TransformToAbsolute(ChartCanvas).TransformToRelative(dpnl);
						if (new Rectangle((int)c1.X, (int)c1.Y, 7, 7).Contains(x, y))
							this._mouseAction = MouseAction.MovePoint1;
						else if (new Rectangle((int)c2.X, (int)c2.Y, 7, 7).Contains(x, y))
							this._mouseAction = MouseAction.MovePoint2;
						else
						{
							MouseOffset = ptSpace;
							this._mouseAction = MouseAction.MoveEntireDrawing;
						}
						return true;
					}
				case MouseOperation.MouseUp:
					{
						// Releasing the button ends any drag in progress.
						this._mouseAction = MouseAction.None;

						return false;
					}
				case MouseOperation.MouseMove:
					{
						this.PerformMouseAction(dpnl, x, y);

						return false;
					}
				default:
					// Any operation not listed here throws, so new MouseOperation values need a
					// case added.
					throw new Exception("Unexpected ChartMouseOperation.Type " + mop + ".");
			}
		}

		protected void PerformMouseAction(ChartPanel dpnl, int x, int y)
		{
			SyncProjectionPoints(dpnl);
			Point ptValueSpace = new Point(x, y);

			switch (this._mouseAction)
			{
				case MouseAction.MovePoint1:
					this._x1 = ptValueSpace.X;
					this._y1 = ptValueSpace.Y;
					break;
				case MouseAction.MovePoint2:
					this._x2 = ptValueSpace.X;
					this._y2 = ptValueSpace.Y;
					break;
				case MouseAction.MoveEntireDrawing:
					ptValueSpace = new Point(x, y);
					// The new position is the cursor minus the saved grab offset.
					this.Position = new Point(ptValueSpace.X - this.MouseOffset.X, ptValueSpace.Y - this.MouseOffset.Y);
					break;
			}
		}

#else
			if (dpnl == null || !IsVisible)
				return false;
			if (IsDrawingMode)
				return DrawingTest(dpnl, x, y, mop);
			SyncProjectionPoints(dpnl);
			return MoveTest(dpnl, x, y, mop, IsMouseNearLine(x, y, _x1, _y1, _x2, _y1, false) || IsMouseNearLine(x, y, _x2, _y1, _x2, _y2, false)
				|| IsMouseNearLine(x, y, _x2, _y2, _x1, _y2, false) || IsMouseNearLine(x, y, _x1, _y2, _x1, _y1, false));
		}

#endif
		public override void OnSelect(bool selected, ChartPanel pnl)
		{
			// Switch "selected" mode on / off
			if (selected != this.IsSelected)
			{
				this.IsSelected = selected;

				// Invalidate canvas area
				pnl.Invalidate();
			}
		}
		#endregion Mouse

		public override ProjectionRectangle GetBounds(ChartPanel pnl, bool forScale = false)
		{
#if UNRESOLVED_API // GetBoundsForEntirePanel, CanvasBounds and TraderReferenceChart/Instrument stand nowhere
			// Outside scaling, the bounds span the whole panel. For scaling, only the canvas
			// bounds are used.
			if (!forScale)
				return this.GetBoundsForEntirePanel(pnl);

			return new ProjectionRectangle(this.CanvasBounds.X, this.CanvasBounds.Y, this.CanvasBounds.Width, this.CanvasBounds.Height, this.TraderReferenceChart, this.TraderReferenceInstrument);
#else
			// A drawing does not stretch the panel's price scale.
			return forScale ? null : new ProjectionRectangle(X1, Math.Min(Y1, Y2), X2, Math.Max(Y1, Y2));
#endif
		}

		public override Tag PropertiesTag
		{
#if UNRESOLVED_API // GetCurrentTagDrawingProperties stands nowhere
			get { return GetCurrentTagDrawingProperties(); }
#else
			get { return _properties; }
#endif
		}
	}
}
