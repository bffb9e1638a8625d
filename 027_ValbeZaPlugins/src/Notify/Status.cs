namespace ValbeZa.Plugins.Notify
{
    /// <summary>
    /// Severity of a plug-in's log entry.
    /// </summary>
    public enum Status
    {
        Info,
        Warning,
        Error
    }
}
