namespace ValbeZa.HistoryManager
{
    /// <summary>
    /// How much a log message of the history manager matters.
    /// </summary>
    internal enum SeverityLevel
    {
        Debug,
        Info,
        Warning,
        Error
    }
}
