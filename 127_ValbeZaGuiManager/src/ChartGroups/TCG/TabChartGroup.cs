using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using ValbeZa.API;
using ValbeZa.DTO;
using ValbeZa.Plugins;
using ValbeZa.UserControls;
using Nevron.UI.WinForm.Controls;

namespace ValbeZa.GuiManager.ChartGroups.TCG
{
}
