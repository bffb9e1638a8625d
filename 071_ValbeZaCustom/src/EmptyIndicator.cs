#region Using Statements
using System.Windows.Forms;
using System.Xml.Serialization;

using ValbeZa.Plugins;
using ValbeZa.API;
using ValbeZa.Custom;
using ValbeZa.Helper;
#endregion

namespace ValbeZa.Custom
{
    /// <summary>
    /// !!!DO NOT USE!!!
    /// This indicator is used for internal purpose only and must not be used.
    /// </summary>
    [NotUsable]
    public class EmptyIndicator : Indicator
    {
    }
}
