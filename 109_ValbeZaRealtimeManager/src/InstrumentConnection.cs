/*
 * Pairs an instrument with the datafeed and broker it is connected through, and turns a sequence
 * of such pairings into an InstrumentsCache of the instruments alone.
 */
using System.Collections.Generic;
using System.Linq;
using ValbeZa.Plugins;

namespace ValbeZa.RealtimeManager
{
    internal class InstrumentConnection
    {
        private readonly IInstrument _instrument;
        private readonly IDatafeed _datafeed;
        private readonly IDatafeed _broker;

        public IInstrument Instrument => _instrument;

        public IDatafeed Datafeed => _datafeed;

        public IDatafeed Broker => _broker;

        public InstrumentConnection(IInstrument instrument, IDatafeed datafeed, IDatafeed broker)
        {
            _instrument = instrument;
            _datafeed = datafeed;
            _broker = broker;
        }

        /// <summary>
        /// Only the instruments reach the cache; each pairing's datafeed and broker are dropped,
        /// and Select defers enumeration to the cache constructor.
        /// </summary>
        public static InstrumentsCache ToInstrumentsCache(IEnumerable<InstrumentConnection> instruments)
        {
            return new InstrumentsCache(instruments.Select(c => c.Instrument));
        }
    }
}
