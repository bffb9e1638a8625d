using System.Xml.Serialization;
using ValbeZa.Plugins;

namespace ValbeZa.Helper.TradingManager
{
    /// <summary>
    /// The profit and loss a trade state reports: closed, open and the best reached.
    /// </summary>
    public sealed partial class TradeState
    {
        /// <summary>
        /// The best profit the trade reached, from the highest high (long) or lowest low (short) its
        /// statistics saw since the entry; 0 without statistics.
        /// </summary>
        [XmlIgnore]
        public double MaxProfitLoss
        {
            get
            {
                if (Statistics == null || Instrument == null)
                    return 0;
                var move = Type == PositionType.Short ? EntryPrice - Statistics.LowestLow : Statistics.HighestHigh - EntryPrice;
                return move * Quantity * Instrument.PointValue;
            }
        }

        /// <summary>
        /// The worst open profit (a loss below 0) the trade reached, from the lowest low (long) or highest high
        /// (short) its statistics saw since the entry; 0 without statistics.
        /// </summary>
        [XmlIgnore]
        public double MinProfitLoss
        {
            get
            {
                if (Statistics == null || Instrument == null)
                    return 0;
                var move = Type == PositionType.Short ? EntryPrice - Statistics.HighestHigh : Statistics.LowestLow - EntryPrice;
                return move * Quantity * Instrument.PointValue;
            }
        }

        /// <summary>
        /// The closed profit or loss of the trade, less its commission when asked; null while the trade
        /// has no exit.
        /// </summary>
        public double? GetProfitLoss(ICore core, Trade trade, bool withCommission)
        {
            if (ExitTimestamp == default(System.DateTime) && (trade == null || trade.ExitTransaction == null))
                return null;
            return ClosedProfitLoss - (withCommission ? Commission : 0);
        }

        /// <summary>
        /// The open profit or loss of the trade at its last quote.
        /// </summary>
        public double GetOpenProfitLoss(ICore core, Trade trade)
        {
            return trade != null ? trade.OpenProfitLoss : 0;
        }
    }
}
