/*
 * Holds one account's descriptive data in settable properties: identifiers, currency, demo and
 * master flags, account values, string tags, and the instrument types and exchanges it supports.
 * Nothing is computed here. The class implements both the generic and the non-generic clone
 * interface.
 */
using System;
using System.Collections.Generic;

namespace ValbeZa.Plugins
{
    public class DatafeedAccount : ICloneable<DatafeedAccount>, System.ICloneable
    {
        public const double NotCalculatedPL = -1;

        public string AccountNumber { get; set; }

        public Currencies Currency { get; set; }

        public string BrokerId { get; set; }

        public string IntroducerId { get; set; }

        public bool IsDemo { get; set; }

        public AccountValues AccountValues { get; set; }

        /// <summary>
        /// Starts null because the constructor does not assign it, so callers must create the
        /// dictionary before adding tags.
        /// </summary>
        public IDictionary<string, string> Tags { get; set; }

        public InstrumentTypes SupportedInstrumentTypes { get; set; }

        public IEnumerable<Exchanges> SupportedExchanges { get; set; }

        public bool IsMaster { get; set; }

        public bool AddPositions2BuyingPower { get; set; }

        public DatafeedAccount ()
        {
        }

        public DatafeedAccount Clone()
        {
            return null;
        }

        object System.ICloneable.Clone()
        {
            return null;
        }
    }
}
