using ValbeZa.Plugins;
using System.Xml.Serialization;

namespace ValbeZa.GuiManager.ChartGroups.TCG
{
}
