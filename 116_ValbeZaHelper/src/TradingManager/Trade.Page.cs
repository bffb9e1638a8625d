using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using ValbeZa.Plugins;

namespace ValbeZa.Helper.TradingManager
{
    /// <summary>
    /// The figures a trade's page shows (the trading journal's trade page): its side, entry, cost, profit,
    /// initial risk and reward with their multiples, and its excursions. Money figures are in the account's
    /// currency; ratios (such as <see cref="TradeAmount.Profit"/> and the *_perc members) are fractions of the
    /// trade's cost. What the trade itself doesn't keep (its strategy, initial risk, excursions) is set by whoever
    /// knows it, such as the journal.
    /// </summary>
    public sealed partial class Trade
    {
        /// <summary>
        /// Buy for a long trade, Sell for a short one.
        /// </summary>
        public OrderDirection Action => Type == PositionType.Short ? OrderDirection.Sell : OrderDirection.Buy;

        /// <summary>
        /// The fill that opened the trade; null when not known.
        /// </summary>
        [XmlIgnore]
        public ITradingExecution Entry { get; set; }

        /// <summary>
        /// The orders that opened the trade.
        /// </summary>
        public IList<ITradingOrder> EntryOrders => Orders.Where(x => x != null).ToList();

        /// <summary>
        /// The signal that opened the trade: its entry reason.
        /// </summary>
        public string Signal => EntryReason;

        [XmlIgnore]
        public string Strategy { get; set; }

        /// <summary>
        /// The worst distance between an order's price and its fill, and the error of the prices the trade was
        /// measured on; 0 when not known.
        /// </summary>
        [XmlIgnore]
        public double MaxSlippage { get; set; }
        [XmlIgnore]
        public double SamplingError { get; set; }

        /// <summary>
        /// What the trade's position cost at its entry: price times quantity times point value.
        /// </summary>
        public TradeAmount Cost
        {
            get
            {
                var pointValue = Instrument != null && Instrument.PointValue > 0 ? Instrument.PointValue : 1;
                return new TradeAmount(Math.Abs(EntryPrice * Quantity * pointValue), Math.Abs(EntryPrice * Quantity * pointValue));
            }
        }

        /// <summary>
        /// The trade's closed profit or loss.
        /// </summary>
        public TradeAmount Profit => new TradeAmount(ClosedProfitLoss, Cost.Quantity);

        /// <summary>
        /// What the trade stood to lose at its initial stop (a loss: its Profit is negative) and to win at its
        /// target; 0 without them.
        /// </summary>
        [XmlIgnore]
        public double InitialRiskValue { get; set; }
        [XmlIgnore]
        public double InitialRewardValue { get; set; }

        public TradeAmount InitialRisk => new TradeAmount(-InitialRiskValue, Cost.Quantity);

        public TradeAmount InitialReward => new TradeAmount(InitialRewardValue, Cost.Quantity);

        /// <summary>
        /// Reward against risk, and the profit against the risk (the R-multiple) and against the reward.
        /// </summary>
        public double RiskRewardRatio => InitialRiskValue == 0 ? double.NaN : InitialRewardValue / InitialRiskValue;
        public double ReturnOnRisk => RMultiple;
        public double RMultiple => InitialRiskValue == 0 ? double.NaN : ClosedProfitLoss / InitialRiskValue;
        public double RRMultiple => InitialRewardValue == 0 ? double.NaN : ClosedProfitLoss / InitialRewardValue;

        /// <summary>
        /// The maximum favourable and adverse excursions: when they were seen and their size against the cost
        /// (NaN when not known); the times of the end-trade drawdown, the best open profit, the run-up and the
        /// drawdown.
        /// </summary>
        [XmlIgnore]
        public DateTime MFE { get; set; }
        [XmlIgnore]
        public double MFE_perc { get; set; } = double.NaN;
        [XmlIgnore]
        public DateTime MAE { get; set; }
        [XmlIgnore]
        public double MAE_perc { get; set; } = double.NaN;
        [XmlIgnore]
        public DateTime ETD { get; set; }
        [XmlIgnore]
        public DateTime BOP { get; set; }
        [XmlIgnore]
        public DateTime Runup { get; set; }
        [XmlIgnore]
        public DateTime Drawdown { get; set; }

        /// <summary>
        /// The profit the trade gave back from its best: its best open profit less its closed profit; NaN when
        /// the best isn't known.
        /// </summary>
        [XmlIgnore]
        public double PL_not_collected { get; set; } = double.NaN;
    }

    /// <summary>
    /// An amount of a trade in money (<see cref="Quantity"/>, and as a profit <see cref="AbsoluteProfit"/>) and
    /// as a fraction of the trade's cost (<see cref="Profit"/>; NaN without a cost).
    /// </summary>
    public sealed class TradeAmount
    {
        public TradeAmount(double amount, double cost)
        {
            AbsoluteProfit = amount;
            Profit = cost == 0 ? double.NaN : amount / cost;
        }

        public double Quantity => Math.Abs(AbsoluteProfit);

        public double AbsoluteProfit { get; }

        public double Profit { get; }
    }
}
