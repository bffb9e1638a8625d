namespace ValbeZa.Plugins
{
    /// <summary>
    /// main and global Log
    /// </summary>
    public interface ILog : IPlugin, ILogger
    {
        /// <summary>
        /// plugin is in ready state and can be used
        /// </summary>
        bool IsReady { get; }

        /// <summary>
        /// Path of the main log file.
        /// </summary>
        string MainLogFile { get; }
    }

}
