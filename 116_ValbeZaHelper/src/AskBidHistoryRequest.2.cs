/*
 * Wraps a datafeed history request for tick-level ask/bid data and adds an id, a cancellation
 * flag, a callback and the received data. The five-argument constructor chains to the
 * three-argument one, which fixes the time frame to Tick1, and then stores the id and callback.
 */
using ValbeZa.Plugins;
using System;

namespace ValbeZa.Helper
{
    public class AskBidHistoryRequest : DatafeedHistoryRequest, IRequest
    {
        /// <summary>
        /// Declared with new, so code holding this object as the base type reads the base Id rather
        /// than this one.
        /// </summary>
        public new int Id { get; set; }

        public bool IsCancelled { get; set; }

        public DatafeedAskBidHistoryCallback Callback { get; private set; }

        public AskBidHistoryData Data { get; set; }

        public AskBidHistoryRequest(DatafeedHistoryRequest request) : base(request)
        {
        }

        public AskBidHistoryRequest(IInstrument instrument, DateTime from, DateTime to)
            : base(instrument, ValbeZa.Plugins.TimeFrame.Tick1, from, to)
        {
        }

        public AskBidHistoryRequest(int requestId,
            IInstrument instrument,
            DateTime from, DateTime to,
            DatafeedAskBidHistoryCallback callback)
            : this(instrument, from, to)
        {
            Id = requestId;
            Callback = callback;
        }

    }
}
