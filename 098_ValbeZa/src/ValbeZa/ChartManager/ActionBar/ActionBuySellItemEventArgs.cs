/*
 * Event data carrying a buy/sell item together with the ChartBuySellAction applied to it. Both are
 * set once in the constructor and exposed read-only, though the item's own properties can still be
 * changed.
 */
using System;
using ValbeZa.Plugins;

namespace ValbeZa.ChartManager.ActionBar
{
    public class ActionBuySellItemEventArgs : EventArgs
    {
        #region Members
        private readonly ActionBuySellItem _item;
        private readonly ChartBuySellAction _action;
        #endregion

        #region Properties

        /// <summary>
        /// The affected item
        /// </summary>
        public ActionBuySellItem Item
        {
            get { return _item; }
        }

        /// <summary>
        /// The action
        /// </summary>
        public ChartBuySellAction Action
        {
            get { return _action; }
        }


        #endregion

        #region Constructor

        public ActionBuySellItemEventArgs(ActionBuySellItem item, ChartBuySellAction action)
        {
            _item = item;
            _action = action;
        }
        #endregion
    }
}
