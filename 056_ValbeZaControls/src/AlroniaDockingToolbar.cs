using Nevron.UI.WinForm.Controls;

namespace ValbeZa.Controls
{
    /// <summary>
    /// The application's docking toolbar (editor and chart toolbars).
    /// </summary>
    public class AlroniaDockingToolbar : NDockingToolbar
    {
    }
}
