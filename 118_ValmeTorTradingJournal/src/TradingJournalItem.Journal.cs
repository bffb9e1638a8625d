using ValbeZa.Plugins;
using ValmeTor.Shared;

namespace ValmeTor.TradingJournal
{
    /// <summary>
    /// The journal's record of a trade as its database keeps it: account, instrument, side, size,
    /// profit, order types, time frame, strategy tag and the ids of its ratings.
    /// </summary>
    internal sealed partial class TradingJournalItem
    {
        public TradingJournalItem()
        {
        }

        public string AccountName { get; set; }
        public string EntryOrderTypeName { get; set; }
        public string ExitOrderTypeName { get; set; }
        public Instrument Instrument { get; set; }
        public double ProfitPercent { get; set; }
        public double ProfitValue { get; set; }
        public int Size { get; set; }
        public PositionType Position { get; set; }
        public RiskUnit RiskUnit { get; set; }
        public string Timeframe { get; set; }
        public ITimeFrame EntryTimeFrame { get; set; }
        public string Notes { get; set; }

        /// <summary>
        /// The trade state id of the journal row the ratings were read from; 0 until one is read.
        /// </summary>
        public int RatingsJournalId { get; set; }

        /// <summary>
        /// An item that holds no trade state.
        /// </summary>
        public bool Empty => TradeState == null;

        public string StrategyTag { get; set; }
        public int StrategyTagId { get; set; }

        /// <summary>
        /// The trade management rating, under the name the rating query sets it.
        /// </summary>
        public TradeRating TradeRating
        {
            get { return TradeManagementRating; }
            set { TradeManagementRating = value; }
        }

        /// <summary>
        /// The item's entry, exit or trade management rating with the id, or null.
        /// </summary>
        public TradeRating RatingMatch(int id)
        {
            if (EntryRating != null && EntryRating.Id == id)
                return EntryRating;
            if (ExitRating != null && ExitRating.Id == id)
                return ExitRating;
            return TradeManagementRating != null && TradeManagementRating.Id == id ? TradeManagementRating : null;
        }
    }
}
