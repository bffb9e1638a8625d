/*
 * A chart panel object that paints nothing, never reports a mouse hit, has no bounds or object
 * type, and ignores selection and sync calls.
 */
namespace DRASALIA
{
	public class ChartSignalStacker : Taggable, IChartPanelObject
	{
		public System.Type ObjectType
		{
			get
			{ 
				return null;
			}
		}

		public void Paint(ChartPanel pnl, System.Windows.Forms.PaintEventArgs e)
		{
		}

		public bool MouseTest(ChartPanel spnl, ChartPanel dpnl, int x, int y, MouseOperation mop)
		{
			return false;
		}

		public void OnSelect(bool selected, ChartPanel pnl)
		{
		}

		public ProjectionRectangle GetBounds(ChartPanel pnl, bool forScale = false)
		{
			return null;
		}

		public void Sync(IChartPanelObject sourceObject)
		{
		}

		private static System.Collections.Generic.IEnumerable<ChartSignal> GetVisibleSignals2(ChartPanel panel)
		{
			return null;
		}

		public ChartSignalStacker()
		{
		}
	}
}
