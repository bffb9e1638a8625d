/*
 * A freehand stroke on the chart, stored as time and price points so it follows scrolling and
 * scaling. In drawing mode the mouse test feeds each press, move and release to
 * PerformMouseAction, which collects points and, on release, closes the stroke and gives up mouse
 * capture. Each Paint turns the points into pixels, keeps them for hit testing, and draws them as
 * connected lines or, for a single point, a dot. Outside drawing mode a click hits the stroke when
 * it falls within four pixels of any segment.
 */
using System.Linq;

namespace DRASALIA
{
	public class ChartFreeHand : Taggable, IChartDrawing, IChartPanelObject, IChartObjectsNotifyReceiver, System.IDisposable
	{
		private Tags.TagDrawingProperties drawingParameterTag;

		private ProjectionRectangle projectionRectangle_Canvas;

		private readonly System.Collections.Generic.List<ProjectionPoint> points_;

		private System.Drawing.Point[] canvasPoints_;

		private System.Drawing.Rectangle canvasRectangle_;

		private System.Drawing.Pen drawingPen_;

		private System.Drawing.Point[] drawingPoints_;

		private System.Drawing.Rectangle drawingRectangle_;

		private bool isClosed_;

		private string id_;

		private bool isDrawingMode_;

		private bool isVisible_;

		public ChartFreeHand()
		{
			points_ = new System.Collections.Generic.List<ProjectionPoint>();
			isVisible_ = true;
		}

		public ChartFreeHand(System.Collections.Generic.IEnumerable<ProjectionPoint> points) : this()
		{
			points_.AddRange(points);
			// Points given up front make a finished stroke; AddPoint ignores further input once it
			// is closed.
			isClosed_ = true;
		}

		/// <summary>
		/// A stroke to draw with the mouse (the chart's drawing tool).
		/// </summary>
		public ChartFreeHand(bool isDrawingMode) : this()
		{
			isDrawingMode_ = isDrawingMode;
		}

		internal ChartPanel Panel;

		public System.Collections.Generic.IEnumerable<ProjectionPoint> Points
		{
			get
			{
				return points_;
			}
		}

		public System.Type ObjectType
		{
			get
			{ 
				return GetType();
			}
		}

		public void Paint(ChartPanel pnl, System.Windows.Forms.PaintEventArgs e)
		{
			if (!isVisible_ || points_.Count == 0)
				return;
			var pen = drawingParameterTag?.Pen ?? DRASALIA.Tags.TagDrawingProperties.DefaultDrawingBluePen ?? System.Drawing.Pens.Blue;
			// The pixel points are kept in canvasPoints_ so Touches can test against what was
			// painted last.
			canvasPoints_ = ToCanvasPoints(pnl.master, pnl, out canvasRectangle_);
			DrawPoints(e.Graphics, canvasRectangle_, pen);
		}

		public bool MouseTest(ChartPanel spnl, ChartPanel dpnl, int x, int y, MouseOperation mop)
		{
			if (dpnl == null)
				return false;
			if (isDrawingMode_)
			{
				PerformMouseAction(dpnl, x, y, mop);
				// In drawing mode every mouse event is claimed, so the whole stroke's input
				// reaches this object.
				return true;
			}
			return isVisible_ && Touches(dpnl, x, y);
		}

		protected void FinishDrawing(ChartPanel panel, bool restoreCursor)
		{
			// Drawing mode and the open stroke end before capture is released and the chart is
			// told, so later mouse events no longer go to PerformMouseAction.
			isDrawingMode_ = false;
			isClosed_ = true;
			Leave(panel, restoreCursor);
			panel.master.MouseCapturePanel = null;
			panel.master.OnObjectDrawn();
		}

		protected void Leave(ChartPanel panel, bool restoreCursor)
		{
			if (panel.master.MouseCaptureObject == this)
				panel.master.MouseCaptureObject = null;
			if (restoreCursor)
				panel.master.RestoreCursor();
		}

		public void OnSelect(bool selected, ChartPanel pnl)
		{
			IsSelected = selected;
		}

		public ProjectionRectangle GetBounds(ChartPanel pnl, bool forScale = false)
		{
			if (points_.Count == 0)
				return null;
			// Bounds are in time and price: earliest to latest time, lowest to highest price; an
			// empty stroke has none.
			return new ProjectionRectangle(points_.Min(p => p.X), points_.Min(p => p.Y), points_.Max(p => p.X), points_.Max(p => p.Y));
		}

		private System.Drawing.Point[] ToCanvasPoints(MarketChart mc, ChartPanel panel, out System.Drawing.Rectangle rect)
		{
			var points = points_.Select(p => new System.Drawing.Point(Geometry.GetXByDate(mc, p.X), Geometry.GetYByPrice(panel, p.Y))).ToArray();
			rect = points.Length == 0 ? System.Drawing.Rectangle.Empty : System.Drawing.Rectangle.FromLTRB(
				points.Min(p => p.X), points.Min(p => p.Y), points.Max(p => p.X), points.Max(p => p.Y));
			return points;
		}

