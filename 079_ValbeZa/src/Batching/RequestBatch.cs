/*
 * Holds the mutable per-symbol state used by the two event collectors: a count copied from the
 * first event, the time of the latest arrival and the queue of undelivered events.
 */
using System;
using System.Collections.Generic;
using DatafeedRequests;

namespace Batching
{
    internal sealed class RequestBatch
    {
        private int retryCount;

        /// <summary>
        /// The collectors reset this to DateTime.MinValue once the batch is flushed.
        /// </summary>
        private DateTime lastSeenUtc;

        private Queue<DatafeedHistoryState> pendingEvents;

        public RequestBatch()
        {
            pendingEvents = new Queue<DatafeedHistoryState>();
        }

        public int RetryCount
        {
            get { return retryCount; }
            set { retryCount = value; }
        }

        public DateTime LastSeenUtc
        {
            get { return lastSeenUtc; }
            set { lastSeenUtc = value; }
        }

        public Queue<DatafeedHistoryState> PendingEvents
        {
            get { return pendingEvents; }
            set { pendingEvents = value; }
        }
    }
}
