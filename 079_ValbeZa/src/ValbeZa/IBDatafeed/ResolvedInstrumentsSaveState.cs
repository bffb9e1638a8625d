/*
 * Defines XML-serializable snapshots of resolved contracts. One class stores a contract's
 * identifying fields and resolved symbol as XML attributes. The other wraps an array of these,
 * built from a key-to-instrument dictionary, and only the dictionary keys feed the snapshot.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using ValbeZa.Plugins;
using ContractKeys;

namespace ValbeZa.IBDatafeed
{
    [Serializable]
    public sealed class ResolvedInstrumentSaveState
    {
        [XmlAttribute]
        public string Symbol { get; set; }

        [XmlAttribute]
        public string SecType { get; set; }

        [XmlAttribute]
        public string PrimaryExch { get; set; }

        [XmlAttribute]
        public string LastTradeDateOrContractMonth { get; set; }

        [XmlAttribute]
        public string Currency { get; set; }

        [XmlAttribute]
        public string ResolvedSymbol { get; set; }

        internal static ResolvedInstrumentSaveState FromKey(ContractKey key)
        {
            return null;
        }

        internal ContractKey ToKey()
        {
            return null;
        }
    }

    [Serializable]
    public sealed class ResolvedInstrumentsSaveState
    {
        [XmlArray]
        public ResolvedInstrumentSaveState[] Items { get; set; }

        /// <summary>
        /// XmlSerializer needs this parameterless constructor to create the object before it fills
        /// Items.
        /// </summary>
        public ResolvedInstrumentsSaveState()
        {
        }

        internal ResolvedInstrumentsSaveState(Dictionary<ContractKey, IInstrument> items)
        {
            // Keys are converted in the dictionary's enumeration order. An empty dictionary gives
            // an empty array, and a null dictionary makes Select throw ArgumentNullException.
            Items = items.Select(pair => ResolvedInstrumentSaveState.FromKey(pair.Key)).ToArray();
        }
    }
}
