namespace ValbeZa.Plugins
{
    /// <summary>
    /// Kind of a workspace item, as a package sorts it.
    /// </summary>
    public enum WorkspaceItemTypes
    {
        None,
        Script,
        Watch,
        Chart
    }
}
