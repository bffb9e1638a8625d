using System;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// Price extremes gathered from data-provider history for a trade state.
    /// </summary>
    public interface ITradeStateStatistics : ICloneable<ITradeStateStatistics>
    {
        double HighestHigh { get; }
        double LowestLow { get; }

        DateTime LastUpdateFromHistory { get; } //datetime of the last dataprovider datapoint used for the statistics

        /// <summary>
        /// Read IsValid before using the extremes; per the note it turns false, for example, when
        /// the instrument changes contract.
        /// </summary>
        bool IsValid { get; } //shows if statistics are valid, they may not be if e.g. instrument in question changes contract
    }
    /// <summary>
    /// A collection of trade states together with the performance figures computed over them.
    /// </summary>
    public interface ITradeStates : IATCollection<ITradeState>, IATSimpleCollection<ITradeState>
    {
        ITradesPerformance TradesPerformance { get; }
    }
}
