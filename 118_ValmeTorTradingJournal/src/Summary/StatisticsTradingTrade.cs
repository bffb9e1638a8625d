using System;
using System.Collections.Generic;
using System.Linq;
using ValbeZa.Plugins;
using ValbeZa.Helper.TradingManager;

namespace ValmeTor.TradingJournal.Summary
{
    /// <summary>
    /// A journal trade as the statistics read it: the trade with the state the journal kept of it, and the
    /// figures worked out from them (profit in points and in money, initial risk, run-up, draw-down and
    /// commission). Everything else is the trade's own.
    /// </summary>
    internal sealed class StatisticsTradingTrade : ITradingTrade
    {
        private readonly Trade _trade;
        private readonly IList<TradingJournalItem> _items;
        private TradingJournalItem _item;

        public StatisticsTradingTrade(Trade trade, IEnumerable<TradingJournalItem> items)
        {
            _trade = trade;
            _items = items.Where(x => x.Trade == trade).ToList();
        }

        /// <summary>
        /// Takes the journal's last state of the trade of the kind: for Closed, the last one with an exit.
        /// </summary>
        public StatisticsTradingTrade LoadTradeState(TradeState state)
        {
            _item = _items.LastOrDefault(x => x.TradeState != null && x.TradeState.ExitTimestamp != default(DateTime));
            return this;
        }

        /// <summary>
        /// The state loaded; null while none is.
        /// </summary>
        public ValbeZa.Helper.TradingManager.TradeState TradeState => _item?.TradeState;

        public PositionType Direction => TradeState?.Type ?? _trade.Type;

        public int PositionSize => TradeState?.Quantity ?? _trade.Quantity;

        public ContractDetails ContractDetails => new ContractDetails(_trade.Instrument);

        /// <summary>
        /// The price distance from entry to exit in the trade's favour.
        /// </summary>
        public double ProfitLossInPoints
        {
            get
            {
                var entry = TradeState?.EntryPrice ?? _trade.EntryPrice;
                var exit = TradeState?.ExitPrice ?? _trade.ExitPrice;
                return Direction == PositionType.Short ? entry - exit : exit - entry;
            }
        }

        public double ProfitLossInMonetaryValue => TradeState?.ClosedProfitLoss ?? _trade.ClosedProfitLoss;

        /// <summary>
        /// What the trade stood to lose at its initial stop; 0 without one.
        /// </summary>
        public double Initialrisk
        {
            get
            {
                if (_item == null || _item.InitialStopPrice == 0)
                    return 0;
                var entry = TradeState?.EntryPrice ?? _trade.EntryPrice;
                return Math.Abs(entry - _item.InitialStopPrice) * PositionSize * ContractDetails.PointValue.GetValueOrDefault(1);
            }
        }

        public double Runup => _item?.HighestProfit ?? 0;

        public double Drawdown => _item?.HighestDrawDown ?? 0;

        public double ImpliedCommission => TradeState?.Commission ?? _trade.Commission;

        #region ITradingTrade
        public bool IsSnapshotTrade => _trade.IsSnapshotTrade;
        public int Id => _trade.Id;
        public int TradeId => _trade.TradeId;
        public IEnumerable<ITradingOrder> Orders => _trade.Orders;
        public Instrument Instrument => _trade.Instrument;
        public TimeFrame TimeFrame => _trade.TimeFrame;
        public string EntryReason => _trade.EntryReason;
        public double EntryPrice => _trade.EntryPrice;
        public DateTime CreatedDateTime => _trade.CreatedDateTime;
        public DateTime LastChangeDateTime => _trade.LastChangeDateTime;
        public double Price => _trade.Price;
        public IAccount Account => _trade.Account;
        public PositionType OriginType => _trade.OriginType;
        public PositionType Type => _trade.Type;
        public double QuotePrice => _trade.QuotePrice;
        public double OpenProfitLoss => _trade.OpenProfitLoss;
        public double OpenProfitLossPercent => _trade.OpenProfitLossPercent;
        public int Quantity => _trade.Quantity;
        public double Swap => _trade.Swap;
        public double CalculateOpenProfitLoss(double marketPrice, TradePerformanceViewType viewType) => _trade.CalculateOpenProfitLoss(marketPrice, viewType);
        public bool IsValid => _trade.IsValid;
        public ITradingOrder EntryOrder => _trade.EntryOrder;
        public string ExitReason => _trade.ExitReason;
        public double ExitPrice => _trade.ExitPrice;
        public double AvgExitPrice => _trade.AvgExitPrice;
        public double ClosedProfitLoss => _trade.ClosedProfitLoss;
        public double ClosedProfitLossPercent => _trade.ClosedProfitLossPercent;
        public double ExitAccountSize => _trade.ExitAccountSize;
        public double ProfitLoss => _trade.ProfitLoss;
        public double ProfitLossPercent => _trade.ProfitLossPercent;
        public ITradingTradeState PrevState => _trade.PrevState;
        public string CommentPreview => _trade.CommentPreview;
        public string Comment => _trade.Comment;
        public double Commission => _trade.Commission;
        public long Volume => _trade.Volume;
        public Currencies ExitCurrency => _trade.ExitCurrency;
        public string ToSocialNetworkString() => _trade.ToSocialNetworkString();
        public bool IsAutoFlattened { get => _trade.IsAutoFlattened; set => _trade.IsAutoFlattened = value; }
        public DateTime Expiration => _trade.Expiration;
        public bool HasExpiration => _trade.HasExpiration;
        public string Url { get => _trade.Url; set => _trade.Url = value; }
        public string FAProfile => _trade.FAProfile;
        public TradingOrderCustomData CustomData => _trade.CustomData;
        public string CopiedFromSocialNetwork { get => _trade.CopiedFromSocialNetwork; set => _trade.CopiedFromSocialNetwork = value; }
        public bool IsSharedTrade => _trade.IsSharedTrade;
        public bool NeedShareToSocialNetwork { get => _trade.NeedShareToSocialNetwork; set => _trade.NeedShareToSocialNetwork = value; }
        #endregion
    }

    /// <summary>
    /// The contract a trade was made in: its point value, unknown (null) without an instrument or one, and
    /// its symbol with its name.
    /// </summary>
    internal sealed class ContractDetails
    {
        public ContractDetails(Instrument instrument)
        {
            if (instrument != null && instrument.PointValue > 0)
                PointValue = instrument.PointValue;
            FullDescription = instrument == null ? string.Empty : (instrument.Symbol + " " + instrument.Name).Trim();
        }

        public double? PointValue { get; }

        public string FullDescription { get; }
    }
}
