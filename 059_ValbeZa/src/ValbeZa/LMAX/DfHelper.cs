using System.Collections.Generic;
using ValbeZa.Plugins;

namespace ValbeZa.LMAX
{
    /// <summary>The feed's history requests: kept by number until their bars come or they are stopped.</summary>
    internal static class DfHelper
    {
        private static readonly Dictionary<int, PendingHistoryRequest> Pending = new Dictionary<int, PendingHistoryRequest>();

        /// <summary>The session serves the request as it is asked.</summary>
        public static DatafeedHistoryRequest ConvertRequest(DatafeedHistoryRequest request, LmaxDataFeed feed) => request;

        /// <summary>
        /// Without a logged-in session the request is answered at once with no bars; with one it waits for the
        /// session's bars.
        /// </summary>
        public static void AsyncGetHistory(int requestId, DatafeedHistoryRequest request, DatafeedHistoryBarsCallback callback, LmaxDataFeed feed)
        {
            if (feed.ConnectionManager.Session == null)
            {
                callback?.Invoke(feed, requestId, request, null);
                return;
            }
            lock (Pending) Pending[requestId] = new PendingHistoryRequest(requestId, request, callback);
        }

        public static void StopAsyncGet(int requestId)
        {
            lock (Pending) Pending.Remove(requestId);
        }
    }
}
