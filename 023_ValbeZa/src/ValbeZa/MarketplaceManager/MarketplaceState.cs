/*
 * Serializable holder that carries the list of exchange descriptions saved to and loaded from the
 * marketplace XML file.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ValbeZa.MarketplaceManager
{
    public class MarketplaceState
    {
        private List<ExchangeDescription> exchanges;

        [XmlArray("Exchanges")]
        public List<ExchangeDescription> Exchanges
        {
            get
            {
                return this.exchanges;
            }
            set
            {
                this.exchanges = value;
            }
        }
    }
}
