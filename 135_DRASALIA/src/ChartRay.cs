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

		public ChartRay(bool isDrawingMode)
		{ }

		public ChartRay(DateTime x1, double y1, DateTime x2, double y2)
		{}
		#endregion Constructors

		#region Paint

		public override void Paint(ChartPanel pnl, PaintEventArgs e)
		{
			SyncProjectionPoints(pnl);

			// The ray runs from the first point through the drawing's own position.
			// Cohen-Sutherland clipping draws nothing when the segment misses the canvas.
			PointF p1 = this.Points[0].ProjPoint.TransformToRelative(pnl).ToPointF();
			PointF p2 = this.TransformToRelative(pnl).ToPointF();

			PointF clippedP1, clippedP2;
			if( rectCanvasArea.CohenSutherlandClipLine( p1, p2, out clippedP1, out clippedP2 ) )
			{
				e.Graphics.DrawLine(this.Pen, clippedP1, clippedP2 );
			}
		}
		#endregion Paint

		#region Update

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
		#endregion Update

	}
}
