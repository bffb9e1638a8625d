/*
 * Holds one override rule read from XML attributes. Each string property's setter parses its text
 * into a typed field (price type lists, an optional instrument type, exchange and symbol sets)
 * when assigned, and skips the work when the same string is assigned again. IsMatch tests an
 * instrument against those parsed filters. ParseXmlValuesAndValidate checks the parsed price
 * types, and ToString writes the raw strings back as an overrideMap element. In this class the
 * typed fields are filled only by the setters, so each stays null until its attribute is assigned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Xml.Serialization;
using ValbeZa.Plugins;

namespace ValbeZa.RalvoZa.Controls
{
    public class OverrideMap
    {
        private string dxFeedPriceTypeStr;
        private string instrumentTypeStr;
        private string getLastPriceOnStr;
        private string exchangesStr;
        private string symbolsStr;

        internal List<CandlePriceType> PriceTypes;
        internal List<CandlePriceType> GetLastPriceOn;
        internal InstrumentType? InstrumentType;
        internal HashSet<string> Symbols;
        internal HashSet<Exchanges> Exchanges;

        [XmlAttribute("dxFeedPriceType")]
        public string DxFeedPriceTypeStr
        {
            get { return dxFeedPriceTypeStr; }
            set
            {
                // Assigning the string it already holds returns early, so the parsed list is kept
                // as is and not rebuilt.
                if (dxFeedPriceTypeStr == value) return;
                dxFeedPriceTypeStr = value;
                PriceTypes = ParsePriceTypes(value);
            }
        }

        [XmlAttribute("instrumentType")]
        public string InstrumentTypeStr
        {
            get { return instrumentTypeStr; }
            set
            {
                if (instrumentTypeStr == value) return;
                instrumentTypeStr = value;
                // Enum.Parse ignores case here, so "option" yields the same value as "Option". A
                // name that is not in the enum throws instead of being skipped.
                InstrumentType = (InstrumentType)Enum.Parse(typeof(InstrumentType), value, true);
            }
        }

        [XmlAttribute("getLastPriceOn")]
        public string GetLastPriceOnStr
        {
            get { return getLastPriceOnStr; }
            set
            {
                if (getLastPriceOnStr == value) return;
                getLastPriceOnStr = value;
                GetLastPriceOn = ParsePriceTypes(value);
            }
        }

        [XmlAttribute("exchanges")]
        public string ExchangesStr
        {
            get { return exchangesStr; }
            set
            {
                if (exchangesStr == value) return;
                exchangesStr = value;
                // Splits on ';' and drops empty pieces, then drops "COMPOSITE" and "*" before a
                // case-insensitive parse. A value such as "*;composite" therefore gives an empty
                // set, which IsMatch treats as matching every exchange.
                Exchanges = (from e in value.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)
                             let e1 = e.ToUpperInvariant()
                             where e1 != "COMPOSITE" && e1 != "*"
                             select (Exchanges)Enum.Parse(typeof(Exchanges), e1, true)).ToHashSet();
            }
        }

        [XmlAttribute("symbols")]
        public string SymbolsStr
        {
            get { return symbolsStr; }
            set
            {
                if (symbolsStr == value) return;
                symbolsStr = value;
                // Symbols are upper-cased, and duplicates collapse in the set: "a;B;a" becomes
                // {"A","B"}. IsMatch upper-cases the instrument symbol the same way, so matching
                // ignores case.
                Symbols = (from s in value.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)
                           let s1 = s.ToUpper()
                           select s1).ToHashSet();
            }
        }

        internal bool IsValid
        {
            get { return true; }
        }

        /// <summary>
        /// Despite the name, only checks values the setters already parsed. It fails when no
        /// dxFeedPriceType was parsed or one type is listed twice ("Bid;bid" gives [Bid, Bid],
        /// count 2 vs distinct 1). Otherwise it passes only if getLastPriceOn or instrumentType was
        /// set.
        /// </summary>
        public bool ParseXmlValuesAndValidate()
        {
            if (PriceTypes == null)
                return false;

            if (PriceTypes.Count != (PriceTypes.Distinct().Count()))
                return false;

            bool atLeastOneParameterIsSpecified = GetLastPriceOn != null || InstrumentType != null;
            return atLeastOneParameterIsSpecified;
        }

        /// <summary>
        /// Each ';'-separated piece is parsed case-insensitively, and pieces that fail to parse are
        /// silently dropped. For example "Bid;Foo;ask" yields [Bid, Ask].
        /// </summary>
        private static List<CandlePriceType> ParsePriceTypes(string a)
        {
            return a.Split(new[] {';'}, StringSplitOptions.RemoveEmptyEntries).Select(t =>
            {
                if (!Enum.TryParse(t, true, out CandlePriceType result))
                    return (CandlePriceType?)null;

                return result;
            }).Where(t =>
            {
                return t != null;
            }).Select(t =>
            {
                var ni = t;
                return ni.Value;
            }).ToList();
        }

        /// <summary>
        /// All three filters must pass, and a filter whose attribute was never set passes. When the
        /// symbols attribute holds only separators, the set is empty and no instrument matches,
        /// unlike the empty exchange set, which matches all.
        /// </summary>
        internal bool IsMatch(IInstrument instrument)
        {
            if (InstrumentType != null && InstrumentType.Value != instrument.InstrumentType)
                return false;
            if (ExchangesStr != null && Exchanges.Count > 0 && Exchanges.All((Exchanges e) => e != instrument.Exchange))
                return false;
            return SymbolsStr == null || Symbols.Contains(instrument.Symbol.ToUpper());
        }

        /// <summary>
        /// Null strings are written as empty attributes, so the element always carries all five
        /// attributes. These are the raw texts, not the parsed values.
        /// </summary>
        public override string ToString()
        {
            return new XElement("overrideMap",
                    new XAttribute("dxFeedPriceType", DxFeedPriceTypeStr ?? string.Empty),
                    new XAttribute("getLastPriceOn", GetLastPriceOnStr ?? string.Empty),
                    new XAttribute("instrumentType", InstrumentTypeStr ?? string.Empty),
                    new XAttribute("exchanges", ExchangesStr ?? string.Empty),
                    new XAttribute("symbols", SymbolsStr ?? string.Empty)
                )
                .ToString();
        }
    }

    public enum CandlePriceType
    {
        Last,
        Bid,
        Ask,
        Mark,
        Settlement,
    }
}
