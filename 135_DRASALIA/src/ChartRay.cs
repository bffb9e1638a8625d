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
	public class ChartRay : ChartTrendLine
	{
		#region Constructors

		public ChartRay()
		{ }

		public ChartRay(bool isDrawingMode) : base(isDrawingMode)
		{ }

		public ChartRay(DateTime x1, double y1, DateTime x2, double y2) : base(x1, y1, x2, y2)
		{}
		#endregion Constructors

		#region Paint

		public override void Paint(ChartPanel pnl, PaintEventArgs e)
		{
#if UNRESOLVED_API // the canvas model (SyncProjectionPoints, ProjPoint.TransformToRelative, rectCanvasArea, this.Pen) stands nowhere; the ray's two points give the line
			SyncProjectionPoints(pnl);

			// The ray runs from the first point through the drawing's own position.
			// Cohen-Sutherland clipping draws nothing when the segment misses the canvas.
			PointF p1 = this.Points[0].ProjPoint.TransformToRelative(pnl).ToPointF();
			PointF p2 = this.TransformToRelative(pnl).ToPointF();
			float dx = p2.X - p1.X, dy = p2.Y - p1.Y;
			float len = (float)Math.Sqrt(dx * dx + dy * dy);
			if (len > 0)
			{
				float k = Math.Max(1f, (rectCanvasArea.Width + rectCanvasArea.Height + Math.Abs(p1.X - rectCanvasArea.Left) + Math.Abs(p1.Y - rectCanvasArea.Top)) / len);
				p2 = new PointF(p1.X + dx * k, p1.Y + dy * k);
			}
#else
			if (!IsVisible)
				return;
			// The ray runs from the first point through the second, on past the canvas's edge.
			// Cohen-Sutherland clipping draws nothing when the ray misses the canvas.
			PointF p1 = P1(pnl), p2 = P2(pnl);
			RectangleF rectCanvasArea = new RectangleF(pnl.master.LeftMargin, pnl.AbsoluteTop, pnl.Width, pnl.AbsoluteHeight);
			float length = Math.Max(Math.Abs(p2.X - p1.X), Math.Abs(p2.Y - p1.Y));
			if (length > 0)
			{
				float reach = (rectCanvasArea.Width + rectCanvasArea.Height) / length + 1;
				p2 = new PointF(p1.X + (p2.X - p1.X) * reach, p1.Y + (p2.Y - p1.Y) * reach);
			}
#endif

			PointF clippedP1, clippedP2;
			if( rectCanvasArea.CohenSutherlandClipLine( p1, p2, out clippedP1, out clippedP2 ) )
			{
#if UNRESOLVED_API // this.Pen stands nowhere; the trend line's pen is LinePen
				e.Graphics.DrawLine(this.Pen, clippedP1, clippedP2 );
#else
				e.Graphics.DrawLine(LinePen, clippedP1, clippedP2 );
#endif
			}
			if (ShouldDrawSelection(pnl.master, this))
				DrawSelection(e.Graphics, LinePen, P1(pnl), P2(pnl));
		}
		#endregion Paint

		#region Update

#if UNRESOLVED_API // the net-ray model (netRay, InitializeNetRay, ManageNetRay, TryManageynRay, rectCanvasArea) stands nowhere; the ray is painted from its points
		/// <summary>
		/// Updates the horizontal and vertical lines the actual ChartRay consist of.
		/// </summary>
		internal override void AdjustDrawing()
		{
			// This is the gap between the canvas bottom and the line's bottom, passed to the line
			// as its vertical offset.
			float offsetY = this.rectCanvasArea.Bottom - netRay.DrawingLine.Bounds.Bottom;

			//Nothing else to do but tell the line to update.
			netRay.DrawingLine.Update(offsetY);
		}

		private void UpdateCentralDrawingLine()
		{
			if (InitializeNetRay())
			{
			    ManageNetRay();
			}
		}

	    protected override void OnTagAdded(Tag tag)
	    {
	        var step = tag as TagDrawingProperties;
	        if (step != null)
                TryManageynRay(step.Prop);
        }
#else
		/// <summary>
		/// The ray is painted from its two points each time (Paint), so there is nothing more to update.
		/// </summary>
		internal override void AdjustDrawing()
		{
			base.AdjustDrawing();
		}
#endif
		#endregion Update

	}
}
