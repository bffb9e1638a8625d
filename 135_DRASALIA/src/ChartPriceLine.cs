using System;
using System.Drawing;
using System.Windows.Forms;

namespace DRASALIA
{
	/// <summary>
	/// High-volume chart element displaying information at the vertical axis.
	/// 
	/// Optimized for "mass production": easily creating / removing and promoting when emphasized (MouseTest)
	/// </summary>
	public class ChartPriceLine : Taggable, IChartPanelObject
	{
		private double _price;
		public double Price
		{
			get { return _price; }
			set
			{
				_price = value;
				// The marker is kept in step so the axis label follows price changes made after
				// the first paint.
				if( marker != null )
					marker.Price = value;
			}
		}
		public bool ShowLine, ShowPrice;
		public bool Visible { get { return ShowLine || ShowPrice; } }

		private ChartPriceMarker marker;

		public ChartPriceLine()
		{ }

		public ChartPriceLine(double price)
		{
			Price = price;
		}

		/// <summary>
		/// The marker stands among the panel's objects (and, in the chart of another generation, among the chart's
		/// secondary objects), so it has to be removed from them before disposal.
		/// </summary>
		public void RemoveDrawing(ChartPanel pnl)
		{
			if( marker != null )
			{
				pnl.Objects.Remove(marker);
#if UNRESOLVED_API
				pnl.Chart.SecondaryChartObjects.Remove(marker);
#endif
				marker.Dispose();
				marker = null;
			}
		}

		public Type ObjectType
		{
			get { return typeof(ChartPriceLine); }
		}

		public void Paint(ChartPanel pnl, PaintEventArgs e)
		{
			// The marker is created lazily once a panel is known. Later paints do nothing until
			// RemoveDrawing clears it.
			if( marker == null )
			{
				marker = new ChartPriceMarker(Price, true, false, false, this);
				marker.Color = Color.FromArgb(15, Color.Gray);
				marker.ShowPlusPrice = ShowPrice;
				marker.Price = Price;
				marker.EnablePriceChange = false;

				pnl.Objects.AddUnique(marker);
#if UNRESOLVED_API
				pnl.Chart.SecondaryChartObjects.Add(marker, false);
#endif
			}
		}

		public bool MouseTest(ChartPanel spnl, ChartPanel dpnl, int x, int y, MouseOperation mop)
		{
			return false;
		}

		public void OnSelect(bool selected, DRASALIA.ChartPanel pnl)
		{
		}

		public ProjectionRectangle GetBounds(ChartPanel pnl, bool forScale = false)
		{
			return null;
		}

		public void Sync(IChartPanelObject sourceObject)
		{
			// This throws if the source is not a ChartPriceLine.
			this.Price = (sourceObject as ChartPriceLine).Price;
		}
	}
}
