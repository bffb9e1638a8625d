/*
 * Declares an empty Nevron tab control subclass and an empty event-args class.
 */
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;

internal sealed class AdjusterTabs : NTabControl
{
}

internal class TradingGroupUserControlEventArgs
{
}
