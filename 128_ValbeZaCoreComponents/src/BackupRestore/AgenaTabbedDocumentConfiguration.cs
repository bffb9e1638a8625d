namespace ValbeZa.CoreComponents.BackupRestore
{
    /// <summary>
    /// Options of a control shown as a tabbed document; the default takes the workspace's own.
    /// </summary>
    internal struct AgenaTabbedDocumentConfiguration
    {
    }
}
