/*
 * Serializable pairing of a buy or sell entry signal description with an enabled flag; both are
 * plain get/set properties with no checks.
 */
using System;
using ValbeZa.Plugins;
using ValbeZa.Helper;
using ValbeZa.API;

namespace ValbeZa.ChartManager.ActionBar
{
    [Serializable]
    public class ActionBuySellItem
    {
        private bool _isEnabled;
        private ChartBuySellEntrySignalDesc _desc;


        public bool IsEnabled
        {
            get { return _isEnabled; }
            set { _isEnabled = value; }
        }

        public ChartBuySellEntrySignalDesc Desc
        {
            get { return _desc; }
            set { _desc = value; }
        }

        
    }
}
