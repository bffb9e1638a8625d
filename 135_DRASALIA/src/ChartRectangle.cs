using System;
using System.Drawing;
using System.Windows.Forms;
using ValbeZa.Helper;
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

		public ChartRectangle(bool isDrawingMode)
		{ }

		public ChartRectangle(DateTime x1, double y1, DateTime x2, double y2)
		{}

		#region Events

		protected override void OnTagAdded(Tag tag)
		{
			TagDrawingProperties properties = tag as TagDrawingProperties;
			if (properties != null)
			    MergeTagDrawingProperties(properties);
			
		}
		#endregion Events

		#endregion Constructors

		#region Paint

		protected MouseAction _mouseAction = MouseAction.None;
		protected int _x1, _y1;
		protected int _x2, _y2;

		public override void Paint(ChartPanel pnl, PaintEventArgs e)
		{
			SyncProjectionPoints(pnl);

			ProjectionPoint p1 = Points[0].ProjPoint.TransformToAbsolute(ChartCanvas);
			ProjectionPoint p2 = this.TransformToAbsolute(ChartCanvas);
			// The other two corners pair each point's X with the other point's value, so the
			// rectangle stays axis-aligned in value space.
			ProjectionPoint p4 = new ProjectionPoint(p2.X, p1.DoubleY, p2.ValueShiftY, ChartCanvas.ValuesPerPixel);
			ProjectionPoint p3 = new ProjectionPoint(p1.X, p2.DoubleY, p1.ValueShiftY, ChartCanvas.ValuesPerPixel);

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

		}


		private void DrawDot(PaintEventArgs pe, Rectangle dotArea) 
		{
			Brush brush = IsSelected ? Brushes.Red : Brushes.White;
			pe.Graphics.FillRectangle(brush, dotArea);
			pe.Graphics.DrawRectangle(Pens.Black, dotArea);
		}

		#endregion Paint

		#region Mouse
		public override bool MouseTest(ChartPanel spnl, ChartPanel dpnl, int x, int y, MouseOperation mop)
		{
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
					return (space & DrawingSpacePoints.OuterLine) == DrawingSpacePoints.OuterLine;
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
			// Outside scaling, the bounds span the whole panel. For scaling, only the canvas
			// bounds are used.
			if (!forScale)
				return this.GetBoundsForEntirePanel(pnl);

			return new ProjectionRectangle(this.CanvasBounds.X, this.CanvasBounds.Y, this.CanvasBounds.Width, this.CanvasBounds.Height, this.TraderReferenceChart, this.TraderReferenceInstrument);
		}

		public override Tag PropertiesTag
		{
			get { return GetCurrentTagDrawingProperties(); }
		}
	}
}
