using System;
using System.Collections.Generic;

namespace ValbeZa.Plugins.Statistics
{
    /// <summary>
    /// statistic result set.
    /// </summary>
    public interface IStatisticResult : IDisposable
    {
        /// <summary>
        /// Define, if this result has a valid data.
        /// </summary>
        /// <value>A value indicating whether this instance is valid.</value>
        bool IsValid { get; }

        /// <summary>
        /// Gets the currency.
        /// </summary>
        /// <value>The currency.</value>
        Currencies Currency { get; }

        /// <summary>
        /// Gets the Bars of the instrument this result is associated with.
        /// </summary>
        /// <value>The bars.</value>
        IBarStore Store { get; }

        /// <summary>
        /// Gets all the Trades associated with this StatisticResult
        /// </summary>
        /// <value>The Trades.</value>
        IList<ITradingTradeEx> Trades { get; }

        /// <summary>
        /// The instrument the result's trades were made on.
        /// </summary>
        string InstrumentName { get; }

        /// <summary>
        /// The trades still open, and the closed ones.
        /// </summary>
        int OpenTradesCount { get; }
        int TradesCount { get; }

        /// <summary>
        /// The commissions the trades paid.
        /// </summary>
        double TradingCosts { get; }
    }
}
