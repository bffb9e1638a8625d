/*
 * Serializable action bar item that records an order template name on top of ActionItem. ToString
 * returns the name, or an empty string while the name is still null, so callers can display it
 * without a null check.
 */
using System;
using ValbeZa.Plugins;

namespace ValbeZa.ChartManager.ActionBar
{
    [Serializable()]
    /// <summary>
    /// Wrapper class. Tracks the order template name.
    /// </summary>
    public class ActionOrderTemplateItem : ActionItem
    {
        #region Members

        private string _orderTemplateName = null;
        #endregion

        #region Information Properties

        public ActionOrderTemplateItem()
        {
        }

        /// <summary>
        /// OrderTemplate name
        /// </summary>
        public string OrderTemplateName
        {
            get { return _orderTemplateName; }
            set { _orderTemplateName = value; }
        }

        #endregion

        #region Overridden Base Members
        public override string ToString()
        {
            return _orderTemplateName ?? string.Empty;
        }
        #endregion
    }
}
