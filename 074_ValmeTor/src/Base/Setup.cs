using System;
using System.Collections.Generic;
using ValbeZa.Plugins;
using ValmeTor.PreferenceManager;

namespace ValmeTor.Base
{
	/// <summary>
	/// This class is the main setup class in ValbeZa
	/// From this class all defined instances are accessable
	/// A setup can be in any state we choose for it
	/// </summary>
	public class Setup
	{
		/// <summary>
		/// This name marks a setup whose entry strategy runs in manual mode, and it is compared as
		/// an exact string.
		/// </summary>
		public const string ManualModeStrategyName = "ManualMode";
		private TradeDirection _tradeDirection;
		public IEntryBase entryStrategy;
		public OrderType orderType;
		private double _stopTargetPrice;
		private int _StopTargetSize;
		public double oddOrderSize;
		private int _additionalOrderSize;
		private double _HardTrailtoBep;
		private double _initialStop;
		public double addReduceStop;
		private double _activStop;
		private int _orderSize;
		private int _openOrderSize;
		private int _partialFillSize;
		private double _priceTarget1;
		private double _priceTarget2;
		private double _priceTarget3;
		private int _targetSize1;
		private int _targetSize2;
		private int _targetSize3;
		private OrderMode _orderMode;
		/// <summary>
		/// A new setup starts in the Init trade mode, while the last trade mode starts at the
		/// enum's default value.
		/// </summary>
		private TradeMode _tradeMode = TradeMode.Init;
		private TradeMode _lastTradeMode;
		private string _entryOrderId;
		private OrderMode _originalOrderMode;
		private OrderWrapper _entryOrder;
		private string _originalEntryOrderId;
		private string _lastEntryStrategyName;
		private OrderWrapper _stopOrder;
		private string _stopOrderId;
		private double _entryPrice;
		private OrderWrapper _targetOrder1;
		private string _targetOrderId1;
		private OrderWrapper _targetOrder2;
		private string _targetOrderId2;
		private OrderWrapper _targetOrder3;
		private string _targetOrderId3;
		private OrderWrapper _targetStopOrder1;
		private OrderWrapper _targetStopOrder2;
		private OrderWrapper _targetStopOrder3;
		private bool _isTargetStop1;
		private bool _isTargetStop2;
		private bool _isTargetStop3;
		private bool _targetsLocked;
		public bool isRecovered;
		public bool isInRecovery;
		public bool InitialStopPreInitialized;
		private TradeWrapper _trade;
		private IInstrument _instrument;
		private ITimeFrame _timeframe;
		private bool _isSoftStopHalt;
		private bool _isHardStopHalt;
		public DateTime historicTime;
		public SetupManager setupManager;
		private string _analyzerSession;
		private readonly IAtPlusPlusStrategy _strategy;
		private IBars _bars;
		public bool IsStartedWithTrade;
		public bool OverridePrevSoftStopPrice;
		public int FixTickInitialStop;
		public int FixTickHardStop;
		public int FixTickSoftStop;
		/// <summary>
		/// Additional entry orders are keyed by string and start out null, so they must be assigned
		/// before any lookup or insert.
		/// </summary>
		public Dictionary<string, OrderWrapper> AddEntryOrders;
		private IPosition _position;
		private TradeSetups historicTradeSetups;
		private bool _isInitialStopProposalOrder;
		private bool _isHardStopProposalOrder;
		private double _positionMediumEntryPrice;

		public TradeDirection tradeDirection
		{
			get
			{
				return _tradeDirection;
			}
			set
			{
				_tradeDirection = value;
			}
		}

		public OrderMode OrderMode
		{
			get
			{
				return _orderMode;
			}
			set
			{
			}
		}

		public IEnumerable<IOrder> TargetOrders
		{
			get
			{
				return null;
			}
		}

