namespace TradeSharingGroups
{
	using System;
	using System.Drawing;
	using ValbeZa.API;
	using ValbeZa.Helper;
	using ValbeZa.MarketChart;
	using ValbeZa.Plugins;
	using ValbeZa.CommonResources;
	using ValbeZa.ChartManager.ActionBar;
	using Font = System.Drawing.Font;

	/// <summary>
	/// Button whose entries are TradeSharingGroupedItem values, each pairing a Left and a Right
	/// trade-sharing item.
	/// </summary>
	internal class TradeSharingGroupRenderer : ButtonActions.ButtonItemBase<TradeSharingGroupedItem>
	{
		#region Private Variables

		private Int32 state;
		private DateTime timestamp;
		/// <summary>
		/// Receives ActionTradeSharingItemEventArgs, carrying both the item and its sharing action.
		/// </summary>
		private EventHandler<ActionTradeSharingItemEventArgs> itemActivated;

		#endregion

		#region Public Events

		/// <summary>
		/// Handlers are registered through this add and remove pair rather than a declared event,
		/// so subscribers keep the same delegate to detach.
		/// </summary>
		public void AddItemActivated(EventHandler<ActionTradeSharingItemEventArgs> handler)
		{
		}

		public void RemoveItemActivated(EventHandler<ActionTradeSharingItemEventArgs> handler)
		{
		}
		#endregion

		#region Overrides

		protected override String GetItemText(TradeSharingGroupedItem actionItem, Boolean right)
		{
			return null;
		}

		protected override void UpdateItemState(TradeSharingGroupedItem actionItem, Boolean right)
		{
		}

		#endregion

		#region Draw

		public override void DrawItem(Graphics graphics, Rectangle rectangle)
		{
		}
		#endregion

		#region Transforms

		public void Refresh()
		{
		}

		#endregion
	}
}
