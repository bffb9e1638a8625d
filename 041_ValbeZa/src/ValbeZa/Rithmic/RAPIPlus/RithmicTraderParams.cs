using ValbeZa.API;
using ValbeZa.Plugins;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Drawing.Design;
using static System.Windows.Forms.ListViewItem;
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
