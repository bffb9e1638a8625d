using ValbeZa.API;
using ValbeZa.Plugins;
using System.Collections.Generic;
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
using System.Security.Cryptography;

namespace ValbeZa.Rithmic.RAPIPlus
{
    /// <summary>
    /// Specifies the trader
    /// </summary>
    public class RithmicTraderParams : List<string>
    {
    }
}
