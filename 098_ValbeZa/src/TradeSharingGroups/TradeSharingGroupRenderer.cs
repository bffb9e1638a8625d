/*
 * Renders trade-sharing entries through ButtonItemBase, each as a left and a right half built from
 * a TradeSharingGroupedItem. Each half is labelled with its item's text. A click on a present,
 * enabled half records the time and raises itemActivated with that item and its Action. Refresh
 * repaints the bar through the owner.
 */
namespace TradeSharingGroups
{
	using System;
	using System.Drawing;
	using ValbeZa.API;
	using ValbeZa.Helper;
	using ValbeZa.Plugins;
	using ValbeZa.CommonResources;
	using ValbeZa.ChartManager.ActionBar;
	using Font = System.Drawing.Font;

	internal class TradeSharingGroupRenderer : ButtonActions.ButtonItemBase<TradeSharingGroupedItem>
	{
		#region Private Variables

		private Int32 state;
		/// <summary>
		/// Set to the local time of the most recent activation.
		/// </summary>
		private DateTime timestamp;
		private EventHandler<ActionTradeSharingItemEventArgs> itemActivated;

		#endregion

		#region Public Events

		public TradeSharingGroupRenderer(ActionBarControls.ActionBarControl owner)
			: base(owner)
		{
		}

		public void AddItemActivated(EventHandler<ActionTradeSharingItemEventArgs> handler)
		{
			itemActivated += handler;
		}

		public void RemoveItemActivated(EventHandler<ActionTradeSharingItemEventArgs> handler)
		{
			itemActivated -= handler;
		}
		#endregion

		#region Overrides

		/// <summary>
		/// A missing half (null Left or Right) is drawn with empty text.
		/// </summary>
		protected override String GetItemText(TradeSharingGroupedItem actionItem, Boolean right)
		{
			var item = right ? actionItem.Right : actionItem.Left;
			return item == null ? String.Empty : item.Text;
		}

		protected override void UpdateItemState(TradeSharingGroupedItem actionItem, Boolean right)
		{
			var item = right ? actionItem.Right : actionItem.Left;
			// A click on a missing or disabled half does nothing: no timestamp, no event.
			if (item == null || !item.IsEnabled)
				return;
			timestamp = DateTime.Now;
			// The event carries both the item and its Action, read at the moment of the click.
			itemActivated?.Invoke(this, new ActionTradeSharingItemEventArgs(item, item.Action));
		}

		#endregion

		#region Draw

		public override void DrawItem(Graphics graphics, Rectangle rectangle)
		{
			base.DrawItem(graphics, rectangle);
		}
		#endregion

		#region Transforms

		/// <summary>
		/// Asks the owning bar control to invalidate, which leads to another DrawItem call.
		/// </summary>
		public void Refresh()
		{
			owner.Invalidate();
		}

		#endregion
	}
}
