/*
 * Tiles the Watersign image over a chart panel as a background that takes no mouse hits, reports
 * no bounds and copies nothing on Sync.
 */
using System;
using System.Windows.Forms;

namespace DRASALIA
{
	public class ChartWatersignTiled : Taggable, IChartPanelObject
	{
		public System.Drawing.Image Watersign;

		public Type ObjectType
		{
			get { return typeof(ChartWatersign); }
		}

		public void OnSelect(bool selected, DRASALIA.ChartPanel pnl)
		{
			if( selected != this.IsSelected )
			{
				this.IsSelected = selected;
				pnl.Invalidate();
			}
		}

		public void Paint(ChartPanel pnl, PaintEventArgs e)
		{
			// Copies start at the left and top margins and step by the image size until past the
			// panel's width and height.
			for( int x = pnl.master.LeftMargin; x < pnl.Width; x += Watersign.Width )
			{
				for( int y = (int)pnl.TopMargin; y < pnl.Height; y += Watersign.Height )
				{
					e.Graphics.DrawImage( Watersign, x, y );
				}
			}
		}

		public virtual bool MouseTest(ChartPanel spnl, ChartPanel dpnl, int x, int y, MouseOperation mop)
		{
			return false;
		}

		public ProjectionRectangle GetBounds(ChartPanel pnl, bool forScale = false)
		{
			return null;
		}

		public void Sync(IChartPanelObject sourceObject)
		{

		}
	}
}
