using Nevron.UI.WinForm.Controls;

namespace ValbeZa.CoreComponents.LogViewer
{
    /// <summary>
    /// Renders the grid in the look of the docking panels' tab strips.
    /// </summary>
    internal sealed class DockPanelTabStripRenderer : NTabControlRenderer
    {
    }
}
