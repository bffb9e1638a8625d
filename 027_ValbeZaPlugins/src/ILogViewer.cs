namespace ValbeZa.Plugins
{
    /// <summary>
    /// viewer of log and message from datafeeds.
    /// </summary>
    public interface ILogViewer : IPlugin
    {
        /// <summary>
        /// opens window with Log viewer.
        /// </summary>
        void OpenLogViewer();

        /// <summary>
        /// opens window with Messages viewer.
        /// </summary>
        void OpenMessageViewer();
    }
}
