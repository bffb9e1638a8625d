using System.Collections.Generic;
using System.Linq;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Statistics;

namespace ValbeZa.Helper.TradingManager.Statistics
{
    /// <summary>
    /// Makes one instrument's statistic result of its trades: the instrument, the trades still open and the
    /// closed ones, and the commissions they paid.
    /// </summary>
    public sealed class TradesStatisticValueProcessor
    {
        public IStatisticResult Process(List<TradingTradeEx> trades)
        {
            var instrument = trades.Select(t => ((ITradingTradeEx)t).Trade?.Instrument).FirstOrDefault(i => i != null);
            var open = trades.Count(t => t.IsOpen);
            return new StatisticResult
            {
                Trades = trades.Cast<ITradingTradeEx>().ToList(),
                InstrumentName = instrument?.Symbol,
                Currency = instrument?.Currency ?? default(Currencies),
                OpenTradesCount = open,
                TradesCount = trades.Count - open,
                TradingCosts = trades.Sum(t => t.Commission),
            };
        }
    }
}
