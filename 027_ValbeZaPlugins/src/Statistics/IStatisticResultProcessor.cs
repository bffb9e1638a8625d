using System;
using System.Collections.Generic;

namespace ValbeZa.Plugins.Statistics
{
    /// <summary>
    /// Describes a statistic processor, which operates on list of trades.
    /// </summary>
    public interface IStatisticResultProcessor
    {
        /// <summary>
        /// Generates the trades performance summary.
        /// </summary>
        /// <param name="results">The results.</param>
        /// <param name="viewType">Type of the view.</param>
        /// <param name="tradesFilter">
        /// Filter for the trades in the final result set.
        /// The function takes a ITradingTrade and returns a boolean to decide if the specified trade
        ///  should be included in the result set.</param>
        /// <returns>StatisticResultSummary.</returns>
        StatisticResultSummary GenerateSummary(
            IEnumerable<IStatisticResult> results,
            TradePerformanceViewType viewType,
            Func<ITradingTrade, bool> tradesFilter);

        /// <summary>
        /// Generates the trades performance by year report.
        /// </summary>
        /// <param name="results">The results set.</param>
        /// <param name="viewType">Type of the view.</param>
        /// <param name="periodsType">Type of the periods.</param>
        /// <param name="tradesFilter">Filter for the trades in the final result set.
        /// The function takes a ITradingTrade and returns a boolean to decide if the specified trade
        ///  should be included in the result set.</param>
        /// <returns>The collection of period records.</returns>
        IEnumerable<StatisticResult4PeriodRecord> GeneratePeriodsReport(
            IEnumerable<IStatisticResult> results,
            TradePerformanceViewType viewType,
            StatisticResultPeriodsType periodsType,
            Func<ITradingTrade, bool> tradesFilter);
    }
}
