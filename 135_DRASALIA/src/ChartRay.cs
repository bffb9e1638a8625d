using System;
using System.Drawing;
using System.Windows.Forms;
using ValbeZa.Helper;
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

			PointF clippedP1, clippedP2;
			if( rectCanvasArea.CohenSutherlandClipLine( p1, p2, out clippedP1, out clippedP2 ) )
			{
				e.Graphics.DrawLine(LinePen, clippedP1, clippedP2 );
			}
			if (ShouldDrawSelection(pnl.master, this))
				DrawSelection(e.Graphics, LinePen, P1(pnl), P2(pnl));
		}
		#endregion Paint

		#region Update

		/// <summary>
		/// The ray is painted from its two points each time (Paint), so there is nothing more to update.
		/// </summary>
		internal override void AdjustDrawing()
		{
			base.AdjustDrawing();
		}
		#endregion Update

	}
}