		private void UpdateDrawingPoints()
		{
			drawingPoints_ = canvasPoints_;
			drawingRectangle_ = canvasRectangle_;
		}

		private void AddPoint(ProjectionPoint touch)
		{
			if (!isClosed_)
				points_.Add(touch);
		}

		/// <summary>
		/// While drawing: the press starts the stroke, moving adds its points, the release ends it.
		/// </summary>
		private void PerformMouseAction(ChartPanel dpnl, int x, double y, MouseOperation mop)
		{
			var m = dpnl.master;
			// The mouse pixel becomes a time and price so the stroke is stored in chart terms.
			var point = new ProjectionPoint(Geometry.GetDateByX(m, x), Geometry.GetPriceByY(dpnl, (int)y));
			switch (mop)
			{
				case MouseOperation.LeftDown:
					// A press starts a new stroke from scratch and captures the mouse to this
					// object and panel.
					points_.Clear();
					AddPoint(point);
					m.MouseCaptureObject = this;
					m.MouseCapturePanel = dpnl;
					break;
				case MouseOperation.Move:
					// Moves before any press add nothing.
					if (points_.Count > 0)
						AddPoint(point);
					break;
				case MouseOperation.LeftUp:
					if (points_.Count > 0)
					{
						AddPoint(point);
						FinishDrawing(dpnl, true);
					}
					break;
			}
			m.Mark2Invalidate(true);
		}

		private void DrawPoints(System.Drawing.Graphics g, System.Drawing.Rectangle r, System.Drawing.Pen p)
		{
			UpdateDrawingPoints();
			// GDI+ DrawLines needs at least two points, so a one-point stroke is painted as a
			// 4-pixel dot centred on it.
			if (drawingPoints_.Length == 1)
				DrawPoint(g, new System.Drawing.SolidBrush(p.Color), drawingPoints_[0]);
			else
				g.DrawLines(p, drawingPoints_);
		}

		private void DrawPoint(System.Drawing.Graphics g, System.Drawing.Brush brush, System.Drawing.Point point)
		{
			g.FillEllipse(brush, point.X - 2, point.Y - 2, 4, 4);
		}

		private bool Touches(ChartPanel dpnl, int x, int y)
		{
			// Uses the pixels from the last Paint, computing them only if nothing has been painted
			// yet.
			var points = canvasPoints_ ?? ToCanvasPoints(dpnl.master, dpnl, out canvasRectangle_);
			for (int i = 1; i < points.Length; i++)
				if (LinesCross(points[i - 1], points[i], x, y))
					return true;
			return false;
		}

		private bool LinesCross(System.Drawing.Point A, System.Drawing.Point B, int X, int Y)
		{
			// Within four pixels of the segment.
			double dx = B.X - A.X, dy = B.Y - A.Y, len = dx * dx + dy * dy;
			// t is the mouse's projection onto AB, clamped to 0..1 so the nearest point stays on
			// the segment; a zero-length segment uses A. Example: A(0,0), B(10,0), mouse (5,3)
			// gives t 0.5, offset (0,-3), 9 ≤ 16, a hit.
			double t = len == 0 ? 0 : System.Math.Max(0, System.Math.Min(1, ((X - A.X) * dx + (Y - A.Y) * dy) / len));
			double px = A.X + t * dx - X, py = A.Y + t * dy - Y;
			return px * px + py * py <= 16;
		}

		public void Sync(IChartPanelObject sourceObject)
		{
			// Copying from itself is skipped, since clearing first would empty the source.
			if (sourceObject is ChartFreeHand source && source != this)
			{
				points_.Clear();
				points_.AddRange(source.points_);
			}
		}

		public string Id
		{
			get
			{ 
				return id_;
			}

			set
			{
				id_ = value;
			}
		}

		public Tags.Tag PropertiesTag
		{
			get
			{ 
				return drawingParameterTag;
			}
		}

		public System.Drawing.Rectangle GetDrawingSize(ChartPanel panel)
		{
			ToCanvasPoints(panel.master, panel, out var rect);
			return rect;
		}

		protected override void OnTagAdded(Tags.Tag tag)
		{
			if (tag is DRASALIA.Tags.TagDrawingProperties properties)
				drawingParameterTag = properties;
		}

		public bool IsDrawingMode
		{
			get
			{ 
				return isDrawingMode_;
			}

			private set
			{
				isDrawingMode_ = value;
			}
		}

		public bool IsVisible
		{
			get
			{ 
				return isVisible_;
			}

			set
			{
				isVisible_ = value;
			}
		}

		void IChartObjectsNotifyReceiver.OnAdded(ChartPanel panel)
		{
			Panel = panel;
		}

		void IChartObjectsNotifyReceiver.OnRemoved(ChartPanel panel)
		{
			Panel = null;
		}

		public void Dispose()
		{
			drawingPen_?.Dispose();
		}
	}
}
