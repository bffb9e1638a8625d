/*
 * Event data that passes one instrument list item to handlers, such as the one ActionInstListBox
 * raises on a left click; the item is fixed at construction.
 */
using System;
using ValbeZa.Plugins;

namespace ValbeZa.ChartManager.ActionBar
{
    public class ActionInstListItemEventArgs : EventArgs
    {
        #region Members

        private readonly ActionInstListItem _item;

        #endregion

        #region Properties

        /// <summary>
        /// The affected item
        /// </summary>
        public ActionInstListItem Item
        {
            get { return _item; }
        }

        #endregion

        #region Konstrukor
        /// <summary>
        /// The affected item
        /// </summary>
        public ActionInstListItemEventArgs(ActionInstListItem item)
        {
            _item = item;
        }
        #endregion


    }
}
