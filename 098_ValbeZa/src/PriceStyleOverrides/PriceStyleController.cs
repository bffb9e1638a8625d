/*
 * Drives a bar of price-style buttons, one per ActionPriceStyleItem. Each button is labelled with
 * its item's ToString, and a click passes the item to every subscribed handler. Handlers are
 * attached and detached through the Add and Remove methods rather than an event declaration.
 */
namespace PriceStyleOverrides
{
    using System;
    using System.Drawing;
    using ValbeZa.API;
    using ValbeZa.CommonResources;
    using ValbeZa.Helper;
    using ValbeZa.ChartManager.ActionBar;
    using Font = System.Drawing.Font;
	using ValbeZa.Plugins;

	internal class PriceStyleController : ActionItemControls.ActionItemControlBase<ActionPriceStyleItem>
	{
		#region Private Variables

		/// <summary>
		/// This stays null until a handler is added, and becomes null again once the last one is
		/// removed.
		/// </summary>
		private EventHandler<EventArgs<ActionPriceStyleItem>> styleChanged;
        #endregion

		public PriceStyleController(ActionBarControls.ActionBarControl owner)
			: base(owner)
		{
		}

		public void AddStyleChanged(EventHandler<EventArgs<ActionPriceStyleItem>> handler)
		{
			styleChanged += handler;
		}

		public void RemoveStyleChanged(EventHandler<EventArgs<ActionPriceStyleItem>> handler)
		{
			styleChanged -= handler;
		}

		protected override void UpdateItemWrappers(ActionBarItems.ActionBarItemButton<ActionPriceStyleItem> item)
		{
			// The label is the item's Type, or an empty string when Type is null.
			item.Text = item.GetItem().ToString();
		}

		protected override void OnItemClicked(ActionPriceStyleItem item)
		{
			// The null-conditional call skips the raise when there are no subscribers.
			styleChanged?.Invoke(this, new EventArgs<ActionPriceStyleItem>(item));
		}
    }
}
