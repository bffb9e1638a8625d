/*
 * A datafeed connection that decides, per tag object, whether history may be read.
 */
namespace ValbeZa.Plugins.Datafeeds
{
    public interface IDatafeedHistoryValidator : IDatafeed, IPluginResource, IDatafeedConnection
    {
        bool CheckPermissionForReadingHistory(object tag);
    }
}