		/// <summary>
		/// This is the main constructor for the Setup class. A setup is defined by the instrument, 
		/// the timeframe and the strategy. If you use a strategy for multiple instruments or timeframes,
		/// these parameters seperate the different setups from each other.
		/// </summary>
		/// <param name="strategy">the strategy instance where this setup is hooked in</param>
		/// <param name="instr">the instrument being traded</param>
		/// <param name="tf">the timeframe being used</param>
		/// <param name="setupMngr">the setup manager holding the preferences</param>
		/// <param name="analyzerSession">the name of the analyzer session</param>
		/// <param name="bars">Bars Object of the strategy</param>
		public Setup(IAtPlusPlusStrategy strategy, IInstrument instr, ITimeFrame tf, SetupManager setupMngr, string analyzerSession, IBars bars)
		{
			_strategy = strategy;
			_instrument = instr;
			_timeframe = tf;
			setupManager = setupMngr;
			_analyzerSession = analyzerSession;
			_bars = bars;
		}

		/// <summary>
		/// A setup made for a trade wrapper before any strategy hooks it in
		/// </summary>
		public Setup() { }

		/// <summary>
		/// How the setup was opened, e.g. "Initialize" for one made by a trade wrapper
		/// </summary>
		public string OpenType { get; set; }

		/// <summary>
		/// This method should return the estimated order amount in account currency
		/// </summary>
		public double GetEstimatedOrderAmount(string accountConnection, InstrumentType type)
		{
			return 0;
		}
		/// <summary>
		/// It is called when trade is flattened, 
		/// it marks all orders belonging to position as "OPU - flattened by platform"
		/// </summary>
		public void MarkOrdersAutoFlattened()
		{ }

		/// <summary>
		/// Returns the position size in size modularity of the instrument
		/// </summary>
		/// <param name="posSize"></param>
		/// <returns></returns>
		public int SmoothPositionSize(double posSize)
		{
			return 0;
		}

		public double GetInvestedAmount()
		{
			return 0;
		}

		/// <summary>
		/// Save the given entry price for this setup
		/// </summary>
		/// <param name="ep"></param>
		public void SetEntryPrice(double ep)
		{
			_entryPrice = ep;
		}

		/// <summary>
		/// Return the entry price for that setup, or 0 if not set
		/// </summary>
		public double GetEntryPrice()
		{
			return _entryPrice;
		}

		/// <summary>
		/// Save the given price as the target level price 1
		/// </summary>
		/// <param name="tp1"></param>
		public void SetTargetPrice1(double tp1)
		{
		}
		/// <summary>
		/// Save the given price as the target level price 2
		/// </summary>
		/// <param name="tp2"></param>
		public void SetTargetPrice2(double tp2)
		{
		}
		/// <summary>
		/// Save the given price as the target level price 3
		/// </summary>
		/// <param name="tp3"></param>
		public void SetTargetPrice3(double tp3)
		{
		}

		/// <summary>
		/// Sets the order size for target 1
		/// </summary>
		/// <param name="sz"></param>
		public void SetTargetSize1(int sz)
		{
		}
		/// <summary>
		/// Sets the order size for target 2
		/// </summary>
		/// <param name="sz"></param>
		public void SetTargetSize2(int sz)
		{
		}
		/// <summary>
		/// Sets the order size for target 3
		/// </summary>
		/// <param name="sz"></param>
		public void SetTargetSize3(int sz)
		{
		}
		public int FixTick1
		{
			get
			{
				return 0;
			}
			set
			{
			}
		}

		public int FixTick2
		{
			get
			{
				return 0;
			}
			set
			{
			}
		}

		public int FixTick3
		{
			get
			{
				return 0;
			}
			set
			{
			}
		}
		/// <summary>
		/// Splits the order size for target 1
		/// </summary>
		/// <param name="sz"></param>
		public void SplitTargetSize1(int sz)
		{
		}
		/// <summary>
		/// Splits the order size for target 2
		/// </summary>
		/// <param name="sz"></param>
		public void SplitTargetSize2(int sz)
		{
		}
		/// <summary>
		/// Splits the order size for target 3
		/// </summary>
		/// <param name="sz"></param>
		public void SplitTargetSize3(int sz)
		{
		}

