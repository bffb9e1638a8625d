/*
 * Event data carrying an instrument and the price histogram entries to update for it.
 */
using System;
using System.Collections.Generic;

namespace ValbeZa.Plugins
{
    public sealed class PriceHistogramUpdateEventArgs : EventArgs
    {
        public IInstrument Instrument { get; set; }
        public IList<PriceHistogramEntry> Entries4Update { get; set; }
    }

}
