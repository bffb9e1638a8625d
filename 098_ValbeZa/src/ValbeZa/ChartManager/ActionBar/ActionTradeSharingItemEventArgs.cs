/*
 * Event data for an activated trade-sharing half. It carries the item and the action, both fixed
 * at construction.
 */
namespace ValbeZa.ChartManager.ActionBar
{
	using Plugins;

	public class ActionTradeSharingItemEventArgs : EventArgs<TradeSharingItem>
	{
		private readonly TradeSharingItem item;
		private readonly ChartTradeSharingAction action;
		public TradeSharingItem Item
		{
			get
			{
				return item;
			}
		}

		public ChartTradeSharingAction Action
		{
			get
			{
				return action;
			}
		}

		/// <summary>
		/// The renderer passes the clicked item together with that item's own Action.
		/// </summary>
		public ActionTradeSharingItemEventArgs(TradeSharingItem item, ChartTradeSharingAction action)
		{
			this.item = item;
			this.action = action;
		}
	}
}
