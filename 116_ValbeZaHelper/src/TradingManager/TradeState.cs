/*
 * Holds a serializable snapshot of one trade: the constructors copy entry, exit, price, quantity
 * and profit values out of a live Trade, and the properties carry XML attributes so XmlSerializer
 * can write and read them. Instrument and account are not written directly. XmlInstrument and
 * XmlAccountId stand in for them, turning the instrument into an InstrumentState and the account
 * into its id, and resolving both back against the running core on read. Equals compares every
 * public property by reflection, and Clone copies through Json.NET into an instance that keeps the
 * same trading manager.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;
using ValbeZa.Plugins;
using ValbeZa.Helper.TradingManager.Accounts;
using Newtonsoft.Json;

namespace ValbeZa.Helper.TradingManager
{
    public sealed partial class TradeState : ITradingTradeState, ICloneable
    {
        #region Private members

        /// <summary>
        /// Only the account lookup in XmlAccountId reads this. Because it is readonly, an instance
        /// built by the parameterless constructor keeps it null for its whole life.
        /// </summary>
        private readonly ITradingManager tradingManager;

        private string exitReason;
        private DateTime entryTimestamp;
        private string tradeCommentPreview;
        private string entryReason;
        private DateTime exitTimestamp;
        private int tradeId;
        private int id;
        private Instrument instrument;
        private TimeFrame timeFrame;
        private double commission;
        private double exitAccountSize;
        private Currencies exitCurrency;
        private double avgExitPrice;
        private double entryPrice;
        private double exitPrice;
        private double price;
        private IAccount account;
        private PositionType type;
        private int quantity;
        private double closedProfitLoss;
        private double comulatedClosedPL;
        private string url;
        private double swap;

        private bool needsUpdateStatistic;
        #endregion

        #region Constructor

        /// <summary>
        /// The parameterless constructor lets XmlSerializer and Json.NET create instances; such an
        /// instance has no trading manager, so XmlAccountId looks accounts up in the core's.
        /// </summary>
        public TradeState() { }

        /// <summary>
        /// Copies the trade's values one by one. Id, Url, TradeCommentPreview, Swap,
        /// ComulatedClosedPL and Statistics are not taken from the trade and keep their defaults of
        /// 0 or null.
        /// </summary>
        public TradeState(ITradingManager tradingManager, Trade fromTrade)
        {
            // Kept for XmlAccountId, which looks the account up among its accounts.
            this.tradingManager = tradingManager;

            instrument = fromTrade.Instrument;
            timeFrame = fromTrade.TimeFrame;
            account = fromTrade.Account;
            // A copy made from a live trade starts with the flag cleared.
            needsUpdateStatistic = false;

            Commission = fromTrade.Commission;
            ExitAccountSize = fromTrade.ExitAccountSize;
            ExitCurrency = fromTrade.ExitCurrency;
            // AvgExitPrice and ExitPrice both come from the trade's ExitPrice, so right after
            // construction they hold the same number.
            AvgExitPrice = fromTrade.ExitPrice;
            // EntryTimestamp takes the trade's creation time, and ExitTimestamp below takes its
            // last change time.
            EntryTimestamp = fromTrade.CreatedDateTime;
            EntryReason = fromTrade.EntryReason;
            EntryPrice = fromTrade.EntryPrice;
            ExitTimestamp = fromTrade.LastChangeDateTime;
            ExitReason = fromTrade.ExitReason;
            ExitPrice = fromTrade.ExitPrice;
            ClosedProfitLoss = fromTrade.ClosedProfitLoss;
            Price = fromTrade.Price;
            Type = fromTrade.OriginType;
            Quantity = fromTrade.Quantity;
            TradeId = fromTrade.Id;
        }

        /// <summary>
        /// Makes the same copy as the constructor above, then stores the url.
        /// </summary>
        public TradeState(ITradingManager tradingManager, Trade fromTrade, string url) : this(tradingManager, fromTrade)
        {
            Url = url;
        }

        /// <summary>
        /// Leaves every trade value at its default. Clone uses it so that the copy is bound to the
        /// same trading manager before Json.NET fills it.
        /// </summary>
        public TradeState(ITradingManager tradingManager)
        {
            this.tradingManager = tradingManager;
        }
        #endregion

        #region ITradingTradeState Members

        [XmlAttribute]
        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        [XmlAttribute]
        public int TradeId
        {
            get { return tradeId; }
            set { tradeId = value; }
        }

        [XmlIgnore]
        public Instrument Instrument
        {
            get { return instrument; }
            set { instrument = value; }
        }

        /// <summary>
        /// Stands in for Instrument, which is XmlIgnore. On write it turns the instrument into an
        /// InstrumentState using the current core, and on read it builds an instrument back from
        /// that state, so reading needs CoreInstanse.Current to be set. A null instrument writes no
        /// element, and a missing element leaves the instrument null.
        /// </summary>
        [XmlElement("Instrument")]
        public InstrumentState XmlInstrument
        {
            get
            {
                if (Instrument == null)
                    return null;

                return InstrumentState.GetState(CoreInstanse.Current, Instrument);
            }
            set
            {
                Instrument = (value == null) ? null : value.Create(CoreInstanse.Current);
            }
        }

        [XmlElement]
        public TimeFrame TimeFrame
        {
            get { return timeFrame; }
            set { timeFrame = value; }
        }

        [XmlAttribute]
        public double Commission
        {
            get { return commission; }
            set { commission = value; }
        }

        [XmlAttribute]
        public double ExitAccountSize
        {
            get { return exitAccountSize; }
            set { exitAccountSize = value; }
        }

        [XmlAttribute]
        public Currencies ExitCurrency
        {
            get { return exitCurrency; }
            set { exitCurrency = value; }
        }

        [XmlAttribute]
        public double AvgExitPrice
        {
            get { return avgExitPrice; }
            set { avgExitPrice = value; }
        }

        [XmlAttribute]
        public DateTime EntryTimestamp
        {
            get { return entryTimestamp; }
            set { entryTimestamp = value; }
        }

        [XmlAttribute]
        public string EntryReason
        {
            get { return entryReason; }
            set { entryReason = value; }
        }

        [XmlAttribute]
        public double EntryPrice
        {
            get { return entryPrice; }
            set { entryPrice = value; }
        }

        [XmlAttribute]
        public DateTime ExitTimestamp
        {
            get { return exitTimestamp; }
            set { exitTimestamp = value; }
        }

        [XmlAttribute]
        public string ExitReason
        {
            get { return exitReason; }
            set { exitReason = value; }
        }

        [XmlAttribute]
        public double ExitPrice
        {
            get { return exitPrice; }
            set { exitPrice = value; }
        }

        [XmlAttribute]
        public double Price
        {
            get { return price; }
            set { price = value; }
        }

        /// <summary>
        /// account
        /// </summary>
        [XmlIgnore]
        public IAccount Account
        {
            get { return account; }
            set { account = value; }
        }

        [XmlAttribute("AccountId")]
        public int XmlAccountId
        {
            get
            {
                // Writes 0 when no account is attached.
                return account?.Id ?? 0;
            }

            set
            {
                // Looks the account up by id among the trading manager's accounts; an id not found there,
                // including 0, leaves the account null. The accounts must be loaded before trades
                // are read, or every trade loses its account.
                account = (tradingManager ?? CoreInstanse.Current?.TradingManager)?.Accounts?.FirstOrDefault(a => a.Id == value);
            }
        }

        [XmlAttribute]
        public PositionType Type
        {
            get { return type; }
            set { type = value; }

        }

        [XmlAttribute]
        public int Quantity
        {
            get { return quantity; }
            set { quantity = value; }
        }

        [XmlAttribute]
        public double ClosedProfitLoss
        {
            get { return closedProfitLoss; }
            set { closedProfitLoss = value; }
        }

        [XmlIgnore]
        public double ClosedProfitLossPercent
        {
            // Computed by PriceHelper.CalcChangeInPercent from ClosedProfitLoss and
            // ComulatedClosedPL. It is not stored and changes whenever either of those does.
            get { return Helpers.PriceHelper.CalcChangeInPercent(ClosedProfitLoss, ComulatedClosedPL); }
        }

        [XmlAttribute]
        public double ComulatedClosedPL
        {
            get { return comulatedClosedPL; }
            set { comulatedClosedPL = value; }
        }

        [XmlIgnore]
        public double ComulatedClosedPLPercent
        {
            // Uses the same helper against a fixed base of 1000000 rather than any account value,
            // so it does not follow ExitAccountSize.
            get { return Helpers.PriceHelper.CalcChangeInPercent(ComulatedClosedPL, 1000000); }
        }


        [XmlAttribute]
        public string Url
        {
            get { return url; }
            set { url = value; }
        }

        //a work around to XmlSerializer problem on empty strings
        [XmlIgnore]
        public string UrlInternal
        {
            // Treats a missing url and the literal text "null" in any letter case as no url:
            // "NULL" and null both give null, and any other text is returned as is. The setter
            // writes through to Url unchanged, so assigning "null" still keeps that text in Url.
            get { return Url == null || Url.ToLower().Equals("null") ? null : Url; }
            set { Url = value; }
        }

        [XmlAttribute]
        public string TradeCommentPreview
        {
            get { return tradeCommentPreview; }
            set { tradeCommentPreview = value; }
        }

        [XmlAttribute]
        public double Swap
        {
            get { return swap; }
            set { swap = value; }
        }

        /// <summary>
        /// The statistics of this trade
        /// </summary>
        [XmlElement]
        public TradeStateStatistics Statistics { get; set; }

        /// <summary>
        /// This explicit interface member hands out the same TradeStateStatistics object under the
        /// interface type. Being non-public, it is left out of both the XML and the reflection loop
        /// in Equals.
        /// </summary>
        [XmlIgnore]
        ITradeStateStatistics ITradingTradeState.Statistics => Statistics;

        [XmlAttribute]
        public bool NeedsUpdateStatistic
        {
            get { return needsUpdateStatistic; }
            set { needsUpdateStatistic = value; }
        }

        /// <summary>
        /// Two instances are equal only if their runtime types match and every public instance
        /// property returns equal values through object.Equals. That compares boxed numbers and
        /// dates by value and strings by content, while values such as Account, Instrument and
        /// Statistics compare by their own Equals. The loop returns false at the first mismatch.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || (obj.GetType() != GetType()) || !(obj is TradeState))
                return false;

            var myEntry = this;
            var otherEntry = (TradeState)obj;

            foreach (var prop in GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (!object.Equals(prop.GetGetMethod().Invoke(myEntry, null),
                                                  prop.GetGetMethod().Invoke(otherEntry, null)))
                    return false;
            }

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public object Clone()
        {
            // Deep copy through a JSON round trip. The result shares this instance's trading
            // manager, and it keeps only what Json.NET can serialize and set back.
            var json = JsonConvert.SerializeObject(this);
            var clone = new TradeState(tradingManager);
            // PopulateObject fills the existing clone through its public setters, so the trading
            // manager set in the constructor survives. Getter-only properties such as the
            // percentages are written to the JSON but have nothing to set on the way back.
            JsonConvert.PopulateObject(json, clone);
            return clone;
        }
        #endregion
    }
}
