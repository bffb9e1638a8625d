/*
 * Defines small enums for market session kind, instrument list change kinds and broker system
 * kind.
 */
using System.Windows.Forms;
using ValbeZa.Plugins.Attributes;
using ValbeZa.Plugins.ZendaRia.Models;

namespace ValbeZa.Plugins
{
    public enum MarketTimeType
    {
        MarketTime,
        PrePostMarketTime
    }

    public enum InstrumentListChangeTypes : byte
    {
        /// <summary>
        /// The values are powers of two, so they can be combined bitwise, for example Created |
        /// Changed gives 5.
        /// </summary>
        Created = 1,
        Deleted = 2,
        Changed = 4,
        Renamed = 8
    }

    public enum BrokerSystemType : byte
    {
        Challenge,
        Paper
    }
}
