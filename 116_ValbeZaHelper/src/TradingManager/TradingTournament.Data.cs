using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;
using ValbeZa.Plugins;

namespace ValbeZa.Helper.TradingManager
{
    public sealed class TradingTradeEx : ITradingTradeEx, ITradingTradePerformance
    {
        private Trade _trade;
        private List<TradeState> _tradeStates;
        private readonly List<Execution> _executions;
        private double _mae;
        private double _mfe;
        private double _highestHighPrice;
        private double _lowestLowPrice;
        private int _barStartIndex;
        private int _barEndIndex;
        private TradeVisibility _visibility;

        /// <summary>
        /// Excluded from XML; trade states are written through XmlTradeStates instead.
        /// </summary>
        [XmlIgnore]
        public List<TradeState> RawTradeStates
        {
            get { return null; }
        }

        /// <summary>
        /// Excluded from XML; executions are written through XmlExecutions instead.
        /// </summary>
        [XmlIgnore]
        public List<Execution> RawExecutions
        {
            get { return null; }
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

        [XmlAttribute]
        public double Mae
        {
            get { return 0; }
            set { }
        }

        [XmlAttribute]
        public double Mfe
        {
            get { return 0; }
            set { }
        }

        [XmlIgnore]
        public double Etd
        {
            get { return 0; }
        }

        /// <summary>
        /// Serialized under the attribute name MaxSeenPrice, so XML files carry that name rather
        /// than the property name.
        /// </summary>
        [XmlAttribute("MaxSeenPrice")]
        public double HighestHighPrice
        {
            get { return 0; }
            set { }
        }

        /// <summary>
        /// Serialized under the attribute name MinSeenPrice, so XML files carry that name rather
        /// than the property name.
        /// </summary>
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
        /// Equals returns true for every argument, including null, so any two instances compare
        /// equal. GetHashCode returns 0 for all of them, which keeps the pair consistent in
        /// hash-based collections.
        /// </summary>
        public override bool Equals(object obj)
        {
            return true;
        }

        public override int GetHashCode()
        {
            return 0;
        }

        #region ITradingTrade  

        /// <summary>
        /// Explicit interface members are not public, so XmlSerializer skips them; the trade
        /// reaches XML only through XmlTrade.
        /// </summary>
        ITradingTrade ITradingTradeEx.Trade
        {
            get { return null; }
        }

        [XmlElement("Trade")]
        public Trade XmlTrade
        {
            get { return null; }
            set { }
        }

        IList<ITradingTradeState> ITradingTradeEx.TradeStates
        {
            get { return null; }
        }

        [XmlElement("TradeStates")]
        public List<TradeState> XmlTradeStates
        {
            get { return null; }
            set { }
        }

        /// <summary>
        /// Executions are written to XML as an int array under the element name "Executions", not
        /// as Execution objects.
        /// </summary>
        [XmlElement("Executions")]
        public int[] XmlExecutions
        {
            get { return null; }
            set { }
        }

        IList<ITradingExecution> ITradingTradeEx.Executions
        {
            get { return null; }
        }


        #endregion

        #region ITradingTradePerformance

        /// <summary>
        /// Returns this instance, because the class implements ITradingTradePerformance itself.
        /// </summary>
        ITradingTradePerformance ITradingTradeEx.Performance
        {
            get { return this; }
        }


        /// <summary>
        /// The getter returns _visibility while the setter discards its value, so a value read from
        /// XML does not change what the getter reports.
        /// </summary>
        [XmlAttribute]
        public TradeVisibility Visibility
        {
            get { return _visibility; }
            set { }
        }

        #endregion
    }
}
