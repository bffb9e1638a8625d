/*
 * A list of market makers tied to one instrument, with a copy constructor.
 */
using System.Collections.Generic;

namespace ValbeZa.Plugins
{
    public class MarketMakers : List<MarketMaker>
    {
        public IInstrument Instrument = null;

        public MarketMakers()
        {
        }

        public MarketMakers(IInstrument instrument)
        {
            Instrument = instrument;
        }

        /// <summary>
        /// Copies each market maker but shares the same Instrument reference.
        /// </summary>
        public MarketMakers(MarketMakers other)
        {
            Instrument = other.Instrument;
            other.ForEach(x => Add(new MarketMaker(x)));
        }
    }
}
