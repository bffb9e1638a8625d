using ValbeZa.API;
using ValbeZa.Plugins;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Drawing.Design;
using static System.Windows.Forms.ListViewItem;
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
