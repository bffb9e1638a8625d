using ValbeZa.Plugins;

namespace ValbeZa.HttpBasedDatafeed
{
    /// <summary>
    /// Manager of a datafeed that polls an HTTP server; Host is the server's address.
    /// </summary>
    public abstract class HttpDatafeedManagerBase : DatafeedManagerBase, IHttpDatafeedManager
    {
        public abstract string Host { get; }
    }
}
