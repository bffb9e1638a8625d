/*
 * Event data that hands one indicator item to handlers; the item is set once in the constructor
 * and exposed read-only.
 */
using System;

namespace ValbeZa.ChartManager.ActionBar
{
    public class ActionIndicatorsEventArgs : EventArgs
    {
        #region Members

        private readonly ActionIndicatorsItem _item;

        #endregion

        #region Properties

        /// <summary>
        /// The affected item
        /// </summary>
        public ActionIndicatorsItem Item
        {
            get { return _item; }
        }

        #endregion

        public ActionIndicatorsEventArgs(ActionIndicatorsItem item)
        {
            _item = item;
        }
    }
}
