namespace ValbeZa.Plugins
{
    /// <summary>
    /// Represents interface for datafeed manager that supports check account functionality.
    /// </summary>
    public interface IDatafeedManagerSelfContained : IDatafeedManager
    {
        /// <summary>
        /// Initializes the specified parameters.
        /// </summary>
        void Initialize(AccountConnection accountConnection);
    }
}
