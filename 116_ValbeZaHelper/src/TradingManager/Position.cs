/*
 * Holds one position or trade: its instrument, account, side, signed quantity, average and entry
 * price, and profit figures, with XML attributes marking what is saved. It is built empty for a
 * manager, copied from another position, or taken from a datafeed position. The profit methods
 * derive their figures from Price, Quantity and the instrument's tick and point values.
 */
using System;
using System.Linq;
using ValbeZa.Helper.TradingManager.Accounts;
using ValbeZa.Plugins;
using System.Xml.Serialization;

namespace ValbeZa.Helper.TradingManager
{
    public class Position : ITradingPosition
    {
        #region Fields
        private bool _canDeletePosition = false;
        #endregion //Fields

        #region Properties
        [XmlIgnore]
        public ITradingManager Manager { get; }

        [XmlAttribute]
        public int Id { get; set; }

        [XmlIgnore]
        public Instrument Instrument { get; set; }

        [XmlElement("Instrument")]
        public InstrumentState XmlInstrument { get; set; }

        [XmlElement]
        public TimeFrame TimeFrame { get; set; }

        [XmlAttribute]
        public string EntryReason { get; set; }

        [XmlAttribute]
        public double EntryPrice { get; set; }

        [XmlAttribute]
        public DateTime CreatedDateTime { get; set; }

        [XmlAttribute]
        public DateTime LastChangeDateTime { get; set; }

        [XmlAttribute]
        public double Price { get; set; }

        /// <summary>
        /// Signed: positive for long, negative for short.
        /// </summary>
        [XmlAttribute]
        public int Quantity { get; set; }

        [XmlAttribute]
        public bool IsValid { get; set; }

        [XmlIgnore]
        public IAccount Account { get; set; }

        [XmlAttribute("AccountId")]
        public int XmlAccountId { get; set; }

        [XmlAttribute]
        public PositionType OriginType { get; set; }

        /// <summary>
        /// Null until Type is set; neither this field nor Type is written to XML, so a loaded
        /// position's Type reads OriginType.
        /// </summary>
        private PositionType? _type;

        /// <summary>
        /// The side the position is on now: its origin side while it is open, Flat once its trade is closed.
        /// </summary>
        [XmlIgnore]
        public PositionType Type { get { return _type ?? OriginType; } set { _type = value; } }

        [XmlAttribute]
        public double QuotePrice { get; set; }

        [XmlAttribute]
        public double OpenProfitLoss { get; set; }

        [XmlIgnore]
        public double OpenProfitLossPercent
        {
            // For a short with a nonzero quote price, the result is profit per unit over the quote
            // price. Otherwise it is the profit, negated unless Long, less Swap, over EntryPrice ×
            // Quantity, rounded to two places. For example, Long with profit 50, no swap, entry
            // 100 and quantity 10 gives 50 / 1000 × 100 = 5.00.
            get
            {
                if (OriginType == PositionType.Short && QuotePrice != 0)
                    return Math.Round((OpenProfitLoss / Quantity) / QuotePrice * 100.0, 2);
                var openProfitLoss = OriginType == PositionType.Long ? OpenProfitLoss : -OpenProfitLoss;
                return EntryPrice == 0 ? 0 : Math.Round((openProfitLoss - Swap) / (EntryPrice * Quantity) * 100.0, 2);
            }
        }

        [XmlAttribute]
        public double Swap { get; set; }
        #endregion //Properties

        #region Construction
        public Position(ITradingManager manager)
        {
            this.Manager = manager;
            this.OriginType = PositionType.Flat;
        }

        public Position(Position other) : this(other.Manager)
        {
            Copy(other, this);
            this.Manager = other.Manager;
        }

