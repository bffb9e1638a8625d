namespace ValbeZa.Plugins.User
{
    /// <summary>
    /// How an exception logged through ICore.LogException concerns the user.
    /// </summary>
    public enum ExceptionType
    {
        /// <summary>
        /// The job goes on without the failed part; the log warns of it.
        /// </summary>
        WarnUser
    }
}
