using System.Windows.Forms;
using ValbeZa.DTO;
using ValbeZa.Base;
using ValbeZa.GraphicProvider;
using ValbeZa.UserControls.Main;
using Nevron.UI.WinForm.Controls;

/// <summary>
/// Tab control built on Nevron's NTabControl.
/// </summary>
internal sealed class AdjusterTabs : NTabControl
{
}

internal class TradingGroupUserControlEventArgs
{
}
