namespace ValbeZa.Plugins.User
{
    /// <summary>
    /// How an exception dumped to the core's log (ExceptionExtensions.DumpToLog) concerns the user.
    /// </summary>
    public enum LogSeverity
    {
        /// <summary>
        /// The job goes on without the failed part; the log warns of it.
        /// </summary>
        WarnUser
    }
}
