/*
 * Holds a public request count; the constructor takes a count, a history request and a bars
 * callback.
 */
using ValbeZa.Plugins;

namespace Datafeed.HistoryRequests
{
    internal sealed class HistoryRequestHandler
    {
        public int RequestCount;

        public HistoryRequestHandler(int requestCount, DatafeedHistoryRequest request, DatafeedHistoryBarsCallback callback)
        {
        }
    }
}
