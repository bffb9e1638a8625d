using System;
using System.Collections.Generic;

namespace ValbeZa.Plugins.Statistics
{
    /// <summary>
    /// Supplies trade statistics results together with the view type and an optional trade filter.
    /// </summary>
    public interface IStatisticProvider
    {
        /// <summary>
        /// A reference to the core.
        /// </summary>
        /// <value>The core.</value>
        ICore Core { get; }

        /// <summary>
        /// Creates the or get a statistic result processor.
        /// </summary>
        /// <returns>The IStatisticResultProcessor.</returns>
        IStatisticResultProcessor CreateStatisticResultProcessor();

        /// <summary>
        /// Gets a set of results.
        /// </summary>
        /// <returns>The list of results.</returns>
        IList<IStatisticResult> GetResultSet();

        /// <summary>
        /// Gets the type of the display view.
        /// </summary>
        /// <returns>The TradePerformanceViewType.</returns>
        TradePerformanceViewType GetViewType();

        /// <summary>
        /// Optional filter for the trades
        /// </summary>
        /// <returns>a function, the  delegate that takes a ITradingTrade and returns a boolean in case
        ///  the specified trade should be included in the result set.</returns>
        Func<ITradingTrade, bool> GetTradesFilter();

        /// <summary>
        /// Raised when the provider's results changed.
        /// </summary>
        event EventHandler ProgressChanged;

        /// <summary>
        /// The run the results come from, with the portfolio and account their money is counted in.
        /// </summary>
        Schedule Schedule { get; }

        /// <summary>
        /// Resolve the money format of the results' values.
        /// </summary>
        CurrenciesResolver CurrenicesResolver { get; }
        FormatResolver FormatResolver { get; }
    }
}