        /// <summary>
        /// Gets the account through the manager and negates a short's quantity, so a datafeed short
        /// of 10 is stored as -10; Price and EntryPrice both start at the datafeed price.
        /// </summary>
        public Position(DatafeedPosition dfPos, ITradingManager manager, IDatafeedPositions datafeed) 
        {
            this.Manager = manager;
            Account = manager.GetAccount(dfPos.Account);
            
            Instrument = dfPos.Instrument;
            OriginType = dfPos.Type;
            Quantity = dfPos.Quantity;
            if (OriginType == PositionType.Short)
                Quantity = -Quantity;
            this.Price = EntryPrice = dfPos.Price;
        }
        #endregion
        #region Methods
        /// <summary>
        /// Overwrites the data fields of an existing object; Manager, Type's override and the
        /// XML-only fields are left unchanged.
        /// </summary>
        public static void Copy(Position from, Position to)
        {
            to.Id = from.Id;
            to.Instrument = from.Instrument;
            to.EntryReason = from.EntryReason;
            to.EntryPrice = from.EntryPrice;
            to.CreatedDateTime = from.CreatedDateTime;
            to.LastChangeDateTime = from.LastChangeDateTime;
            to.Price = from.Price;
            to.Quantity = from.Quantity;
            to.Quantity = from.Quantity;
            to.Account = from.Account;
            to.OriginType = from.OriginType;
            to.QuotePrice = from.QuotePrice;
            to.OpenProfitLoss = from.OpenProfitLoss;
            to.TimeFrame = from.TimeFrame;
            to.Swap = from.Swap;
            to.IsValid = from.IsValid;
        }

        /// <summary>
        /// Equal means the same instrument, account, origin side and signed quantity, with == on
        /// Instrument and Account; Id, prices and dates play no part.
        /// </summary>
        public override bool Equals(object obj)
        {
            var other = obj as Position;
            return other != null &&
                   this.Instrument == other.Instrument &&
                   this.Account == other.Account &&
                   this.OriginType == other.OriginType &&
                   this.Quantity == other.Quantity;
        }

        /// <summary>
        /// Starts at 17 and folds in each part as hash × 23 + part; a null Instrument or Account
        /// adds 0.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked // Overflow is fine, just wrap
            {
                int hash = 17;
                // The hash includes base.GetHashCode, Id and Price, which Equals does not compare.
                hash = hash * 23 + base.GetHashCode();
                hash = hash * 23 + this.Id.GetHashCode();
                hash = hash * 23 + (this.Instrument?.GetHashCode() ?? 0);
                hash = hash * 23 + this.Quantity.GetHashCode();
                hash = hash * 23 + (this.Account?.GetHashCode() ?? 0);
                hash = hash * 23 + this.Price.GetHashCode();
                return hash;
            }
        }

        /// <summary>
        /// The profit of the position at the market price: in money (points times the instrument's point value),
        /// in percent of its price, or in ticks.
        /// </summary>
        public double CalculateOpenProfitLoss(double marketPrice, TradePerformanceViewType viewType)
        {
            // Multiplying by the quantity's sign turns the price move into profit points, and a
            // zero quantity gives 0. For example, a short at 100 with the market at 95 gives (95 -
            // 100) × -1 = 5.
            var points = (marketPrice - Price) * Math.Sign(Quantity);
            switch (viewType)
            {
                case TradePerformanceViewType.Percent:
                    // 5 points on a price of 100 give 5 percent; a zero price gives 0.
                    return Price == 0 ? 0 : points / Price * 100.0;
                case TradePerformanceViewType.Ticks:
                    // 5 points at a tick size of 0.25 give 20 ticks; no instrument or a
                    // non-positive tick size gives 0.
                    return Instrument == null || Instrument.TickSize <= 0 ? 0 : points / Instrument.TickSize;
                default:
                    // 5 points on quantity -10 with a point value of 50 give 2500; a missing or
                    // non-positive point value counts as 1.
                    return points * Math.Abs(Quantity) * (Instrument != null && Instrument.PointValue > 0 ? Instrument.PointValue : 1);
            }
        }
        #endregion // Methods

        public virtual string ToShortString()
        {
            // A Type equal to the enum default prints only the Id, instrument name and price; any
            // other Type adds the quantity, the entry price in brackets when above zero, and
            // EntryReason. Instrument must not be null.
            return Type == default(PositionType) ?
                    Id + " " + Instrument.Name + " " + Price.ToString("#,0.00#########")
                :
                    Id + " " + Quantity + " " + Instrument.Name + " " + Price.ToString("#,0.00#########") + (EntryPrice > 0.0 ? " (" + EntryPrice.ToString("#,0.00#########") + ") " : " ") + EntryReason;
        }
    }
}
