using System;
using ValbeZa.Plugins;
using ValbeZa.Helper.TradingManager;
using ValmeTor.TradingJournal.Summary;

namespace ValmeTor.TradingJournal
{
    /// <summary>
    /// The journal item as a trade's page reads it: its place in the journal, the fill it records and its
    /// trade with the figures the journal keeps of it.
    /// </summary>
    internal sealed partial class TradingJournalItem
    {
        /// <summary>
        /// The item's row number in the journal as loaded, by which a trade's page orders its fills.
        /// </summary>
        public int Rnr { get; set; }

        /// <summary>
        /// The fill the item records: its trade's entry.
        /// </summary>
        public JournalExecution Execution
        {
            get
            {
                var state = TradeState;
                return new JournalExecution
                {
                    Time = state?.EntryTimestamp ?? Trade.CreatedDateTime,
                    Action = (state?.Type ?? Trade.Type) == PositionType.Short ? OrderDirection.Sell : OrderDirection.Buy,
                    Quantity = state?.Quantity ?? Trade.Quantity,
                    ContractSpecification = new ContractDetails(Instrument ?? Trade?.Instrument),
                    Price = state?.EntryPrice ?? Trade.EntryPrice,
                };
            }
        }

        /// <summary>
        /// The item's trade with the figures the journal keeps of it: its entry fill and strategy tag, the risk
        /// at its initial stop, and its best and worst open profit (measured up to the exit, the time they are
        /// given). Null without a trade.
        /// </summary>
        public Trade TradeInternal
        {
            get
            {
                var trade = Trade;
                if (trade == null)
                    return null;
                var execution = Execution;
                trade.Entry = new ValbeZa.Helper.TradingManager.Execution { LastChange = execution.Time, Price = execution.Price, Quantity = execution.Quantity };
                trade.Strategy = StrategyTag;
                var pointValue = trade.Instrument != null && trade.Instrument.PointValue > 0 ? trade.Instrument.PointValue : 1;
                trade.InitialRiskValue = InitialStopPrice == 0 ? 0 : Math.Abs(execution.Price - InitialStopPrice) * execution.Quantity * pointValue;
                var cost = trade.Cost.Quantity;
                var exit = TradeState?.ExitTimestamp ?? trade.LastChangeDateTime;
                trade.MFE = trade.MAE = trade.ETD = trade.BOP = trade.Runup = trade.Drawdown = exit;
                trade.MFE_perc = HighestProfit.HasValue && cost != 0 ? HighestProfit.Value / cost : double.NaN;
                trade.MAE_perc = HighestDrawDown.HasValue && cost != 0 ? HighestDrawDown.Value / cost : double.NaN;
                trade.PL_not_collected = HighestProfit.HasValue ? HighestProfit.Value - trade.ClosedProfitLoss : double.NaN;
                return trade;
            }
        }
    }

    /// <summary>
    /// A fill as the journal shows it: when, which side, how many of which contract, at what price.
    /// </summary>
    internal sealed class JournalExecution
    {
        public DateTime Time { get; set; }
        public OrderDirection Action { get; set; }
        public int Quantity { get; set; }
        public ContractDetails ContractSpecification { get; set; }
        public double Price { get; set; }
    }
}
