namespace ValbeZa.CoreComponents.BackupRestore
{
    /// <summary>
    /// How a named control docks in the workspace: in place (a tab of the document area) or floating.
    /// </summary>
    internal enum WorkspaceDockMode
    {
        InPlace,
        Floating
    }
}
