using ValbeZa.Plugins;

namespace MbtDatafeedHistory
{
    /// <summary>
    /// Relays a history request to either a bars or a ticks callback. The constructor used decides
    /// which kind.
    /// </summary>
    internal class HistoryRequestRelay
    {
        public readonly DatafeedHistoryTicksCallback TicksCallback;

        public HistoryRequestRelay(DatafeedHistoryBarsCallback callback, DatafeedHistoryRequest request)
        {
        }

        public HistoryRequestRelay(DatafeedHistoryTicksCallback callback, DatafeedHistoryRequest request)
        {
        }
    }
}
