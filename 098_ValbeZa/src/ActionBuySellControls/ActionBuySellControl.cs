using System;
using System.Drawing;
using System.Windows.Forms;
using ValbeZa.ChartManager;
using ValbeZa.ChartManager.ActionBar;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ButtonActions;
using Nevron.UI;

namespace ActionBuySellControls
{
    /// <summary>
    /// Derives from a generic ButtonItemBase typed on ActionBuySellItem, not from the non-generic
    /// ButtonItemBase.
    /// </summary>
    internal class ActionBuySellControl : ButtonItemBase<ActionBuySellItem>
    {
        #region Events

        private EventHandler<ActionBuySellItemEventArgs> itemClicked;

        public ActionBuySellControl(ActionBarControls.ActionBarControl owner)
            : base(owner)
        {
        }

        public void AddItemClickedHandler(EventHandler<ActionBuySellItemEventArgs> handler)
        {
            itemClicked += handler;
        }

        public void RemoveItemClickedHandler(EventHandler<ActionBuySellItemEventArgs> handler)
        {
            itemClicked -= handler;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// The buttons order the chart's instrument: they are enabled while the chart can trade it.
        /// </summary>
        private bool IsOrderButtonEnabled()
        {
            return (owner?.Parent as CtlChart)?.CanTrade() ?? false;
        }
        #endregion

        /// <summary>
        /// "Buy" on the left half and "Sell" on the right, with the entry escort's name when the item has one.
        /// </summary>
        protected override string GetItemText(ActionBuySellItem item, bool isHot)
        {
            string name = item.Desc == null || string.IsNullOrEmpty(item.Desc.Name) ? string.Empty : " " + item.Desc.Name;
            return (isHot ? "Sell" : "Buy") + name;
        }

        /// <summary>
        /// A click on an enabled entry asks for a buy (left half) or a sell (right half); a second click within half
        /// a second of the first is taken as the same click.
        /// </summary>
        protected override void UpdateItemState(ActionBuySellItem item, bool isHot)
        {
            if (!item.IsEnabled || !IsOrderButtonEnabled() || (DateTime.Now - lastClickTime).TotalMilliseconds < 500)
                return;
            lastClickTime = DateTime.Now;
            itemClicked?.Invoke(this, new ActionBuySellItemEventArgs(item, isHot ? ChartBuySellAction.Sell : ChartBuySellAction.Buy));
        }

        /// <summary>
        /// Static, so one Font instance is shared by all instances and lives as long as the
        /// process.
        /// </summary>
        private static readonly Font boldFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold);
        /// <summary>
        /// Starts at DateTime.MinValue so the first click is always far from any earlier click.
        /// </summary>
        private DateTime lastClickTime = DateTime.MinValue;

        private void DrawBuySellLabel(Graphics graphics, int index, bool isActive, Rectangle bounds, Point location, bool isEnabled)
        {
            bool sell = location.X > 0;
            DrawButton(graphics, bounds, GetItemText(items[index], sell), boldFont, sell ? Color.LightSalmon : Color.PaleGreen, isActive, isEnabled);
        }

        public override void DrawItem(Graphics graphics, Rectangle clipRectangle)
        {
            for (int i = 0; i < items.Count; i++)
                for (int side = 0; side < 2; side++)
                    DrawBuySellLabel(graphics, i, this.index == i && checkState == (side == 1), new Rectangle(Bounds.X + (2 * i + side) * HalfWidth, Bounds.Y, HalfWidth, Height), new Point(side, 0), items[i].IsEnabled && IsOrderButtonEnabled());
        }

    }
}
