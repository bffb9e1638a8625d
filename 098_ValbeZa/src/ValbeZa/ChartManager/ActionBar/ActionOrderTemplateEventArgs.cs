/*
 * Event data carrying the order template item that was clicked; the reference is set once in the
 * constructor and can only be read afterwards.
 */
using System;
using ValbeZa.Plugins;

namespace ValbeZa.ChartManager.ActionBar
{
    public class ActionOrderTemplateEventArgs : EventArgs
    {
        #region Members

        private readonly ActionOrderTemplateItem _item;

        #endregion

        #region Properties


        /// <summary>
        /// The affected item
        /// </summary>
        public ActionOrderTemplateItem Item
        {
            get { return _item; }
        }

        #endregion

        public ActionOrderTemplateEventArgs(ActionOrderTemplateItem item)
        {
            _item = item;
        }
    }
}
