/*
 * Contract for reporting usage events under a module name or a clicked object, with optional
 * context.
 */
namespace ValbeZa.Plugins
{
    public interface IUsageStatistics
    {
        void SendStatistic(string module, string @event);
        void SendStatistic(string module, string context, string @event);
        void SendStatistic(object clickedItem, string context, string @event);

    }
}