		/// <summary>
		/// Return the target price 1 for that setup, or 0 if not set
		/// </summary>
		public double GetTargetPrice1()
		{
			return 0;
		}
		/// <summary>
		/// Return the target price 2 for that setup, or 0 if not set
		/// </summary>
		public double GetTargetPrice2()
		{
			return 0;
		}
		/// <summary>
		/// Return the target price 3 for that setup, or 0 if not set
		/// </summary>
		public double GetTargetPrice3()
		{
			return 0;
		}

		/// <summary>
		/// Return the order size for target 1 of that setup, or 0 if not set
		/// </summary>
		public int GetTargetSize1()
		{
			return 0;
		}
		/// <summary>
		/// Return the order size for target 2 of that setup, or 0 if not set
		/// </summary>
		public int GetTargetSize2()
		{
			return 0;
		}
		/// <summary>
		/// Return the order size for target 3 of that setup, or 0 if not set
		/// </summary>
		public int GetTargetSize3()
		{
			return 0;
		}

		public void SetEntryStrategy(IEntryBase strategy)
		{
		}

		public IEntryBase GetEntryStrategy(string session)
		{
			return null;
		}

		public void SplitEntryOrderSize(IAccount acc, int orderSize, double last)
		{
		}

		public void ConfirmAdditionalOrders(OrderWrapper baseOrder, double lastPrice)
		{
		}

		public OrderType CalculateOrderType(OrderWrapper order, double entryPrice, double last)
		{
			// The result is the order's own type, so a null order throws a NullReferenceException
			// before anything else happens.
			return order.Type;
		}
		public string GetLastEntryStrategyName()
		{
			return null;
		}
		public string GetEntryStrategyName()
		{
			return null;
		}

		public string GetEntryStrategyTechName()
		{
			return null;
		}

		/// <summary>
		/// Returns the name of the selected initial stop for this setup
		/// </summary>
		public string GetInitialStopEscortName(SetupManager setupManager, string analyzerSessionName)
		{
			return null;
		}

		/// <summary>
		/// Returns the initial stop instance for this setup
		/// </summary>
		public IStopBase GetInitialStopEscort(SetupManager setupManager, string analyzerSessionName)
		{
			return null;
		}

		/// <summary>
		/// Returns the name of the selected hard stop for this setup
		/// </summary>
		public string GetHardStopEscortName(SetupManager setupManager, string analyzerSessionName)
		{
			return null;
		}

		/// <summary>
		/// Returns the hard stop instance for this setup
		/// </summary>
		public IStopBase GetHardStopEscort(SetupManager setupManager, string analyzerSessionName)
		{
			return null;
		}

		/// <summary>
		/// Returns the name of the selected soft stop for this setup
		/// </summary>
		public string GetSoftStopEscortName(SetupManager setupManager, string analyzerSessionName)
		{
			return null;
		}

		/// <summary>
		/// Returns the soft stop instance for this setup
		/// </summary>
		public IStopBase GetSoftStopEscort(SetupManager setupManager, string analyzerSessionName)
		{
			return null;
		}
		/// <summary>
		/// Returns the name of the selected target for this setup
		/// </summary>
		public string GetTargetEscortName(SetupManager setupManager, string analyzerSessionName)
		{
			return null;
		}

		/// <summary>
		/// Returns the target instance for this setup
		/// </summary>
		public ITargetBase GetTargetEscort(SetupManager setupManager, string analyzerSessionName)
		{
			return null;
		}

		public string GetStopTargetStopEscortName(SetupManager setupManager, string analyzerSessionName)
		{
			return null;
		}

		/// <summary>
		/// lock targets for modification
		/// </summary>
		/// <param name="locktgts"></param>
		public void LockTargets(bool locktgts)
		{ }

		/// <summary>
		/// check if targets are locked
		/// </summary>
		/// <returns></returns>
		public bool TargetsLocked()
		{
			return true;
		}

		public IInstrument Instrument
		{
			get
			{
				return _instrument;
			}
			set
			{
				_instrument = value;
			}
		}

		public ITimeFrame TimeFrame
		{
			get
			{
				return _timeframe;
			}
			set
			{
				_timeframe = value;
			}
		}

		public bool IsStopHalt
		{
			get
			{
				return true;
			}
			set
			{
			}
		}

