namespace ValbeZa.Plugins
{
    /// <summary>
    /// A datafeed manager that is always both broker and datafeed provider.
    /// </summary>
    public interface IDatafeedManagerAlwaysBrokerAndDatafeed : IDatafeedManager
    {
    }
}
