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

        /// <summary>
        /// Handlers are not stored, so itemClicked is never raised through these methods.
        /// </summary>
        public void AddItemClickedHandler(EventHandler<ActionBuySellItemEventArgs> handler)
        {
        }

        public void RemoveItemClickedHandler(EventHandler<ActionBuySellItemEventArgs> handler)
        {
        }

        #endregion

        #region Private Methods

        private bool IsOrderButtonEnabled()
        {
            // Always true, so order buttons never show as disabled through this check.
            return true;
        }
        #endregion

        protected override string GetItemText(ActionBuySellItem item, bool isHot)
        {
            // Null item text; code that measures or draws it must handle null.
            return null;
        }

        protected override void UpdateItemState(ActionBuySellItem item, bool isHot)
        {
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
        }

        public override void DrawItem(Graphics graphics, Rectangle clipRectangle)
        {
        }

    }
}