		public bool IsSoftStopHalt
		{
			get
			{
				return true;
			}
			set
			{
			}
		}

		/// <summary>
		/// Reset the setup to init trade mode and flushes the attached trade reference (if any).
		/// </summary>
		public void Reset()
		{
		}

		private void CleanBracketOrderOnSendToEditMode(OrderWrapper oldOrder)
		{
		}

		/// <summary>
		/// Calculates total USD profit/loss for the open trade (if any) based on the current price and the given price mode.
		/// </summary>
		/// <param name="lastPrice">Last known price/quote (depends on price selection option)</param>
		/// <param name="tickSize">Tick size of the traded instrument</param>
		/// <param name="accountCurrency">Currency code of the traading account</param>
		/// <param name="profitLossOption">Selection for LONG, SHORT or any trade direction</param>
		public double CalculateProfitLoss(double lastPrice, double tickSize,
			Currencies accountCurrency, ProfitLossOption profitLossOption)
		{
			return 0;
		}

		public double CalculateProfitLossRisk(double lastPrice)
		{
			return 0;
		}

		/// <summary>
		/// Calculates total currency-based profit/loss for the open trade (if any) based on the current price and the given price 
		/// difference
		/// </summary>
		/// <param name="priceDifference">The price difference between entry and exit order</param>
		/// <param name="positionSize">Size of the current open position</param>
		/// <param name="tickSize">Tick size of the traded instrument</param>
		/// <param name="accountCurrency">Currency code of the traading account</param>
		public double CalculateProfitLossAmount(double priceDifference, int positionSize,
			double tickSize, Currencies accountCurrency)
		{
			return 0;
		}

		/// <summary>
		/// Calculates the median stop price based on the open stop quantity and the significance of the nreal stop price 
		/// and the mental soft stop price 
		/// </summary>
		public double GetMedianStopPrice()
		{
			return 0;
		}

		public double GetInitialRiskDifference()
		{
			return 0;
		}

		public double GetOpenOrderPrice()
		{
			return 0;
		}

		public int GetOutStandingOrderSize()
		{
			return 0;
		}

		public int GetStopOrderSize()
		{
			return 0;
		}

		public int GetPartialFillSize()
		{
			return 0;
		}

		public int GetOpenOrderSize()
		{
			return 0;
		}

		private int CalculateEntryOrderSizeOfPartialFilledOrder()
		{
			return 0;
		}

		private int CalculateHardStoplOrderSizeOfPartialFilledOrder()
		{
			return 0;
		}

		public double GetNewMediumEntryPrice()
		{
			return 0;
		}

		public double GetPositionMediumEntryPrice()
		{
			return 0;
		}

		public bool IsTargetFree(OrderWrapper order)
		{
			return true;
		}

		public int GetHardStopSize()
		{
			return 0;
		}

		/// <summary>
		/// Calculates the open target quantity summed up from targetsize1-3
		/// </summary>
		public int GetOpenTargetSize()
		{
			return 0;
		}

		public OrderWrapper GetOrderWrapper(IOrder order)
		{
			return null;
		}

		public OrderWrapper GetEntryOrder()
		{
			return null;
		}

		/// <summary>
		/// Set the order to use for stop.
		/// </summary>
		/// <param name="so"></param>
		public void SetStopOrder(OrderWrapper so)
		{
			_stopOrder = so;
		}

		public OrderWrapper GetStopOrder()
		{
			return _stopOrder;
		}

		/// <summary>
		/// get the reference to the target 1 order
		/// </summary>
		/// <returns></returns>
		public OrderWrapper GetTargetOrder1()
		{
			return null;
		}

		public OrderWrapper GetTargetStopOrder1()
		{
			return null;
		}

		public bool IsTargetStop1()
		{
			return true;
		}

		public bool IsTarget1Executed()
		{
			return true;
		}

		/// <summary>
		/// get the reference to the target 2 order
		/// </summary>
		/// <returns></returns>
		public OrderWrapper GetTargetOrder2()
		{
			return null;
		}

		public OrderWrapper GetTargetStopOrder2()
		{
			return null;
		}

		public bool IsTargetStop2()
		{
			return true;
		}

