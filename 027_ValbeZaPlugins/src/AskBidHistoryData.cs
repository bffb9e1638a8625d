/*
 * Holds the ask/bid time-and-sales records and level-1 quotes returned for one instrument under a
 * request id. FromTime and ToTime scan AskBid on every read and give default(DateTime) when it is
 * null or empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValbeZa.Plugins.Instruments;


namespace ValbeZa.Plugins
{
    public class AskBidHistoryData
    {
        public int RequestId { get; set; }
        public IInstrument Instrument { get; set; }
        public List<Level1Quote> Quotes { get; set; }
        public List<TimeAndSalesData> AskBid { get; set; }

        public DateTime ToTime
        {
            get { return (AskBid != null && AskBid.Count > 0) ? AskBid.Max(x => x.Time) : default(DateTime); }
        }

        public DateTime FromTime
        {
            get { return (AskBid != null && AskBid.Count > 0) ? AskBid.Min(x => x.Time) : default(DateTime); }
        }

        public AskBidHistoryData()
        { ;}

        public void Sort()
        {
            // Sorts both lists in place by time. Neither constructor creates the lists, so both
            // must be assigned before this is called.
            AskBid.Sort((x, y) => x.Time.CompareTo(y.Time));
            Quotes.Sort((x, y) => x.Timestamp.CompareTo(y.Timestamp));
        }

        public AskBidHistoryData(IInstrument instrument)
        {
            Instrument = instrument;
        }

        public override string ToString()
        {
            return ($"t={ToTime}, nAskBid={AskBid?.Count}, nQuote={Quotes?.Count},,,");
        }

    }
}
