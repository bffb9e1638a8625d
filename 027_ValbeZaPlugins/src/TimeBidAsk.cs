using System;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// A bid and an ask with their sizes, at a time.
    /// </summary>
    public class TimeBidAsk
    {
        public double BidPrice { get; set; }

        public int BidSize { get; set; }

        public double AskPrice { get; set; }

        public int AskSize { get; set; }

        public DateTime Time { get; set; }
    }
}