		public bool IsTarget2Executed()
		{
			return true;
		}

		/// <summary>
		/// get the reference to the target 3 order
		/// </summary>
		/// <returns></returns>
		public OrderWrapper GetTargetOrder3()
		{
			return null;
		}

		public OrderWrapper GetTargetStopOrder3()
		{
			return null;
		}

		public bool IsTargetStop3()
		{
			return true;
		}

		public bool IsTarget3Executed()
		{
			return true;
		}

		public IPosition Position
		{
			get
			{
				return _position;
			}
			set
			{
				_position = value;
			}
		}

		/// <summary>
		/// The trade reference can only be read here and is exchanged through SetTrade.
		/// </summary>
		public TradeWrapper Trade
		{
			get
			{
				return _trade;
			}
		}

		public TradeSetups HistoricalTradeSetups
		{
			get
			{
				return historicTradeSetups;
			}
			set
			{
			}
		}

		/// <summary>
		/// Clears all trade setups for this setup
		/// </summary>
		public void ClearTradeSetups()
		{
		}

		public void AppendTradeSetup(TradeSetup setup)
		{
		}

		public TradeMode GetTradeMode()
		{
			return _tradeMode;
		}

		public TradeMode GetLastTradeMode()
		{
			return _lastTradeMode;
		}

		/// <summary>
		/// Gets the current entry orders id
		/// </summary>
		public string GetEntryOrderID()
		{
			return null;
		}

		/// <summary>
		/// Sets the current entry orders id
		/// </summary>
		/// <param name="id"> </param>
		public void SetEntryOrderID(string id)
		{
		}

		/// <summary>
		/// The original entry order id can only be read here, so it stays apart from the current id
		/// handled by GetEntryOrderID and SetEntryOrderID.
		/// </summary>
		public string OriginalEntryOrderID
		{
			get
			{
				return _originalEntryOrderId;
			}
		}

		/// <summary>
		/// Gets the current stop orders id
		/// </summary>
		public string GetStopOrderID()
		{
			return null;
		}

		/// <summary>
		/// Sets the current stop orders id
		/// </summary>
		/// <param name="id"> </param>
		public void SetStopOrderID(string id)
		{
		}

		/// <summary>
		/// Gets the current target orders id 1
		/// </summary>
		public string GetTargetOrder1ID()
		{
			return null;
		}

		/// <summary>
		/// Sets the current target orders id 1
		/// </summary>
		/// <param name="id"> </param>
		public void SetTargetOrder1ID(string id)
		{
		}

		/// <summary>
		/// Gets the current target orders id 2
		/// </summary>
		public string GetTargetOrder2ID()
		{
			return null;
		}

		/// <summary>
		/// Sets the current target orders id 2
		/// </summary>
		/// <param name="id"> </param>
		public void SetTargetOrder2ID(string id)
		{
		}

		/// <summary>
		/// Gets the current target orders id 3
		/// </summary>
		public string GetTargetOrder3ID()
		{
			return null;
		}

		/// <summary>
		/// Sets the current target orders id 3
		/// </summary>
		/// <param name="id"> </param>
		public void SetTargetOrder3ID(string id)
		{
		}

		public bool CleanBracketProposalOnSend2Background
		{
			get
			{
				return true;
			}
		}

		private bool IsSameBracket(OrderWrapper oldOrder, OrderWrapper newOrder)
		{
			return true;
		}

		/// <summary>
		/// Set the order to use for entry
		/// </summary>
		/// <param name="po"></param>
		public void SetEntryOrder(OrderWrapper po)
		{
		}

		public void SetTargetOrder1(OrderWrapper to)
		{
		}

		public void SetTargetStopOrder1(OrderWrapper tso)
		{
		}

		public void SetIsTargetStop1(bool isTargetStop)
		{
		}

		public void SetTargetOrder2(OrderWrapper to)
		{
		}

		public void SetIsTargetStop2(bool isTargetStop)
		{
		}

		public void SetTargetStopOrder2(OrderWrapper tso)
		{
		}

		public void SetTargetOrder3(OrderWrapper to)
		{
		}

		public void SetIsTargetStop3(bool isTargetStop)
		{
		}

