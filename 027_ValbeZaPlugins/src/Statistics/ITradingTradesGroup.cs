using System;
using System.Collections;

namespace ValbeZa.Plugins.Statistics
{
    /// <summary>
    /// A group of trades a statistics summary counts together (the long ones, the short ones, all).
    /// </summary>
    public interface ITradingTradesGroup
    {
        ITradingTradeEx[] Trades { get; }

        /// <summary>
        /// Figures worked out over the group by name (such as "Profit/Drawdown"); null for one not worked out.
        /// </summary>
        Hashtable ResultData { get; }

        void RqeXwQU2G7(ITradingTradeEx trade);

        /// <summary>
        /// The mean of the value over the group's trades; NaN without trades.
        /// </summary>
        double RadsIYELSA(Func<ITradingTradeEx, double> value);
    }
}
