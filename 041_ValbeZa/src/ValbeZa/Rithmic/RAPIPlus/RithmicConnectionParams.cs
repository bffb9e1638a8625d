using ValbeZa.API;
using ValbeZa.Plugins;
using System.Collections.Generic;
using System.Security.Cryptography;
using ValbeZa.UserCode;
using System.Xml.Serialization;
using ValbeZa.Plugins.Broker;
using ValbeZa.Plugins.FeedAdapter;
using ValbeZa.Plugins.Edit;
using ValbeZa.Plugins.Alerts;
using ValbeZa.Plugins.Widgets;
using ValbeZa.Plugins.Views;
using ValbeZa.Services;
using ValbeZa.UserCode.Commissions;
using ValbeZa.UserCode.BrokerSymbols;
using ValbeZa.Plugins.BarsPeriodTypes;
using System.Windows.Forms;
using ValbeZa.Plugins.TimeZones;
using ValbeZa.Plugins.ExecutionAdapter;
using System.Drawing.Design;
using ValbeZa.Custom;
using static System.Windows.Forms.ListViewItem;
using ValbeZa.Plugins.ChartStyles;
using static System.Windows.Forms.VisualStyles.VisualStyleElement;
using System.Runtime.CompilerServices;

namespace ValbeZa.Rithmic.RAPIPlus
{
    /// <summary>
    /// Specifies the rithmic connection parameters
    /// </summary>
    public class RithmicConnectionParams
    {
        /// <summary>
        /// Specifies the trader parameters
        /// </summary>
        public RithmicTraderParams RithmicTraderParams
        {
            // Starts as an empty trader list, so callers can add names without a null check.
            // Assigning null replaces it.
            get;
            set;
        } = new RithmicTraderParams();

        /// <summary>
        /// Holds the list of accounts
        /// </summary>
        public List<RithmicApiParams> RithmicApiParams
        {
            // One entry per API setup. A new instance starts with an empty list, not null, and
            // setting it to null is still allowed.
            get;
            set;
        } = new List<RithmicApiParams>();
    }
}
