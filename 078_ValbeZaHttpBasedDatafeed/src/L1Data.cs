using System;
using ValbeZa.Plugins;

namespace ValbeZa.HttpBasedDatafeed
{
    /// <summary>
    /// One instrument's quote as an HTTP datafeed's Level 1 answer gives it, with the day's bar so far.
    /// </summary>
    public class L1Data
    {
        public IInstrument Instrument;
        public DateTime Time;
        public double Bid;
        public double Ask;
        public double Last;
        public double Open;
        public double High;
        public double Low;
        public long Volume;
    }
}
