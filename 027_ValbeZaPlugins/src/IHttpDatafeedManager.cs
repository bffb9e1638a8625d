/*
 * A datafeed manager that also exposes a read-only host string.
 */
namespace ValbeZa.Plugins
{
    public interface IHttpDatafeedManager : IDatafeedManager
    {
        string Host { get; }
    }
}
