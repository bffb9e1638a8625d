using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using com.omnesys.rapi;
using ValbeZa.Plugins;

namespace ValbeZa.Rithmic.RAPIPlus
{
    /// <summary>
    /// The mapping in the datafeed's trading session: the platform instrument it maps, the engine's name for it
    /// (the exchange and the trading symbol) and the orders last reported on it.
    /// </summary>
    public sealed partial class MappedInstrument
    {
        /// <summary>The mapping of the instrument whose contract the broker's name belongs to, under that name.</summary>
        public MappedInstrument(MappingInfo info, IDictionary<string, ContractSpecification> specifications)
            : this(specifications.Values.FirstOrDefault(c => c.MappingInfo.Contains(info))?.Instrument, info?.brokerSpecific)
        {
        }

        private MappedInstrument(Instrument instrument, string tradingSymbol)
            : this(instrument?.Symbol ?? tradingSymbol, tradingSymbol, instrument?.InstrumentType.ToString(),
                instrument?.Exchange.ToString(), instrument?.Expiry ?? DateTime.MaxValue)
        {
            Instrument = instrument;
        }

        [XmlIgnore]
        public Instrument Instrument { get; set; }

        [XmlIgnore]
        public string Name => Instrument?.Name;

        /// <summary>The instrument as the engine names it: the exchange and the trading symbol.</summary>
        [XmlIgnore]
        public InstrumentParams MappedInstrumentParams => new InstrumentParams { exchange = exchange, symbol = tradingSymbol };

        [XmlIgnore]
        public List<RecoveredOrder> LastOrders { get; } = new List<RecoveredOrder>();
    }
}
