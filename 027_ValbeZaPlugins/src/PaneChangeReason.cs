namespace ValbeZa.Plugins
{
    /// <summary>
    /// Why the GUI is told about a content pane (IGuiManager.ContentPaneStateChanged).
    /// </summary>
    public enum PaneChangeReason
    {
        Add,
        Remove
    }
}
