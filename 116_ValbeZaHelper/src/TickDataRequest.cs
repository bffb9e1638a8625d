using System;
using ValbeZa.Plugins;

namespace ValbeZa.Helper
{
    /// <summary>A tick history request queued in a datafeed's request dispatcher; its ticks gather in Result.</summary>
    public class TickDataRequest : IRequest
    {
        public int Id { get; set; }
        public bool IsCancelled { get; set; }
        public Instrument Instrument { get; set; }
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
        public DatafeedTicksData Result { get; set; }
        public DatafeedHistoryTicksCallback Callback { get; set; }

        /// <summary>The account connection id of the datafeed the ticks are asked from.</summary>
        public int InstrumentStreamingDatafeedId { get; set; }

        /// <summary>The range's start and end, the From and To dates.</summary>
        public DateTime StartTime
        {
            get { return FromDate; }
            set { FromDate = value; }
        }

        public DateTime EndTime
        {
            get { return ToDate; }
            set { ToDate = value; }
        }
    }
}
