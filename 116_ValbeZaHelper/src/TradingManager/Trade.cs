/*
 * Holds a trade built on Position: exit data, profit-and-loss figures, statistics and custom data,
 * with most values exposed as XML attributes or elements for serialization. Several public
 * properties are stored in fields whose names differ from the property, so ProfitLoss and the
 * string methods read the fields directly. FromPosition builds a trade from a position by copying
 * the base data, then loading order data and deriving state from it. The two Copy overloads either
 * copy a whole trade or apply only the exit fields of a TradeChangeParams.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using ValbeZa.Helper;
using ValbeZa.Plugins;

namespace ValbeZa.Helper.TradingManager
{
    #region sample

    [Serializable]
    public sealed partial class Trade : Position, ITradingTrade
    {
        #region Private Fields

        /// <summary>
        /// The only order the trade keeps itself; Orders, XmlEntryOrderId and Copy all read it.
        /// </summary>
        private ITradingOrder _entryOrder;
        private string _entryState;
        private double _entryPrice;
        private double _entryPriceCum;
        private double _exitPrice;
        private long _exitQuantity;
        private long _entryVolume;
        private ITradingTradeState _exitState;
        private string _exitReason;
        private double _exitPriceCum;
        private double _commission;
        private Currencies _exitCurrency;
        private bool _isAutoFlattened;
        private DateTime _expiration;
        private string _url;
        private TradeStateStatistics _tradeStateStatistics;
        private bool _needsUpdateTradeStateStatistics;
        private TradingOrderCustomData _customData;

        #endregion Private Fields

        #region Public Properties

        [XmlIgnore]
        public ITradingOrder EntryOrder
        {
            get
            {
                return _entryOrder;
            }

            set
            {
                _entryOrder = value;
            }
        }

        /// <summary>
        /// The orders the trade holds: its entry order (the trading manager gives the exits, GetTradeOrders).
        /// </summary>
        [XmlIgnore]
        public IEnumerable<ITradingOrder> Orders
        {
            // Returns a new empty array when there is no entry order, and otherwise a new
            // one-element array, so callers never get null.
            get { return _entryOrder == null ? new ITradingOrder[0] : new[] { _entryOrder }; }
        }

        [XmlIgnore]
        public int TradeId
        {
            get { return Id; }
        }

        /// <summary>
        /// The getter writes 0 when there is no entry order. The setter passes the number on as
        /// text to EntryOrderId and does not assign _entryOrder.
        /// </summary>
        [XmlAttribute("EntryOrderId")]
        public int XmlEntryOrderId
        {
            get
            {
                if (_entryOrder != null)
                    return _entryOrder.Id;
                else
                    return 0;
            }
            set
            {
                EntryOrderId = value.ToString();
            }
        }

        [XmlAttribute]
        public string ExitReason 
            { 
                get { return _exitReason; } 
                set { _exitReason = value; } 
            }

        [XmlAttribute]
        public double ExitPrice
        {
            get { return _exitPrice; }
            set { _exitPrice = value; }
        }

        [XmlAttribute]
        public double AvgExitPrice
        {
            get { return _exitPriceCum; }
            set { _exitPriceCum = value; }
        }

        [XmlAttribute]
        public double Commission
        {
            get { return _commission; }
            set { _commission = value; }
        }
        
        /// <summary>
        /// Volume is stored in _exitQuantity and is overwritten by the TradeChangeParams overload
        /// of Copy.
        /// </summary>
        [XmlAttribute]
        public long Volume
        {
            get { return _exitQuantity; }
            set { _exitQuantity = value; }
        }

        /// <summary>
        /// Stored in _entryVolume.
        /// </summary>
        [XmlAttribute]
        public long CumulatedQuantity
        {
            get { return _entryVolume; }
            set { _entryVolume = value; }
        }

        /// <summary>
        /// Stored in _exitState; XmlIgnore keeps it out of the XML.
        /// </summary>
        [XmlIgnore]
        public ITradingTradeState PrevState
        {
            get { return _exitState; }
            set { _exitState = value; }
        }
        /// <summary>
        /// CommentPreview is stored in _entryState.
        /// </summary>
        [XmlAttribute]
        public string CommentPreview
        {
            get { return _entryState; }
            set { _entryState = value; }
        }

        /// <summary>
        /// Stored in _entryPrice, which is the dividend in ProfitLoss.
        /// </summary>
        [XmlAttribute]
        public double ClosedProfitLoss
        {
            get { return _entryPrice; }
            set { _entryPrice = value; }
        }

        [XmlAttribute]
        public double ExitAccountSize
        {
            // Backed by _entryPriceCum, which is the divisor in ProfitLoss.
            get { return _entryPriceCum; }
            set { _entryPriceCum = value; }
        }

        [XmlAttribute]
        public Currencies ExitCurrency
        {
            get { return _exitCurrency; }
            set { _exitCurrency = value; }
        }

        [XmlAttribute]
        public bool IsAutoFlattened
        {
            get { return _isAutoFlattened; }
            set { _isAutoFlattened = value; }
        }

        [XmlAttribute]
        public DateTime Expiration
        {
            get { return _expiration; }
            set { _expiration = value; }
        }

        [XmlAttribute]
        public string Url
        {
            get { return _url; }
            set { _url = value; }
        }

        /// <summary>
        /// Shares _group with the base data; the value "C" forces ProfitLoss to 0.
        /// </summary>
        [XmlAttribute]
        public string FAProfile
        {
            get { return _group; }
            set { _group = value; }
        }

        /// <summary>
        /// Equals ProfitLoss, so ProfitLoss, ClosedProfitLossPercent and ProfitLossPercent always
        /// return the same number.
        /// </summary>
        [XmlIgnore]
        public double ClosedProfitLossPercent
        {
            get
            {
                // ProfitLoss is already a percentage of ExitAccountSize. It is 0 whenever
                // ExitAccountSize is 0.
                return ProfitLoss;
            }
        }

        [XmlIgnore]
        public double ProfitLoss
        {
            // ClosedProfitLoss as a percentage of ExitAccountSize; for example, 50 and 1000 give
            // 50 / 1000 * 100 = 5.0. When FAProfile is "C" it returns 0 whatever the amounts.
            get { return _group == "C" ? 0 : Div(_entryPrice, _entryPriceCum); }
        }

        private static double Div(double a, double b)
        {
            // A zero divisor yields 0 instead of infinity or NaN, so a trade with no
            // ExitAccountSize shows 0 percent.
            return b == 0 ? 0 : a / b * 100.0;
        }

        [XmlIgnore]
        public double ProfitLossPercent
        {
            get { return ClosedProfitLossPercent; }
        }

        [XmlElement]
        public TradeStateStatistics TradeStateStatistics
        {
            get
            {
                return _tradeStateStatistics;
            }
            set
            {
                _tradeStateStatistics = value;
            }
        }

        /// <summary>
        /// Serialized as an attribute and copied by Copy; nothing in this class reads or sets it
        /// beyond that.
        /// </summary>
        [XmlAttribute]
        public bool NeedsUpdateTradeStateStatistics
        {
            get
            {
                return _needsUpdateTradeStateStatistics;
            }
            set
            {
                _needsUpdateTradeStateStatistics = value;
            }
        }

        [XmlIgnore]
        public TradingOrderCustomData CustomData
        {
            get
            {
                return _customData;
            }
            set
            {
                _customData = value;
            }
        }

        [XmlIgnore]
        public string CopiedFromSocialNetwork
        {
            get { return _copiedFromSocialNetwork; }
            set { _copiedFromSocialNetwork = value; }
        }

        [XmlIgnore]
        public bool NeedShareToSocialNetwork
        {
            get { return _needShareToSocialNetwork; }
            set { _needShareToSocialNetwork = value; }
        }

        #endregion Public Properties

        #region Private Methods


        #region Copy + Load

        /// <summary>
        /// Position.Copy runs first for the base data, then every Trade field is assigned. The
        /// entry order and prior state are copied as references, so both trades share those
        /// objects.
        /// </summary>
        public static void Copy(Trade from, Trade to)
        {
            Position.Copy(from, to);
            to._entryOrder = from._entryOrder;
            to._entryState = from._entryState;
            to._entryPrice = from._entryPrice;
            to._entryPriceCum = from._entryPriceCum;
            to._exitQuantity = from._exitQuantity;
            to._exitState = from._exitState;
            to._exitReason = from._exitReason;
            to._exitPrice = from._exitPrice;
            to._exitPriceCum = from._exitPriceCum;
            to._entryVolume = from._entryVolume;
            to._commission = from._commission;

            to._exitCurrency = from._exitCurrency;
            to._isAutoFlattened = from._isAutoFlattened;
            to._expiration = from._expiration;
            to._url = from._url;
            // _group is also handled by the base copy; assigning it here keeps FAProfile equal to
            // the source even if the base copy leaves it alone.
            to._group = from._group;
            to._tradeStateStatistics = from._tradeStateStatistics;
            to._needsUpdateTradeStateStatistics = from._needsUpdateTradeStateStatistics;
            to._customData = from._customData;
            to._copiedFromSocialNetwork = from._copiedFromSocialNetwork;
            to._needShareToSocialNetwork = from._needShareToSocialNetwork;
            // ExitDate, Priority and Active are set through their properties after the field
            // copies.
            to.ExitDate = from.ExitDate;
            to.Priority = from.Priority;
            to.Active = from.Active;
        }

        /// <summary>
        /// Applies the exit data of the change parameters to the trade.
        /// </summary>
        /// <param name="aParams"></param>
        /// <param name="trade"></param>
        public static void Copy(TradeChangeParams aParams, Trade trade)
        {
            // An empty or null reason leaves the existing reason in place. The other four exit
            // values below are always overwritten, even with 0 or null.
            if (!string.IsNullOrEmpty(aParams.ExitReason))
                trade._exitReason = aParams.ExitReason;
            trade._exitState = aParams.ExitState;
            trade._exitPriceCum = aParams.CumulatedExitPrice;
            trade._exitPrice = aParams.ExitPrice;
            trade._exitQuantity = aParams.Volume;
        }

        public static Trade FromPosition(Position position, ICore core)
        {
            // Every property starts at a neutral value before the position data is copied in.
            // Expiration starts at the current UTC time rather than the default value, so
            // HasExpiration is true for the new trade.
            Trade trade = new Trade
            {
                ExitReason = string.Empty,
                _exitState = null,
                ExitPrice = 0.0,
                CommentPreview = "",
                Volume = 0,
                ClosedProfitLoss = 0.0,
                Commission = 0.0,
                ExitAccountSize = 0.0,
                ExitCurrency = Currencies.USD,
                IsAutoFlattened = false,
                Expiration = DateTime.UtcNow,
                Url = "",
                FAProfile = ""
            };
            // Must run before LoadOrderData and SetStateFromCalculations so those steps see the
            // copied position data.
            Position.Copy(position, trade);
            trade.LoadOrderData(core);
            trade.SetStateFromCalculations(core);
            // Ensures custom data exists before its tags are cleared on the next line, which would
            // otherwise dereference null.
            if (trade._customData == null)
                trade._customData = new TradingOrderCustomData();

            trade._customData.MasterOrderChautauquaTags = null;

            return trade;
        }
        #endregion  Copy + Load

        #region Miscellaneous
        /// <summary>
        /// ClosedProfitLoss and ExitAccountSize are printed raw, followed by ProfitLoss and
        /// ProfitLossPercent, which are always equal.
        /// </summary>
        public override string ToShortString()
        {
            string symbol = "";
            // The symbol stays empty when either the master order or its instrument is missing.
            if (MasterOrder != null && MasterOrder.Instrument != null)
                symbol = MasterOrder.Instrument.ToString();

            return string.Format
            (
                "Position: {0} {1} {2} {3} P&L {4}/{5}",
                symbol,
                _isLong ? "Long" : "Short",
                _entryPrice,
                _entryPriceCum,
                ProfitLoss,
                ProfitLossPercent
            );
        }
        #endregion Miscellaneous

        #endregion Private Methods


        #region Public Methods

        public bool HasExpiration
        {
            // Compares against default(DateTime), which is zero ticks; DateTime.Equals compares
            // ticks only, so the Kind is ignored.
            get { return !_expiration.Equals(new DateTime()); }
        }

        /// <summary>
        /// Returns true for every core and date; neither argument is read.
        /// </summary>
        public bool IsToFlatten(ICore core, DateTime date )
        {
            return true;
        }

        #endregion Public Methods

        public bool IsSharedTrade
        {
            // The first two checks short-circuit, so a trade without custom data or a commission
            // plan is not shared.
            get { return _customData != null &&
                         _customData.CommissionPlan != null &&
                         !string.IsNullOrEmpty(_customData.CommissionPlan.ExecutionPartner.SocialBrokerId); }
        }

        public string ToSocialNetworkString()
        {
            // Shares much of ToShortString's layout, but uses the trade's name instead of the
            // instrument symbol. It also includes Volume, taken from _exitQuantity.
            return string.Format("Position: {0} {1} {2} {3} {4}/{5}/{6}",
                _name, _isLong ? "Long" : "Short", _entryPrice, Volume, _entryPriceCum,
                ProfitLoss, ProfitLossPercent);
        }
    }

    #endregion sample
}
