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

		public ChartRectangle(bool isDrawingMode) : base(isDrawingMode)
		{ }

		public ChartRectangle(DateTime x1, double y1, DateTime x2, double y2) : base(x1, y1, x2, y2)
		{}

		#region Events

		protected override void OnTagAdded(Tag tag)
		{
			TagDrawingProperties properties = tag as TagDrawingProperties;
			if (properties != null)
			    _properties = properties;
			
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
			Point p1 = new Point(_x1, _y1), p2 = new Point(_x2, _y2);
			Point p4 = new Point(_x2, _y1), p3 = new Point(_x1, _y2);
			if (_properties?.BackColor != null)
				e.Graphics.FillRectangle(_properties.BackColor, Math.Min(_x1, _x2), Math.Min(_y1, _y2), Math.Abs(_x2 - _x1), Math.Abs(_y2 - _y1));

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
			if (dpnl == null || !IsVisible)
				return false;
			if (IsDrawingMode)
				return DrawingTest(dpnl, x, y, mop);
			SyncProjectionPoints(dpnl);
			return MoveTest(dpnl, x, y, mop, IsMouseNearLine(x, y, _x1, _y1, _x2, _y1, false) || IsMouseNearLine(x, y, _x2, _y1, _x2, _y2, false)
				|| IsMouseNearLine(x, y, _x2, _y2, _x1, _y2, false) || IsMouseNearLine(x, y, _x1, _y2, _x1, _y1, false));
		}

		public override void OnSelect(bool selected, ChartPanel pnl)
		{
			// Switch "selected" mode on / off
			if (selected != this.IsSelected)
			{
				this.IsSelected = selected;

				// Invalidate canvas area
				pnl?.Invalidate();
			}
		}
		#endregion Mouse

		public override ProjectionRectangle GetBounds(ChartPanel pnl, bool forScale = false)
		{
			// A drawing does not stretch the panel's price scale.
			return forScale ? null : new ProjectionRectangle(X1, Math.Min(Y1, Y2), X2, Math.Max(Y1, Y2));
		}

		public override Tag PropertiesTag
		{
			get { return _properties; }
		}
	}
}
