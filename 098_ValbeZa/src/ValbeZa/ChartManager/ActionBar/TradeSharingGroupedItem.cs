/*
 * Pairs two trade-sharing items as the left and right halves of one bar entry. Either half may be
 * null.
 */
using ValbeZa.API;

namespace ValbeZa.ChartManager.ActionBar
{
	using ValbeZa.Plugins;

	public class TradeSharingGroupedItem
	{
		private TradeSharingItem left;
		private TradeSharingItem right;

		public TradeSharingItem Left
		{
			get { return left; }
			set { left = value; }
		}

		public TradeSharingItem Right
		{
			get { return right; }
			set { right = value; }
		}
	}
}