		public void SetTargetStopOrder3(OrderWrapper tso)
		{
		}

		public void SetTrade(TradeWrapper trd)
		{
			_trade = trd;
		}

		/// <summary>
		/// Set the current TradeMode for the setup.
		/// </summary>
		/// <param name="tm">The current TradeMode for the setup</param>
		public void SetTradeMode(TradeMode tm)
		{
			_lastTradeMode = _tradeMode;
			_tradeMode = tm;
		}

		/// <summary>
		/// Set the current last TradeMode
		/// </summary>
		/// <param name="tm"> The current last TradeMode </param>
		public void SetLastTradeMode(TradeMode tm)
		{
		}

		public bool OrderSizeOverruled
		{
			get
			{
				return true;
			}
			set
			{
			}
		}

		public bool TargetSizeOverruled
		{
			get
			{
				return true;
			}
			set
			{
			}
		}

		/// <summary>
		/// This exposes the price for the hard trail to break-even after N risks, kept in its own
		/// field.
		/// </summary>
		public double HardTrailtoBreakEvenAfterNRisksPrice
		{
			get
			{
				return _HardTrailtoBep;
			}
			set
			{
			}
		}

		public int OrderSize
		{
			get
			{
				return _orderSize;
			}
			set
			{
				_orderSize = value;
			}
		}

		public double ActiveStop
		{
			get
			{
				return _activStop;
			}
			set
			{
				_activStop = value;
			}
		}

		/// <summary>
		/// The scale-in order size comes from the additional order size field.
		/// </summary>
		public int OrderSize2ScaleIn
		{
			get
			{
				return _additionalOrderSize;
			}
		}

		/// <summary>
		/// The scale-in size is read from the stop-target size field, so both names report the same
		/// stored value.
		/// </summary>
		public int ScaleInSize
		{
			get
			{
				return _StopTargetSize;
			}
		}

		public int ScaleInDistance
		{
			get
			{
				// The cast truncates toward zero, so a stored 12.9 gives 12 and -3.7 gives -3; a
				// fraction of a unit is always dropped.
				return (int)_stopTargetPrice;
			}
		}

		public OrderMode OriginalOrderMode
		{
			get
			{
				return _originalOrderMode;
			}
			set
			{
			}
		}

		/// <summary>
		/// Copy all setup properties from this setup to the given one
		/// </summary>
		/// <param name="setupTo"></param>
		public void Copy(Setup setupTo)
		{
		}

		public bool HasProposalOrders()
		{
			return true;
		}

		public double InitialStop
		{
			get
			{
				return _initialStop;
			}
			set
			{
				_initialStop = value;
			}
		}

		public bool IsProposalOrder(OrderWrapper order)
		{
			return true;
		}

		/// <summary>
		/// returns if the order is pending or filled
		/// </summary>
		/// <param name="order"></param>
		/// <returns></returns>
		public bool IsWorkingOrder(OrderWrapper order)
		{
			return true;
		}

		public bool IsActiveOrder(OrderWrapper order)
		{
			return true;
		}

		public bool IsConfirmedOrder(OrderWrapper order)
		{
			return true;
		}

		public bool IsFilledOrder(OrderWrapper order)
		{
			return true;
		}

		public bool IsCancelledOrder(OrderWrapper order)
		{
			return true;
		}

		public bool IsNullOrCancelledOrder(OrderWrapper order)
		{
			return true;
		}

		public bool IsOrderInProgress(OrderWrapper order)
		{
			return true;
		}

		public bool IsSetupConfirmed()
		{
			return true;
		}

		public bool IsRunningTrade()
		{
			return true;
		}

		public bool IsFixHardStop
		{
			get
			{
				return true;
			}
		}

		public bool IsFixInitialStop
		{
			get
			{
				return true;
			}
		}

		public bool IsFixTarget
		{
			get
			{
				return true;
			}
		}

		public Setup Clone()
		{
			return null;
		}

		public double SoftStop
		{
			get
			{
				return 0;
			}
			set
			{
			}
		}

		public double SoftStopInvalidated
		{
			set
			{ }
		}

	}
}
