/*
 * Pairs a history request with the callback that receives its result: the bars constructor leaves
 * TicksCallback null and the ticks constructor leaves BarsCallback null, so a reader checks which
 * one is set.
 */
using ValbeZa.Plugins;

namespace MbtDatafeedHistory
{
    internal class HistoryRequestRelay
    {
        public readonly DatafeedHistoryTicksCallback TicksCallback;
        public readonly DatafeedHistoryBarsCallback BarsCallback;
        public readonly DatafeedHistoryRequest Request;

        public HistoryRequestRelay(DatafeedHistoryBarsCallback callback, DatafeedHistoryRequest request)
        {
            BarsCallback = callback;
            Request = request;
        }

        public HistoryRequestRelay(DatafeedHistoryTicksCallback callback, DatafeedHistoryRequest request)
        {
            TicksCallback = callback;
            Request = request;
        }
    }
}
