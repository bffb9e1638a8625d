/*
 * Wraps one trade together with its list of trade states, its executions and a set of figures
 * fixed at construction: profit, risk, size, side, commission, point value and tag. Open status,
 * exit time and the count of trading days are read from the first and last entries of the state
 * list, so the order of that list matters. The same object serves as its own performance view. For
 * XML serialization, the trade and the state list are exposed through settable Xml-prefixed
 * members, while the interface members hand out copied lists.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using ValbeZa.Plugins;

namespace ValbeZa.Helper.TradingManager
{
    public sealed class TradingTradeEx : ITradingTradeEx, ITradingTradePerformance
    {
        private ITradingTrade _trade;
        /// <summary>
        /// Not readonly because the XmlTradeStates setter replaces the whole list during
        /// deserialization; the last entry is taken as the current state and the first as the
        /// entry.
        /// </summary>
        private List<TradeState> _tradeStates;
        private readonly List<Execution> _executions;
        private double _mae;
        private double _mfe;
        private double _highestHighPrice;
        private double _lowestLowPrice;
        private int _barStartIndex;
        private int _barEndIndex;
        private TradeVisibility _visibility;
        private readonly double _profitInPoints;
        private readonly double _initialRisk;
        private readonly double _positionSize;
        private readonly double _profit;
        private readonly bool _isLong;
        private readonly double _commission;
        private readonly double _pointValue;
        private readonly ITradingTradeTag _tag;

        /// <summary>
        /// XmlSerializer needs this parameterless constructor; both lists start empty, so the count
        /// checks in IsOpen, Time and NumberOfTradingDays never meet a null list from here.
        /// </summary>
        public TradingTradeEx()
        {
            _tradeStates = new List<TradeState>();
            _executions = new List<Execution>();
        }

        /// <summary>
        /// A trade with its state and the figures it made: the profit in points and in money, the initial
        /// risk, the size, the side, the best and the worst it stood (run-up and draw-down), the commission,
        /// the instrument's point value and the user's tag.
        /// </summary>
        public TradingTradeEx(ITradingTrade trade, TradeState tradeState, double profitInPoints, double initialRisk,
                              double positionSize, double profit, bool isLong, double runup, double drawdown,
                              double commission, double pointValue, ITradingTradeTag tag)
            : this()
        {
            _trade = trade;
            // A null state is skipped, so the list starts either empty or with exactly one state.
            if (tradeState != null)
                _tradeStates.Add(tradeState);
            _profitInPoints = profitInPoints;
            _initialRisk = initialRisk;
            _positionSize = positionSize;
            _profit = profit;
            _isLong = isLong;
            // The run-up is kept as MFE and the draw-down as MAE; both can be overwritten later
            // through the Mae and Mfe setters.
            _mfe = runup;
            _mae = drawdown;
            _commission = commission;
            _pointValue = pointValue;
            _tag = tag;
        }

        public double ProfitInPoints => _profitInPoints;
        public double InitialRisk => _initialRisk;
        public double Commission => _commission;
        public double PointValue => _pointValue;

        /// <summary>
        /// Still open: its last state has no exit yet.
        /// </summary>
        public bool IsOpen => _tradeStates.Count > 0 && _tradeStates[_tradeStates.Count - 1].ExitTimestamp == default(DateTime);

        /// <summary>
        /// The account the trade was made on.
        /// </summary>
        public IAccount Account => _trade?.Account;

        public bool IsLong => _isLong;
        public bool IsShort => !_isLong;
        /// <summary>
        /// Three outcomes: a profit of 12.5 gives true, -3 gives false, and exactly 0 gives null
        /// for breakeven.
        /// </summary>
        public bool? IsWinner => _profit > 0 ? true : _profit < 0 ? false : (bool?)null;
        public double Profit => _profit;
        public TradingTradeType Type => TradingTradeType.Single;
        public ITradingTradeTag Tag => _tag;
        public double Shares => _positionSize;
        /// <summary>
        /// Yields 0 when no underlying trade is attached.
        /// </summary>
        public double Capital => _trade?.ExitAccountSize ?? 0;
        /// <summary>
        /// Uses the exit of the last state, so a trade whose last state has no exit yet reports
        /// default(DateTime) here. With no states at all, it falls back to the trade's last change
        /// time, then to default(DateTime).
        /// </summary>
        public DateTime Time => _tradeStates.Count > 0 ? _tradeStates[_tradeStates.Count - 1].ExitTimestamp : _trade?.LastChangeDateTime ?? default(DateTime);

        public int NumberOfTradingDays
        {
            get
            {
                // Returns 0 for a trade with no states, no entry time, or no exit time, which
                // includes any trade still open.
                if (_tradeStates.Count == 0 || _tradeStates[0].EntryTimestamp == default(DateTime) || Time == default(DateTime))
                    return 0;
                int days = 0;
                // Counts weekdays from entry date to exit date, both ends included. For example,
                // an entry on a Friday and an exit on the next Monday steps through Fri, Sat, Sun
                // and Mon and gives 2. Holidays still count.
                for (var day = _tradeStates[0].EntryTimestamp.Date; day <= Time.Date; day = day.AddDays(1))
                    if (day.DayOfWeek != DayOfWeek.Saturday && day.DayOfWeek != DayOfWeek.Sunday)
                        days++;
                return days;
            }
        }

        /// <summary>
        /// Hands out the live list rather than a copy, so changes made through it change this
        /// trade; it is ignored by XML because XmlTradeStates already writes the same list.
        /// </summary>
        [XmlIgnore]
        public List<TradeState> RawTradeStates
        {
            get { return _tradeStates; }
        }

        [XmlIgnore]
        public List<Execution> RawExecutions
        {
            get { return _executions; }
        }

        public void UpdateTrade(ITradingTrade trade)
        {
        }

        public void AddExecution(ITradingExecution execution)
        {
        }

        public void ProcessLevel1Quote(Level1Quote quote)
        {
        }

        private void UpdatePriceRange(double price)
        {
        }

        /// <summary>
        /// Written as an XML attribute, so deserialization replaces the draw-down that the
        /// constructor stored.
        /// </summary>
        [XmlAttribute]
        public double Mae
        {
            get { return _mae; }
            set { _mae = value; }
        }

        [XmlAttribute]
        public double Mfe
        {
            get { return _mfe; }
            set { _mfe = value; }
        }

        [XmlIgnore]
        public double Etd
        {
            get { return 0; }
        }

        [XmlAttribute("MaxSeenPrice")]
        public double HighestHighPrice
        {
            get { return 0; }
            set { }
        }

        [XmlAttribute("MinSeenPrice")]
        public double LowestLowPrice
        {
            get { return 0; }
            set { }
        }

        [XmlIgnore]
        public double EntryEfficiency
        {
            get { return 0; }
        }

        [XmlIgnore]
        public double ExitEfficiency
        {
            get { return 0; }
        }

        [XmlIgnore]
        public double TotalEfficiency
        {
            get { return 0; }
        }

        [XmlIgnore]
        public int BarsCount
        {
            get { return 0; }
        }

        [XmlAttribute]
        public int BarStartIndex
        {
            get { return 0; }
            set { }
        }

        [XmlAttribute]
        public int BarEndIndex
        {
            get { return 0; }
            set { }
        }

        public double GetClosedProfitLoss(TradePerformanceViewType viewType)
        {
            return 0;
        }

        public double GetMae(TradePerformanceViewType viewType)
        {
            return 0;
        }

        public double GetMfe(TradePerformanceViewType viewType)
        {
            return 0;
        }

        public double GetEtd(TradePerformanceViewType viewType)
        {
            return 0;
        }

        public IEnumerable<ITradingExecution> GetTradeStateExecutions(ITradingTradeState tradeState)
        {
            return null;
        }

        public IEnumerable<ITradingOrder> GetTradeStateOrders(ITradingTradeState tradeState)
        {
            return null;
        }

        public IEnumerable<ITradingOrder> GetOrders()
        {
            return null;
        }

        /// <summary>
        /// Equals returns true only for the same instance, so distinct instances compare
        /// unequal. GetHashCode returns 0 for all of them, which keeps the pair consistent in
        /// hash-based collections.
        /// </summary>
        public override bool Equals(object obj)
        {
            return ReferenceEquals(this, obj);
        }

        public override int GetHashCode()
        {
            return 0;
        }

        #region ITradingTrade  

        /// <summary>
        /// Returns the stored trade whatever its concrete type, unlike XmlTrade below.
        /// </summary>
        ITradingTrade ITradingTradeEx.Trade
        {
            get { return _trade; }
        }

        [XmlElement("Trade")]
        public Trade XmlTrade
        {
            // The as cast yields null for any ITradingTrade that is not a Trade, so such a trade
            // is left out of the XML.
            get { return _trade as Trade; }
            set { _trade = value; }
        }

        IList<ITradingTradeState> ITradingTradeEx.TradeStates
        {
            // Builds a new list on each call, so adding to or removing from the result leaves the
            // trade's own states untouched.
            get { return _tradeStates.Cast<ITradingTradeState>().ToList(); }
        }

        [XmlElement("TradeStates")]
        public List<TradeState> XmlTradeStates
        {
            get { return _tradeStates; }
            // Swaps in a new list reference, so a list obtained earlier from RawTradeStates is no
            // longer the one this trade reads.
            set { _tradeStates = value; }
        }

        [XmlElement("Executions")]
        public int[] XmlExecutions
        {
            get { return null; }
            set { }
        }

        IList<ITradingExecution> ITradingTradeEx.Executions
        {
            // Like TradeStates, this returns a fresh copy of the executions on each call.
            get { return _executions.Cast<ITradingExecution>().ToList(); }
        }


        #endregion

        #region ITradingTradePerformance

        ITradingTradePerformance ITradingTradeEx.Performance
        {
            // The performance view is this same object, so its figures share state with the trade.
            get { return this; }
        }


        [XmlAttribute]
        public TradeVisibility Visibility
        {
            get { return _visibility; }
            set { }
        }

        #endregion
    }
}
