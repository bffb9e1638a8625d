/*
 * Maps an override rule's instrument type, exchanges and symbols from XML attributes as raw
 * strings, next to internal typed fields for the same criteria; subclasses override
 * ParseXmlValuesAndValidate and ToString.
 */
using ValbeZa.Plugins;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ValbeZa.RalvoZa.Configuration
{
    public abstract class OverrideMapBase
    {
        /// <summary>
        /// XmlSerializer ignores non-public members, so these three fields are never filled from
        /// the XML.
        /// </summary>
        internal Nullable<InstrumentType> InstrumentType;
        internal HashSet<string> Symbols;
        internal HashSet<Exchanges> Exchanges;

        [XmlAttribute("instrumentType")]
        public string InstrumentTypeStr { get; set; }
        [XmlAttribute("exchanges")]
        public string ExchangesStr { get; set; }
        [XmlAttribute("symbols")]
        public string SymbolsStr { get; set; }

        internal bool IsValid => true;

        public virtual bool ParseXmlValuesAndValidate()
        {
            return true;
        }

        protected static List<CandlePriceType> ToList(string priceTypes)
        {
            return null;
        }

        internal bool IsMatch(IInstrument instrument)
        {
            return true;
        }

        public override string ToString()
        {

            return default(string);
        }
    }
}
