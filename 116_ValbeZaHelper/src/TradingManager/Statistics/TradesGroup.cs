using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Statistics;

namespace ValbeZa.Helper.TradingManager.Statistics
{
    /// <summary>
    /// Trades a summary counts together, in the order they were added; its ResultData keeps the group's
    /// profit against its largest drawdown ("Profit/Drawdown") once a trade lost from a peak.
    /// </summary>
    public class TradesGroup : ITradingTradesGroup
    {
        private readonly List<ITradingTradeEx> _trades = new List<ITradingTradeEx>();
        private readonly Hashtable _resultData = new Hashtable();
        private double _equity;
        private double _peak;
        private double _maxDrawdown;

        public ITradingTradeEx[] Trades => _trades.ToArray();

        public Hashtable ResultData => _resultData;

        public void RqeXwQU2G7(ITradingTradeEx trade)
        {
            _trades.Add(trade);
            _equity += trade.Profit;
            _peak = Math.Max(_peak, _equity);
            _maxDrawdown = Math.Max(_maxDrawdown, _peak - _equity);
            if (_maxDrawdown > 0)
                _resultData["Profit/Drawdown"] = _equity / _maxDrawdown;
        }

        public double RadsIYELSA(Func<ITradingTradeEx, double> value)
        {
            return _trades.Count > 0 ? _trades.Average(value) : double.NaN;
        }
    }

    /// <summary>
    /// The combo trades of a summary.
    /// </summary>
    public sealed class CombosGroup : TradesGroup
    {
    }

    public static class TradeWinnerExtensions
    {
        /// <summary>
        /// Whether the answer is a decided yes.
        /// </summary>
        public static bool IsYes(this bool? value)
        {
            return value == true;
        }
    }
}
