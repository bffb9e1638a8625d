/*
 * Reads two ValbeZaSettings blocks, from the mapSymbols and mapExchange elements, into two
 * properties that share the same type.
 */
using System.Xml.Serialization;

namespace ValbeZa.Plugins.Configuration
{
    public class ValbeZaMarketRules
    {
        [XmlElement("mapSymbols")]
        public ValbeZaSettings InstrumentMarketRules { get; set; }

        [XmlElement("mapExchange")]
        public ValbeZaSettings ExchangeMarketRules { get; set; }

        public void Validate()
        {
        }
    }
}
