/*
 * Holds a history request's numeric identifier as a read-only field.
 */
using ValbeZa.Plugins;

namespace MbtDatafeedRequests
{
    internal class HistoryRequestState
    {
        public readonly int RequestId;

        public HistoryRequestState(int requestId, DatafeedHistoryRequest request)
        {
        }
    }
}
