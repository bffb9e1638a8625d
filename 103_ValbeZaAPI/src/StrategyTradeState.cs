using System;
using ValbeZa.Plugins;

namespace ValbeZa.API
{
    /// <summary>
    /// A closed trade of a strategy as its performance keeps it: entry, exit, size and the profit it made.
    /// </summary>
    internal sealed class StrategyTradeState : ITradeState
    {
        private readonly ITradingTrade _trade;

        public StrategyTradeState(ITradingTrade trade, ITradingManager manager)
        {
            _trade = trade;
            Trade = new ValbeZaTradeWrapper(trade, manager);
        }

        public int Id => _trade.Id;
        public ITrade Trade { get; }
        public IInstrument Instrument => _trade.Instrument;
        public ITimeFrame TimeFrame => _trade.TimeFrame;
        public DateTime EntryTimestamp => _trade.CreatedDateTime;
        public string EntryReason => _trade.EntryReason;
        public double EntryPrice => _trade.EntryPrice;
        public DateTime ExitTimestamp => _trade.LastChangeDateTime;
        public string ExitReason => _trade.ExitReason;
        public double ExitPrice => _trade.ExitPrice;
        public double Price => _trade.Price;
        public PositionType Type => _trade.OriginType;
        public int Quantity => Math.Abs(_trade.Quantity);
        public double ClosedProfitLoss => _trade.ClosedProfitLoss;
        public double Commission => _trade.Commission;
        public IAccount Account => _trade.Account;
        public string Url { get { return _trade.Url; } set { _trade.Url = value; } }
        public double ProfitCurrency => _trade.ClosedProfitLoss;
        public double ProfitPercent => _trade.ClosedProfitLossPercent;

        /// <summary>
        /// The price move from the entry to the average exit in the trade's favour.
        /// </summary>
        public double ProfitPoints => (_trade.AvgExitPrice - _trade.EntryPrice) * (Type == PositionType.Short ? -1 : 1);
    }
}
