/*
 * Serves as the abstract base of trading strategies: it sends a strategy's orders to a trading
 * manager, keeps the orders, executions and closed trades that belong to it, runs automatic exit
 * orders and forwards drawings and indicators to the strategy's chart. Every order submission in
 * this class ends in the private SubmitOrder. That method builds an Order4Place and hands it to
 * TradingManager, which is a backtest's trading processor once SetBacktestingInfo has run and the
 * core's manager otherwise, then records the returned order by id. Fills of those orders come back
 * through OnTradingExecution, which stores them and lets NewExecution place or cancel the stop
 * loss, profit target and trailing stop set up by the SetUp methods before the OnOrderExecution
 * hook runs. Closed trades feed StrategyPerformance, which the Trades and Positions collections
 * and BarsCountFromTradeClose read. Most event hooks are empty virtual methods for derived
 * strategies to override.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Xml.Serialization;
using ValbeZa.API.Properties;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Attributes;
using ValbeZa.Plugins.MoneyHandler;
using ValbeZa.Plugins.Orders;

namespace ValbeZa.API
{
	/// <summary>
	/// Base class for all quantitative trade ideas. Contains standard methods / properties for setting / editing
	/// orders, trades, positions as well as the standard methods / properties available via the PowerScript language.
	/// </summary>
	abstract public class StrategyBase : CalculatedStrategyBase, IStrategy
	{
		/// <summary>
		/// Set by SetChart to the wrapper of the host chart the strategy runs on. Drawing,
		/// indicator and ChartDrawings calls all go to it, and while it is null they do nothing or
		/// return null.
		/// </summary>
		private Chart                   m_Chart;
		/// <summary>
		/// One wrapper per host chart: SetChart and AddChart first look up an existing wrapper by
		/// reference, so the list never holds two wrappers for the same host chart.
		/// </summary>
		private readonly List<Chart>             m_Charts = new List<Chart>();
		/// <summary>
		/// Each StrategyExecution appended by OnTradingExecution, in the order the fills arrive;
		/// SetBacktestingInfo empties it when a new backtest is attached.
		/// </summary>
		private readonly List<IExecution>        m_Executions    = new List<IExecution>();
		/// <summary>
		/// Keyed by the trading order's Id, so Orders lists them in ascending Id order. Writing
		/// under an Id that is already present replaces the wrapper, which is what happens when
		/// TakeOrder registered an order before SubmitOrder stores its own wrapper.
		/// </summary>
		private readonly SortedList<int, IOrder> m_Orders        = new SortedList<int, IOrder>();
		/// <summary>
		/// The orders submitted under each OCO id, which one OCO group links.
		/// </summary>
		private readonly Dictionary<string, List<IOrder>> m_OcoOrders = new Dictionary<string, List<IOrder>>();
		private readonly Dictionary<IInstrument, ITrade> m_Trades = new Dictionary<IInstrument, ITrade>();
		/// <summary>
		/// Both collections are wrapped in Lazy so they are built only on first access.
		/// </summary>
		private readonly Lazy<PositionCollection<ITrade>>    m_AllTrades = null;
		private readonly Lazy<PositionCollection<IPosition>> m_Positions = null;
		/// <summary>
		/// Created up front by the constructor. OnTradingTradeClosed adds to it; Trades,
		/// BarsCountFromTradeClose and Performance read from it.
		/// </summary>
		private readonly StrategyPerformance m_TradePerformance     = null;
		private int m_iLoopCounter = 0;
		private int m_SuspendUpdates                    = 0;
		private int m_ChartBusyStatus                   = 0;
		/// <summary>
		/// One settings object per kind of automatic exit. The SetUp methods write its mode and
		/// value, PlaceExit stores the working order and its price in it, UpdateCalculationSettings
		/// moves the trailing one, and NewExecution cancels the orders when the position goes flat.
		/// </summary>
		private readonly CalculationSettings _trailStopCalcSettings = new CalculationSettings();
		private readonly CalculationSettings _stopLossCalcSettings = new CalculationSettings();
		private readonly CalculationSettings _profitTargetCalcSettings = new CalculationSettings();
		/// <summary>
		/// Null outside a backtest. While set, TradingManager returns its trading processor,
		/// SubmitOrder sends orders even when IsRealtime is false, and each StrategyExecution is
		/// created with false as its last argument.
		/// </summary>
		private IBacktestingInfo m_BacktestingInfo;
		private bool m_IsToRecover;
		private bool m_KeepAlive;
		/// <summary>
		/// Starts true, so orders go out until code in this assembly marks the strategy as
		/// calculating history.
		/// </summary>
		private bool m_IsRealtime = true;
		private string m_OwnerChartId;
		private IAccount m_Account;
		private double m_AccountSize;
		private bool m_ExcludeWeekend;
		private bool m_TraceOrders;
		/// <summary>
		/// Used by SubmitOrder only when the order parameters leave LiveUntilCancelled unset.
		/// </summary>
		private TimeInForce m_TimeInForce = TimeInForce.Day;
		private bool m_IsAutoConfirmOrder;
		private EventHandler m_DisplayNameChanged;
		private bool m_CloseTradesOnStop = true;
		private object m_Tag;
		/// <summary>
		/// Zero (the start value) or a negative value makes SubmitOrder fall back to a quantity of
		/// 1 when the order parameters carry no quantity of their own.
		/// </summary>
		private int m_DefaultOrderQuantity;
		private bool m_CloseOnSymbolChange;

        /// <summary>
        /// Protected c'tor, i.e. not directly instantiable.
        /// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        protected StrategyBase()
        {
            // The trade and position collections are created on first read through the two factory
            // methods, each bound to this strategy. The performance object is built at once, so
            // closed trades can be recorded before anything reads it.
            m_AllTrades = new Lazy<PositionCollection<ITrade>>(CreateAllTrades);
            m_Positions = new Lazy<PositionCollection<IPosition>>(CreatePositions);
            m_TradePerformance = new StrategyPerformance();
        }

        /// <summary>
        /// How the Value of an exit setting becomes a price. None leaves the exit unplaced, Ticks
        /// counts instrument ticks, Percent takes a share of the reference price, and Price is an
        /// absolute price for a stop loss or profit target but a distance in price for a trailing
        /// stop (see PlaceExit and TrailDistance).
        /// </summary>
        public enum CalculationMode
        {
            None = 0,
            Percent,
            Price,
            Ticks
        }

        #region Events

		[MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnInitFinished()
        {

        }

		/// <summary>
		/// Called by OnTradingExecution after the execution is stored and the automatic exits are
		/// placed or cancelled, so an override already finds Executions and the exit orders updated
		/// for this fill.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnOrderExecution(IExecution execution)
        {

        }

		/// <summary>
		/// Reached through OrderChanged, and only for orders this strategy registered in its own
		/// order list.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnOrderChanged(IOrder order)
        {

        }

		[MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual bool OnOrderManualCancelRequest(IOrder order)
        {
            return true;
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnOrderChanging(IOrder order, IOrderUpdatingContext context)
        {

        }

		[MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual bool OnOrderManualSubmit(IOrder order, bool bReplaced)
        {
            return true;
        }

        /// <summary>
        /// Informs that order is or is not manually confirmable.
        /// Could even called when orig. value has not changed.
        /// Could not be called when order has no prices defined.
        /// </summary>
        /// <param name="order"></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnOrderManuallyConfirmableStatusRequested(IOrder order)
        {

        }

        /// <summary>
        /// You can override this for your derived STRATEGY class/instance.
        /// 
        /// AT calls this method when somebody changed the group definition or group was added or removed to the order.
        /// </summary>
        /// <param name="order"></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnOrderGroupsChanged(IOrder order)
        {

        }

		[MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnPositionChanged(IPosition position)
        {

        }

		/// <summary>
		/// TradeChanged passes a freshly built wrapper on every call, so two calls about the same
		/// trade hand over different objects; the trade's Id is what identifies it across calls.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnTradeChanged(ITrade trade)
        {

        }

		[MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual bool OnAutoFlatten(ITrade trade)
        {
            return true;
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual bool IsOrderModeAllowed(IOrder order, OrderMode newOrderMode)
        {
            return true;
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnRemovedFromChart(Chart chart)
        {

        }

		[MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnClosing(CloseStrategyReason reason, ref bool cancelClose)
        {

        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ForceClose()
		{
		}


		[MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual IChartStrategyTradingPad OnUpdateTradingPadOnChart(Chart chart)
        {
            return null;
        }

		/// <summary>
		/// XmlIgnore keeps the flag out of XML serialization, while Browsable(true) still shows it
		/// in the property grid under the localized name.
		/// </summary>
		[XmlIgnore]
		[DescriptionLocalized("Str_Strategy_IsToRecover_Description", typeof(Resources))]
		[Category("Strategy")]
		[DisplayNameLocalized("Str_Strategy_IsToRecover_DisplayName", typeof(Resources))]
		[Browsable(true)]
		public bool IsToRecover
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return m_IsToRecover;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				m_IsToRecover = value;
			}
		}

		[Browsable(false)]
		public bool KeepAlive
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return m_KeepAlive;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				m_KeepAlive = value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void OnActivate(Chart chartControl)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void OnDynamicOrderHit(IOrder order)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void OnSyntheticOrderHit(IOrder order)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string[] GetStrategiesOnOrderModeChanged(IOrder order, OrderMode orderMode)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void AutoFlatten()
		{
		}

		/// <summary>
		/// Called when the underlying strategy is flattened.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void OnFlatten()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void OnBrokerConnect()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void OnBrokerDisconnect(TradingDatafeedChangedEventArgs e)
		{
		}


		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void ClearOrders()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void OnChartTradingPadChanged(
			Chart chart,
			IChartTradingPad prevTradingPad,
			IChartTradingPad activeTradingPad)
		{
		}

		/// <summary>
		/// ProcessChartBuySellAction calls this with the strategy's wrapper for the clicked chart,
		/// creating the wrapper on the first click. An exception thrown by an override is caught
		/// and logged there, not passed on.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void OnChartBuySellAction(
			Chart lChart,
			ChartBuySellEntrySignalDesc signal,
			ChartBuySellAction action)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void OnPaint(Chart chart, Graphics graphics, Rectangle bounds, double min, double max)
		{
		}

		#endregion

		[DescriptionLocalized("Str_StrategyBase_CloseStrategyOnSymbolChange_Description", typeof(Resources))]
        [Category("Strategy")]
        [DisplayNameLocalized("Str_StrategyBase_CloseStrategyOnSymbolChange", typeof(Resources))]
		[Browsable(true)]
		public bool CloseOnSymbolChange
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return m_CloseOnSymbolChange;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				m_CloseOnSymbolChange = value;
			}
		}

		/// <summary>
		/// Overridden only to give the property grid this editor and type converter; the value
		/// itself is kept and returned by the base class.
		/// </summary>
		[Editor(typeof(System.Drawing.Design.UITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [TypeConverter(typeof(InputPriceTypeSimplyConverter))]
        public override PriceType InputPriceType
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return base.InputPriceType;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				base.InputPriceType = value;
			}
		}

		/// <summary>
		/// Always reports true; any value written is discarded. XmlAttribute makes it an attribute
		/// rather than an element when the strategy is serialized.
		/// </summary>
		[Browsable(false)]
		[XmlAttribute]
		public override bool IsAutoAdjustableScale
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return true;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		/// <summary>
		/// Every save reason asks for a save unless a derived strategy answers otherwise.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool IsSaveNeeded(SaveStrategyReason reason)
		{
			return true;
		}

		#region Properties

		/// <summary>
		/// Returns null here whatever SetBacktestingInfo received; the backtest's processor is
		/// reached only through TradingManager and the order flow.
		/// </summary>
		[Browsable(false)]
		public override IBacktestingInfo Backtesting
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
		}

		/// <summary>
		/// Null when there is neither a backtest nor a Core. The close-trade path of SubmitOrder,
		/// the group methods, NewExecution and OnTradingExecution use it directly, so they need one
		/// of the two to be present.
		/// </summary>
		[Browsable(false)]
		public override ITradingManager TradingManager
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// A backtest runs the strategy's orders through its trading processor.
				if (m_BacktestingInfo != null)
					return m_BacktestingInfo.TradingProcessor;
				return Core != null ? Core.TradingManager : null;
			}
		}

		[XmlIgnore]
        [Browsable(false)]
		public bool IsRealtime
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// False while a started strategy calculates its history bars; only code in this assembly may set it.
				return m_IsRealtime;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal set
			{
				m_IsRealtime = value;
			}
		}


		/// <summary>
		/// The live list of chart wrappers, not a copy; it grows as SetChart and AddChart add
		/// wrappers for new host charts.
		/// </summary>
		[XmlIgnore]
		[Browsable(false)]
		public IEnumerable<Chart> Charts
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return m_Charts;
			}
		}

		[Browsable(false)]
		public override Chart Chart
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return m_Chart;
			}
		}

		/// <summary>
		/// The id of the chart that owns the strategy.
		/// </summary>
        [Browsable(false)]
		[XmlIgnore]
        public string OwnerChartId
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return m_OwnerChartId;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				m_OwnerChartId = value;
			}
		}

		/// <summary>
		/// Written only inside this assembly and copied into every order SubmitOrder builds.
		/// </summary>
		[Browsable(false)]
		[XmlIgnore]
		public IAccount Account
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return m_Account;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal set
			{
				m_Account = value;
			}
		}

		[XmlIgnore]
		[Browsable(false)]
		public double AccountSize
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return m_AccountSize;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				m_AccountSize = value;
			}
		}


		[MethodImpl(MethodImplOptions.NoInlining)]
		public Money GetAccountValueAsMoney(AccountItem item)
		{
			return default(Money);
		}

		[XmlIgnore]
		[Browsable(false)]
		public bool ExcludeWeekend
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return m_ExcludeWeekend;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				m_ExcludeWeekend = value;
			}
		}

		/// <summary>
		/// Gets or sets the initial quantity override when submitting orders in strategies.
		/// </summary>
		[DisplayNameLocalized("Str_Strategy_DefaultOrderQuantity_DisplayName", typeof(Resources))]
		[Category("Strategy")]
		[Browsable(true)]
		[DescriptionLocalized("Str_Strategy_DefaultOrderQuantity_Description", typeof(Resources))]
		public virtual int DefaultOrderQuantity
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return m_DefaultOrderQuantity;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				m_DefaultOrderQuantity = value;
			}
		}

		[DescriptionLocalized("Str_Strategy_PrintOrders_Description", typeof(Resources))]
        [DisplayNameLocalized("Str_Strategy_PrintOrders_DisplayName", typeof(Resources))]
        [Category("Strategy")]
		public bool TraceOrders
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return m_TraceOrders;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				m_TraceOrders = value;
			}
		}

		/// <summary>
		/// SubmitOrder's fallback when the order parameters do not say whether the order lives
		/// until cancelled.
		/// </summary>
		[DescriptionLocalized("Str_Strategy_TimeInForce_Description", typeof(Resources))]
        [DisplayNameLocalized("Str_Strategy_TimeInForce_DisplayName", typeof(Resources))]
        [Category("Strategy")]
        public TimeInForce TimeInForce
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return m_TimeInForce;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				m_TimeInForce = value;
			}
		}
		/// <summary>
		/// Gets the executions of the strategy up to that point in time.
		/// </summary>
		[Browsable(false)]
		public IList<IExecution> Executions
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return m_Executions;
			}
		}
		/// <summary>
		/// Gets the orders of the strategy up to that point in time.
		/// </summary>
		[Browsable(false)]
        public IList<IOrder> Orders
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// The sorted list's Values is a live view ordered by order Id, so a reference
				// taken earlier also shows orders submitted later.
				return m_Orders.Values;
			}
		}

		/// <summary>
		/// Gets the current market position.
		/// </summary>
		[Browsable(false)]
		public IPosition Position
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// The position is the open trade on the strategy's instrument, the empty trade when flat.
				return Trade;
			}
		}

		/// <summary>
		/// Gets a list of trade positions.
		/// </summary>
		[Browsable(false)]
		public IATCollection<IPosition> Positions
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Built on first read. The collection recomputes its contents on every access, so
				// it shows the open trade of the moment it is read.
				return m_Positions.Value;
			}
		}

		/// <summary>
		/// Auto confirm any submitted order.
		/// </summary>
		[Browsable(false)]
		public bool IsAutoConfirmOrder
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return m_IsAutoConfirmOrder;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				m_IsAutoConfirmOrder = value;
			}
		}


		/// <summary>
		/// Gets the start of the session with respect to the Bar.NowSessionDate type.
		/// </summary>
        protected DateTime SessionBegin
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return new DateTime();
			}
		}

		/// <summary>
		/// Gets the end of the session with respect to the Bar.NowSessionDate type.
		/// </summary>
        protected DateTime SessionEnd
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return new DateTime();
			}
		}

		[Browsable(false)]
		[XmlIgnore]
        public IBar CurrentBar
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
		}


		public event EventHandler DisplayNameChanged
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void OnDisplayNameChanged()
		{
		}

		[Browsable(false)]
		[XmlIgnore]
        public DateTime BacktestStartDate { get; set; }

		[Browsable(false)]
		[XmlIgnore]
        public ITimeFrame TimeFrameEx {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
		}


		[Browsable(false)]
		[XmlIgnore]
		public double CurrentVolume
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return 0;
			}
		}


		/// <summary>
		/// Set the slippage value used to calculated profit/loss of strategy positions when the system submits market orders for order replacements.
		/// </summary>
		protected int Slippage
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return 0;
			}
		}


		/// <summary>
		/// DefaultValue(true) matches the field's start value, so the grid shows it as not changed.
		/// </summary>
		[DefaultValue(true)]
		[Category("Strategy")]
		[DisplayNameLocalized("Str_Strategy_CloseTradesOnStop_DisplayName", typeof(Resources))]
		[DescriptionLocalized("Str_Strategy_CloseTradesOnStop_Description", typeof(Resources))]
        public bool CloseTradesOnStop
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return m_CloseTradesOnStop;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				m_CloseTradesOnStop = value;
			}
		}

		public virtual StrategyTradingOptions TradingOptions
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Default is the trading option for every strategy.
				return StrategyTradingOptions.Default;
			}
		}

		/// <summary>
		/// Gets the current trade.
		/// </summary>
		[Browsable(false)]
		public ITrade Trade
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// The open trade on the strategy's instrument, or the empty trade when it is flat.
				var trade = TradingManager != null ? TradingManager.GetOpenedTrade(Instrument) : null;
				// A new wrapper on every read. The empty wrapper is returned instead of null, so
				// callers such as BarsCountFromTradeOpen and the position collection can read
				// PositionType without a null check.
				return trade != null ? (ITrade)new ValbeZaTradeWrapper(trade, TradingManager) : new ValbeZaEmptyTradeWrapper(Instrument);
			}
		}

		/// <summary>
		/// Gets a collection of trades.
		/// </summary>
		[Browsable(false)]
		public IATCollection<ITrade> Trades
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Closed trades of this strategy's performance followed by the open trade,
				// recomputed on every access of the collection.
				return m_AllTrades.Value;
			}
		}

		[Browsable(false)]
        [XmlIgnore]
        public bool BrokerConnected
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return true;
			}
		}

		[XmlIgnore]
		[Browsable(false)]
		public ITradePerformance Performance
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return m_TradePerformance;
			}
		}

		[Browsable(false)]
		[XmlIgnore]
		public object Tag
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _tag;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_tag = value;
			}
		}

		private object _tag;

		#endregion

        #region Methods

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void PerformPlot(IChart chart, Graphics g, Rectangle bounds, double min, double max)
		{
		}


		[Browsable(false)]
		public bool IsMarketOpen
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return true; }
		}

		#endregion

		#region NT methods

		/// <summary>
		/// Shows the indicator on the strategy's chart, tagged with its caption.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Add(IndicatorBase indicator)
		{
			// The caption doubles as the tag, so a second indicator whose caption matches one
			// already shown adds nothing.
			AddIndicator(indicator.Caption, indicator);
		}

		/// <summary>
		/// Shows the indicator on the strategy's chart (none without a chart) under the tag; a tag already shown
		/// adds nothing.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public void AddIndicator(string tag, IndicatorBase indicator)
        {
            AddIndicator(tag, Chart, indicator);
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
        public void AddIndicator(string tag, Chart chart, IndicatorBase indicator)
        {
            // Without a chart the call does nothing, the same as for RemoveIndicator.
            chart?.AddIndicator(tag, indicator);
        }

		/// <summary>
		/// Takes the indicator shown under the tag off the strategy's chart.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveIndicator(string tag)
        {
            RemoveIndicator(tag, Chart);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveIndicator(string tag, Chart chart)
        {
            chart?.RemoveIndicator(tag);
        }

		/// <summary>
		/// Update all charts which with this strategy binded.
		/// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void UpdateChart()
        {
            
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void UpdateSnapshot(ITradingTrade trade)
        {
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsOrderModeAllowed(ITradingOrder order, OrderMode newOrderMode)
        {
            return true;
        }

        /// <summary>
        /// The bars processed since the open trade was entered (0 on its entry bar); -1 when flat.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int BarsCountFromTradeOpen()
        {
            var trade = Trade;
            // Example: processing bar 120 with the trade entered on bar 115 gives 5. The entry bar
            // is found from the trade's creation time, and Trade never returns null, so a flat
            // strategy safely gets -1.
            return trade.PositionType == PositionType.Flat ? -1 : ProcessingBarIndex - Bars.GetBarIndex(trade.CreatedDateTime);
        }

        /// <summary>
        /// The bars processed since the last trade was closed (0 on its exit bar); -1 before any trade closed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int BarsCountFromTradeClose()
        {
            var trades = m_TradePerformance.AllTrades;
            // The last trade state is the most recently recorded close, since AddTradeState
            // appends. Example: processing bar 300 with the last exit on bar 290 gives 10.
            return trades.Count == 0 ? -1 : ProcessingBarIndex - Bars.GetBarIndex(trades[trades.Count - 1].ExitTimestamp);
        }

		/// <summary>
		/// Cancel all orders of live strategy.
		/// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CancelAllOrders()
        {
            // Only orders in this strategy's list are touched, which includes the exits PlaceExit
            // submitted. An exit setting keeps referring to its cancelled order until CancelExit
            // clears it.
            foreach (var order in m_Orders.Values)
                if (order.IsOpened)
                    order.CancelOrder();
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
        public void ReplaceOrder(IOrder order, int quantity, double price, double stopPrice)
        {
            // IOrder.ReplaceOrder takes limit price, stop price and quantity in that order, unlike
            // this method's parameters, which put the quantity first.
            order.ReplaceOrder(price, stopPrice, quantity);
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateAccount()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void UpdateTradingMethods()
        {
        }

        /// <summary>
        /// After each bar: the trailing stop of the open trade follows the bar's close at its distance, in the
        /// trade's favour only.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void UpdateCalculationSettings()
        {
            var settings = _trailStopCalcSettings;
            // Nothing to trail until PlaceExit has put a trailing stop in the market and that
            // order is still open.
            if (settings.Order == null || !settings.Order.IsOpened)
                return;
            // The trailing stop is the exit order, so a sell stop protects a long trade and a buy
            // stop protects a short one.
            bool isLong = settings.Order.Direction == OrderDirection.Sell;
            double close = GetLastPrice(settings, 0);
            // Example: long, Ticks mode with value 10 and tick size 0.25 give a distance of 2.5,
            // so a close of 100 puts the candidate stop at 97.5. For a short the distance is added
            // instead.
            double price = close + (isLong ? -1 : 1) * TrailDistance(settings, close, settings.Order.Quantity);
            // The stop only moves in the trade's favour. With a long stop at 97 the candidate 97.5
            // replaces it; a later close of 99 gives 96.5 and the stop stays at 97.5. For a short
            // the candidate must be lower than the current price.
            if (isLong ? price > settings.Price : price < settings.Price)
            {
                settings.Price = price;
                // Replaced with a limit price of zero, the new stop price and the unchanged
                // quantity; the stored Price above is what the next bar compares against.
                settings.Order.ReplaceOrder(0, price, settings.Order.Quantity);
            }
        }

        /// <summary>
        /// index selects which bar's price is read for the given settings: the close that many bars ago.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private double GetLastPrice(CalculationSettings settings, int index)
        {
            // The settings argument does not change the result; only the index selects the bar.
            return Close[index];
        }

        /// <summary>
        /// The distance of an exit from the price: ticks, percent of the price, (Price) a distance in price, or for an
        /// amount of money the move that makes it on the quantity.
        /// </summary>
        private double TrailDistance(CalculationSettings settings, double price, int quantity)
        {
            // Currency mode divides the money amount by what a one-point move is worth on the
            // whole quantity. Example: 500 over 2 contracts at point value 50 gives 5 points. A
            // point value of zero or less counts as 1.
            if (settings.IsCurrency)
                return settings.Value / (Math.Abs(quantity) * (Instrument.PointValue > 0 ? Instrument.PointValue : 1));
            switch (settings.Mode)
            {
                case CalculationMode.Ticks:
                    // Example: 8 ticks at tick size 0.25 give a distance of 2.
                    return settings.Value * Instrument.TickSize;
                case CalculationMode.Percent:
                    // Example: 2 percent of a price of 150 gives a distance of 3.
                    return price * settings.Value / 100;
                default:
                    // Price mode, and None, use the value itself as the distance.
                    return settings.Value;
            }
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
        private void OnNewOrderChanging()
        {

        }

		[MethodImpl(MethodImplOptions.NoInlining)]
        private void OnNewOrderChanged()
        {

        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IOrder SubmitOrder(StrategyOrderParameters orderParams)
        {
            return SubmitOrder(orderParams, false);
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
        private IOrder SubmitOrder(StrategyOrderParameters orderParams, bool closeTrade)
        {
            // Order parameters without an instrument or timeframe trade the strategy's own
            // instrument and timeframe.
            var instrument = orderParams.Instrument ?? Instrument;
            // Example: quantity 0 with DefaultOrderQuantity 5 sends 5; with DefaultOrderQuantity 0
            // it sends 1.
            int quantity = orderParams.Quantity > 0 ? orderParams.Quantity : Math.Max(1, DefaultOrderQuantity);
            if (closeTrade)
            {
                // Closing takes the quantity of the open trade on the instrument; with none open nothing is sent.
                var trade = TradingManager.GetOpenedTrade(instrument);
                // A long trade (positive quantity) is closed only by a sell and a short one only
                // by a buy. A flat instrument, or a direction on the trade's own side, sends
                // nothing and returns null.
                if (trade == null || trade.Quantity == 0 || (trade.Quantity > 0) == (orderParams.Direction == OrderDirection.Buy))
                    return null;
                // The requested quantity is overridden, so the whole open trade is closed in one
                // order.
                quantity = Math.Abs(trade.Quantity);
            }
            // Instrument and timeframe are cast with as, so a value of another type becomes null
            // in the placed order. LiveUntilCancelled true gives Gtc, false gives Day, unset gives
            // the strategy's TimeInForce. Every order is marked automated and not manually
            // confirmable, carries this strategy's name as its only strategy, and uses the
            // strategy's account.
            var order4Place = new Order4Place
            {
                Instrument = instrument as Instrument,
                TimeFrame = (orderParams.TimeFrame ?? TimeFrame) as TimeFrame,
                OrderDirection = orderParams.Direction,
                Type = orderParams.Type,
                Mode = orderParams.Mode,
                Quantity = quantity,
                Price = orderParams.Price,
                StopPrice = orderParams.StopPrice,
                Tif = orderParams.LiveUntilCancelled.HasValue ? (orderParams.LiveUntilCancelled.Value ? TimeInForce.Gtc : TimeInForce.Day) : TimeInForce,
                Name = orderParams.SignalName,
                FromEntrySignal = orderParams.FromEntrySignal,
                IsAutomated = true,
                IsManuallyConfirmable = false,
                Strategies = new[] { Name },
                Account = Account,
            };
            // History bars of a started strategy are calculated without sending their orders.
            if (!IsRealtime && m_BacktestingInfo == null)
                return null;
            var tradingOrder = TradingManager.SubmitOrder(order4Place, false);
            // A refused submission returns null and leaves the order list unchanged.
            if (tradingOrder == null)
                return null;
            // The wrapper takes the signal name, the same name the placed order carries.
            var order = new StrategyOrder(this, tradingOrder) { Name = orderParams.SignalName };
            // Indexing rather than Add: a wrapper TakeOrder already stored for this Id is replaced
            // instead of raising a duplicate key error.
            m_Orders[tradingOrder.Id] = order;
            // The strategy's wrapper, not the trading order, is returned; GetOrder later finds
            // this same object by the Id.
            return order;
        }

		/// <summary>
		/// Closing a long trade needs a sell order; returns null when no long trade is open.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public IOrder CloseLongTrade(StrategyOrderParameters orderParams)
        {
            // Any direction given in the parameters is overwritten with Sell; the quantity then
            // comes from the open long trade.
            orderParams.Direction = OrderDirection.Sell;
            return SubmitOrder(orderParams, true);
        }

		/// <summary>
		/// Closing a short trade needs a buy order; returns null when no short trade is open.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public IOrder CloseShortTrade(StrategyOrderParameters orderParams)
        {
            // Any direction given is overwritten with Buy; for an open short trade a buy of its
            // full quantity is sent.
            orderParams.Direction = OrderDirection.Buy;
            return SubmitOrder(orderParams, true);
        }


        /// <summary>
        /// barsInProgressIndex picks the data series the order belongs to (0 the strategy's own); the orders submitted
        /// under one ocoId are linked in one OCO group, so that they cancel each other.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IOrder SubmitOrder(int barsInProgressIndex, OrderDirection orderDirection, OrderType orderType, int quantity, double limitPrice, double stopPrice, string ocoId, string signalName)
        {
            // Index 0 (or below) leaves instrument and timeframe null, so the strategy's own
            // series is used; a higher index takes both from that series of MultiBars.
            var bars = barsInProgressIndex > 0 ? MultiBars[barsInProgressIndex].Bars : null;
            var order = SubmitOrder(new StrategyOrderParameters
            {
                Direction = orderDirection,
                Type = orderType,
                Quantity = quantity,
                Price = limitPrice,
                StopPrice = stopPrice,
                SignalName = signalName,
                Instrument = bars?.Instrument,
                TimeFrame = bars?.TimeFrame,
            });
            // Without an OCO id, or when nothing was submitted, the order is returned without
            // being linked to anything.
            if (order == null || string.IsNullOrEmpty(ocoId))
                return order;
            List<IOrder> ocoOrders;
            // The first order under an id starts that id's list.
            if (!m_OcoOrders.TryGetValue(ocoId, out ocoOrders))
                m_OcoOrders[ocoId] = ocoOrders = new List<IOrder>();
            ocoOrders.Add(order);
            // A group is created each time the list holds at least two orders, always over the
            // whole list: the second order under id A links orders 1 and 2, the third links 1, 2
            // and 3 again. The lists are emptied only by SetBacktestingInfo.
            if (ocoOrders.Count > 1)
                CreateOCOGroup(ocoOrders);
            return order;
        }


		[MethodImpl(MethodImplOptions.NoInlining)]
        public void SetUpStopLoss(double currency)
        {
            SetUpStopLoss(currency, false);
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
        public void SetUpStopLoss(double currency, bool simulated)
        {
            SetUpStopLoss(null, CalculationMode.Price, currency, simulated);
            // The full overload resets IsCurrency to false, so the flag must be set after calling
            // it. Price mode is stored, but with IsCurrency set the money amount decides the
            // distance in TrailDistance.
            _stopLossCalcSettings.IsCurrency = true;
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
        public void SetUpStopLoss(CalculationMode mode, double value)
        {
            // Not simulated, and valid for fills of every entry signal.
            SetUpStopLoss(null, mode, value, false);
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
        public void SetUpStopLoss(string fromEntrySignal, CalculationMode mode, double value, bool simulated)
        {
            // Each call replaces all settings of the stop loss. A stop loss already working keeps
            // its old price until the next entry fill makes PlaceExit re-place it.
            _stopLossCalcSettings.IsCurrency = false;
            // A null signal applies the stop to fills of any entry; a name limits it to entry
            // orders with that name.
            _stopLossCalcSettings.FromEntrySignal = fromEntrySignal;
            _stopLossCalcSettings.Mode = mode;
            _stopLossCalcSettings.Value = value;
            _stopLossCalcSettings.IsSimulated = simulated;
        }


		[MethodImpl(MethodImplOptions.NoInlining)]
        public void SetUpTrailStop(double currency)
        {
            SetUpTrailStop(currency, false);
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
        public void SetUpTrailStop(double currency, bool simulated)
        {
            SetUpTrailStop(null, CalculationMode.Price, currency, simulated);
            // Same order of steps as for the stop loss: IsCurrency is set after the full overload
            // has cleared it.
            _trailStopCalcSettings.IsCurrency = true;
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
        public void SetUpTrailStop(CalculationMode mode, double value)
        {
            SetUpTrailStop(null, mode, value, false);
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
        public void SetUpTrailStop(string fromEntrySignal, CalculationMode mode, double value, bool simulated)
        {
            // The trailing stop starts at its distance from the trade's price when an entry fills,
            // and UpdateCalculationSettings then moves it bar by bar.
            _trailStopCalcSettings.IsCurrency = false;
            _trailStopCalcSettings.FromEntrySignal = fromEntrySignal;
            _trailStopCalcSettings.Mode = mode;
            _trailStopCalcSettings.Value = value;
            _trailStopCalcSettings.IsSimulated = simulated;
        }


		[MethodImpl(MethodImplOptions.NoInlining)]
        public void SetUpProfitTarget(double currency)
        {
            SetUpProfitTarget(null, CalculationMode.Price, currency);
            // Profit targets have no simulated flag; IsCurrency again follows the overload that
            // clears it.
            _profitTargetCalcSettings.IsCurrency = true;
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
        public void SetUpProfitTarget(CalculationMode mode, double value)
        {
            SetUpProfitTarget(null, mode, value);
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
        public void SetUpProfitTarget(string fromEntrySignal, CalculationMode mode, double value)
        {
            // With Price mode and no currency the value is the target price itself; Ticks, Percent
            // and currency amounts are measured from the trade's price.
            _profitTargetCalcSettings.IsCurrency = false;
            _profitTargetCalcSettings.FromEntrySignal = fromEntrySignal;
            _profitTargetCalcSettings.Mode = mode;
            _profitTargetCalcSettings.Value = value;
        }


		[MethodImpl(MethodImplOptions.NoInlining)]
        public void CreateOCOGroup(IEnumerable<IOrder> orders)
        {
            // Orders that are not StrategyOrder wrappers are dropped before the manager receives
            // the list.
            TradingManager.CreateOCOGroup(TradingOrdersOf(orders));
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveOCOGroup(IOrdersOCOGroup ocoGroup)
        {
            // A group of any other implementation type is ignored without an error.
            var group = ocoGroup as ValbeZaOrdersesOcoGroup;
            if (group != null)
                TradingManager.RemoveOCOGroup(group.OCOGroup);
        }


		[MethodImpl(MethodImplOptions.NoInlining)]
        public void CreateOROGroup(IEnumerable<IOrder> orders)
        {
            // Same filtering as for OCO groups; the remaining trading orders go to the manager as
            // one OR group.
            TradingManager.CreateOROGroup(TradingOrdersOf(orders));
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveOROGroup(IOrdersOROGroup oroGroup)
        {
            var group = oroGroup as ValbeZaOrdersesOroGroup;
            if (group != null)
                TradingManager.RemoveOROGroup(group.OROGroup);
        }


		[MethodImpl(MethodImplOptions.NoInlining)]
        public void CreateIfDoneGroup(IEnumerable<IOrder> orders)
        {
            // Same filtering again; the remaining trading orders form one if-done group.
            TradingManager.CreateIfDoneGroup(TradingOrdersOf(orders));
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveIfDoneGroup(IOrdersIfDoneGroup ifDoneGroup)
        {
            var group = ifDoneGroup as ValbeZaOrdersesIfDoneGroup;
            if (group != null)
                TradingManager.RemoveIfDoneGroup(group.IfDoneGroup);
        }

        /// <summary>
        /// The trading orders behind the strategy's orders, in their order.
        /// </summary>
        private static List<ITradingOrder> TradingOrdersOf(IEnumerable<IOrder> orders)
        {
            // Each wrapper exposes the trading order it was built around; the order of the input
            // sequence is kept.
            return orders.OfType<StrategyOrder>().Select(o => o.TradingOrder).ToList();
        }

        #endregion



        /// <summary>
        /// Sealed, so a derived strategy cannot change how its main chart is chosen.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public sealed override void SetChart(IChart originChart, int panel)
        {
            // The chart the strategy runs on, where its drawings go.
            m_Chart = GetChartFromOriginalChart(originChart);
            // An already wrapped host chart is reused, so calling this again for the same chart
            // keeps one wrapper and the panel given now is ignored.
            if (m_Chart == null)
                m_Charts.Add(m_Chart = new Chart(originChart, panel, this));
        }

        #region Backtesting Specifics

		[MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void CopyProperties(StrategyBase oldStrategy)
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual double GetProfitLossRisk()
        {
			return 0;
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
        public virtual double GetProfitLossAmount(double profitLoss)
        {
            // The profit or loss comes back unchanged unless a derived strategy converts it.
            return profitLoss;
        }


		#endregion

        #region TRADING: Executions|Orders ...


		[MethodImpl(MethodImplOptions.NoInlining)]
        public override void MarketData(Level1Args args)
        {
            // Level 1 market data goes straight to the OnLevel1 handler.
            OnLevel1(args);
        }

		#endregion
        #region FrameWork access

		[MethodImpl(MethodImplOptions.NoInlining)]
        internal void SetBacktestingInfo(IBacktestingInfo info)
        {
            // Handlers on the previous backtest's processor are detached first, so a strategy
            // reused for several runs does not receive the same executions or closes twice.
            if (m_BacktestingInfo != null)
            {
                m_BacktestingInfo.TradingProcessor.NewExecution -= OnTradingExecution;
                m_BacktestingInfo.TradingProcessor.TradeClosed -= OnTradingTradeClosed;
            }
            m_BacktestingInfo = info;
            // Passing null ends the link to the backtest but keeps the orders and executions
            // gathered so far.
            if (info == null)
                return;
            // A newly attached backtest starts with empty order, OCO and execution lists, so ids
            // from an earlier run cannot match its orders.
            m_Orders.Clear();
            m_OcoOrders.Clear();
            m_Executions.Clear();
            info.TradingProcessor.NewExecution += OnTradingExecution;
            info.TradingProcessor.TradeClosed += OnTradingTradeClosed;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal Chart AddChart(IChart originChart)
        {
            Chart chart = GetChartFromOriginalChart(originChart);
            // Unlike SetChart this neither sets the main chart nor takes a panel; it only finds or
            // adds the wrapper.
            if (chart == null)
                m_Charts.Add(chart = new Chart(originChart, this));
            return chart;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void RemoveChart(IChart originChart)
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void RemoveChart(Chart chart2Remove)
        {
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal Chart GetChartFromOriginalChart(IChart originalChart)
        {
            // Matched by reference, not by equality; null when the host chart was never wrapped.
            return m_Charts.FirstOrDefault(c => ReferenceEquals(c.OriginalChart, originalChart));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal IOrder GetOrder(ITradingOrder tradingOrder)
        {
            IOrder order;
            // A null trading order, or one this strategy did not register, gives null.
            return tradingOrder != null && m_Orders.TryGetValue(tradingOrder.Id, out order) ? order : null;
        }

        /// <summary>
        /// An order of this strategy that the account answered before SubmitOrder returned becomes one of its orders.
        /// </summary>
        internal StrategyBase TakeOrder(ITradingOrder tradingOrder)
        {
            // The wrapper takes its name from the trading order; indexing replaces any wrapper
            // already stored under the Id, and the strategy itself is returned.
            m_Orders[tradingOrder.Id] = new StrategyOrder(this, tradingOrder) { Name = tradingOrder.Name };
            return this;
        }

		/// <summary>
		/// positionType is the side of the position after the execution, Flat when it closed it. A fill of an entry
		/// places the stop loss and profit target set up for its signal for the whole position; once the position is
		/// flat the exit orders still working are cancelled, so a filled stop cancels the target and the other way
		/// round.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        internal void NewExecution(ITradingExecution execution, PositionType positionType)
        {
            var order = execution.Order;
            // Flat after the fill: every automatic exit still working is cancelled and forgotten,
            // so a filled stop also removes the target.
            if (positionType == PositionType.Flat)
            {
                CancelExit(_stopLossCalcSettings);
                CancelExit(_profitTargetCalcSettings);
                CancelExit(_trailStopCalcSettings);
                // The trailing stop leaves the list of stops the running strategy re-evaluates, so
                // no later bar moves a cancelled order.
                Stops.Remove(_trailStopCalcSettings);
                return;
            }
            // Fills of the exits themselves, and fills against the position's side, place nothing:
            // a sell of 1 from a long of 3 leaves a long and returns here. A sell that turns a
            // long into a short counts as an entry of the short.
            if (IsExitOrder(order) || order.OrderDirection != (positionType == PositionType.Long ? OrderDirection.Buy : OrderDirection.Sell))
                return;
            // An entry fill that adds to a position re-places every exit for the whole new
            // quantity: after buys of 1 and then 2, the exits cover 3.
            var trade = TradingManager.GetOpenedTrade(order.Instrument);
            // Stop loss, profit target and trailing stop are placed one after another on the same
            // trade; a setting with mode None places nothing.
            PlaceExit(_stopLossCalcSettings, OrderType.Stop, order, trade);
            PlaceExit(_profitTargetCalcSettings, OrderType.Limit, order, trade);
            // The trailing stop is placed last and then joins the Stops list if it is not there
            // already.
            PlaceExit(_trailStopCalcSettings, OrderType.Stop, order, trade);
        }

        private bool IsExitOrder(ITradingOrder order)
        {
            // Compared by the trading order Id, since the settings hold the strategy's wrappers
            // while the fill carries the trading order.
            return (_stopLossCalcSettings.Order != null && _stopLossCalcSettings.Order.OrderId == order.Id)
                || (_profitTargetCalcSettings.Order != null && _profitTargetCalcSettings.Order.OrderId == order.Id)
                || (_trailStopCalcSettings.Order != null && _trailStopCalcSettings.Order.OrderId == order.Id);
        }

        private static void CancelExit(CalculationSettings settings)
        {
            // Only an order still open is cancelled, but the reference is cleared in every case,
            // which also marks the exit as not working for UpdateCalculationSettings.
            if (settings.Order != null && settings.Order.IsOpened)
                settings.Order.CancelOrder();
            settings.Order = null;
        }

        /// <summary>
        /// Places the exit of the settings for the whole open trade, at its distance from the trade's average price
        /// (ticks, percent, or for a trailing stop a distance in price) or at the price given, in place of the one
        /// working before.
        /// </summary>
        private void PlaceExit(CalculationSettings settings, OrderType type, ITradingOrder entry, ITradingTrade trade)
        {
            // Skipped when the exit is not set up, when no trade is open, or when it is tied to a
            // different entry signal's name.
            if (settings.Mode == CalculationMode.None || trade == null || (settings.FromEntrySignal != null && settings.FromEntrySignal != entry.Name))
                return;
            // The earlier exit of this kind is cancelled before the new one goes out, so only one
            // of each kind works at a time.
            CancelExit(settings);
            // A positive quantity is long. The sign below then puts a long's stop under and its
            // target over the trade price, and the reverse for a short.
            bool isLong = trade.Quantity > 0;
            // A stop lies against the trade's side, a target in its favour.
            int sign = (type == OrderType.Stop) == isLong ? -1 : 1;
            // A trailing stop starts at its distance; the others take the price given as it is.
            double price = settings.Mode == CalculationMode.Price && !settings.IsCurrency && settings != _trailStopCalcSettings
                ? settings.Value
                : trade.Price + sign * TrailDistance(settings, trade.Price, trade.Quantity);
            // Example: long 2 at 100 with a Ticks stop of 8 and tick size 0.25 gives a stop at 98;
            // a Percent target of 1 gives 101. The stored price is the starting point
            // UpdateCalculationSettings compares against.
            settings.Price = price;
            // Sent like any other order, so it lands in the order list and its own fill returns
            // through OnTradingExecution. It is named Trail stop, Stop loss or Profit target and
            // tied to the entry's name; outside realtime without a backtest the submit returns
            // null and no exit works.
            settings.Order = SubmitOrder(new StrategyOrderParameters
            {
                Direction = isLong ? OrderDirection.Sell : OrderDirection.Buy,
                Type = type,
                Quantity = Math.Abs(trade.Quantity),
                Price = type == OrderType.Limit ? price : 0,
                StopPrice = type == OrderType.Stop ? price : 0,
                Instrument = entry.Instrument,
                TimeFrame = entry.TimeFrame,
                SignalName = settings == _trailStopCalcSettings ? "Trail stop" : type == OrderType.Stop ? "Stop loss" : "Profit target",
                FromEntrySignal = entry.Name,
            }, false);
            // A working trailing stop is one of the stops the running strategy re-evaluates each bar.
            if (settings == _trailStopCalcSettings && !Stops.Contains(settings))
                Stops.Add(settings);
        }

        internal void OnTradingExecution(object sender, ExecutionEventArgs e)
        {
            // Executions of orders this strategy did not register are ignored.
            if (!m_Orders.ContainsKey(e.Execution.Order.Id))
                return;
            // The trade is read after the fill, so its side is the position's side after this
            // execution; no open trade means flat.
            var trade = TradingManager.GetOpenedTrade(e.Execution.Order.Instrument);
            var positionType = trade == null ? PositionType.Flat : trade.Quantity > 0 ? PositionType.Long : PositionType.Short;
            // The order wrapper is looked up again by Id; the last argument is true only when no
            // backtest is attached.
            var execution = new StrategyExecution(e.Execution, GetOrder(e.Execution.Order), positionType, m_BacktestingInfo == null);
            m_Executions.Add(execution);
            // The execution is recorded first, then exits are handled, then the hook runs, so an
            // override sees both the stored execution and the exits it caused.
            NewExecution(e.Execution, positionType);
            OnOrderExecution(execution);
        }

        /// <summary>
        /// A closed trade of the strategy becomes a trade state of its performance.
        /// </summary>
        private void OnTradingTradeClosed(object sender, TradeEventArgs e)
        {
            // Each closed trade reported by the attached backtest's processor becomes a trade
            // state, wrapped with the current trading manager.
            m_TradePerformance.AddTradeState(new StrategyTradeState(e.Trade, TradingManager));
        }


		/// <summary>
        /// AT calls this method when somebody changed the group definition or group was added or removed to the order.
		/// </summary>
		/// <param name="tradingOrder"></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
        internal void OrderGroupsChanged(ITradingOrder tradingOrder)
        {
        }

		/// <summary>
        /// AT calls this method in case order confirmation need to become 'Manaual' or 'Auto'.
		/// </summary>
		/// <param name="tradingOrder"></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
        internal void OrderManuallyConfirmableStatusRequested(ITradingOrder tradingOrder)
        {

        }


		[MethodImpl(MethodImplOptions.NoInlining)]
        internal void OrderChanged(ITradingOrder tradingOrder)
        {
            // Changes of orders this strategy does not own are not passed on to the hook.
            var order = GetOrder(tradingOrder);
            if (order != null)
                OnOrderChanged(order);
        }


		[MethodImpl(MethodImplOptions.NoInlining)]
        internal void OrderHit(ITradingOrder tradingOrder)
        {

        }

		[MethodImpl(MethodImplOptions.NoInlining)]
        internal void EditOrderBeforeInitilized(ITradingOrder order)
        {
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
        internal bool OrderCancelRequest(ITradingOrder order)
        {
            return true;
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
        internal void OrderUpdating(Order4Place order4Place, IOrderUpdatingContext context)
        {

        }

		[MethodImpl(MethodImplOptions.NoInlining)]
        internal bool OrderManualSubmit(ITradingOrder order)
        {
            return true;
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
        internal bool OrderManualReplaced(ITradingOrder order)
        {
            return true;
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
        internal void TradeChanged(ITradingTrade trade)
        {
            // A new wrapper per call; the trade's Id stays the same across calls.
            OnTradeChanged(new ValbeZaTradeWrapper(trade, TradingManager));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool EditTradeBeforeInitialize(ITradingTrade trade, out ITrade innerTrade)
        {
            innerTrade = null;

            return true;
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
        internal bool TradeAutoFlatten(ITradingTrade trade)
        {
            return true;
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
        internal void TradeStateChanged(ITradingTradeState state)
        {
        }


		[MethodImpl(MethodImplOptions.NoInlining)]
        internal void Go2Background(Chart chart)
        {

        }


		[MethodImpl(MethodImplOptions.NoInlining)]
        internal void BrokerConnectAction(TradingDatafeedChangedEventArgs e)
        {

        }






		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal bool ClosingStrategy(CloseStrategyReason reason)
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IChartStrategyTradingPad UpdateTradingPadOnChart(IChart originChart)
		{
            return null;
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
        internal void Go2Activate(IChart originChart)
        {

        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void ChartTradingPadChanged(Chart chart, IChartTradingPad prevTradingPad, IChartTradingPad activeTradingPad)
		{
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
        internal void ProcessChartBuySellAction(IChart chart, ChartBuySellEntrySignalDesc signal, ChartBuySellAction action)
        {
            // The click on one of the strategy's entry signals of a chart's action bar goes to the strategy with its
            // chart; an exception of the strategy's code is logged as the strategy's own.
            try
            {
                // AddChart finds the wrapper of this host chart or adds one, so the hook always
                // receives a Chart.
                OnChartBuySellAction(AddChart(chart), signal, action);
            }
            catch (Exception ex)
            {
                // The exception is logged under the hook's name and not rethrown.
                LogUserUnhandledException(ex, "OnChartBuySellAction");
            }
        }


		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void ProcessChartTradingPadChanged(IChart originChart, TradingPadChangedEventArgs e)
		{
        }


		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool IsTradingServerExists(bool excludeConnected, IInstrument instrument)
		{
            return true;
        }


		[MethodImpl(MethodImplOptions.NoInlining)]
		protected IOrder SubmitOrder(bool isLong, OrderMode mode, OrderType type,
			bool liveUntilCancelled, int quantity, double limitPrice, double stopPrice,
				string signalName, IInstrument instrument, ITimeFrame timeFrame, string fromEntrySignal, bool isOutsideRTH)
		{
            // Maps the long flag to Buy or Sell and passes the other values on to the public
            // SubmitOrder.
            return SubmitOrder(new StrategyOrderParameters
            {
                Direction = isLong ? OrderDirection.Buy : OrderDirection.Sell,
                Mode = mode,
                Type = type,
                LiveUntilCancelled = liveUntilCancelled,
                Quantity = quantity,
                Price = limitPrice,
                StopPrice = stopPrice,
                SignalName = signalName,
                Instrument = instrument,
                TimeFrame = timeFrame,
                FromEntrySignal = fromEntrySignal,
                IsOutsideRegularTradingHours = isOutsideRTH,
            });
        }


		[MethodImpl(MethodImplOptions.NoInlining)]
		private double GetOrderQuantity(IInstrument instrument)
		{
			return 0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private IOrder orderByQty(int qty)
		{
			return null;
		}

        #endregion

        #region Plotting

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override ColorSeries CreateColorSeries(ColorSeries.ColorType colorType)
        {
            // Colour series of a strategy are always of this kind.
            return new StrategyColorSeries(colorType);
        }

        private class StrategyColorSeries : ColorSeries
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            public StrategyColorSeries(ColorType colorType)
                : base(colorType, null)
            {

            }

            public override Color this[int barsAgo]
            {
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					// Every bar reads as Color.Empty, whatever was written.
					return Color.Empty;
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				set
				{
					// we are not supporting setting the pixel value
				}
			}
		}
		#endregion




			[MethodImpl(MethodImplOptions.NoInlining)]
        public sealed override void SetUp()
        {
            // Sealed, so a derived strategy cannot replace the base set-up.
            base.SetUp();
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
        private void ResetTradingObjects()
        {
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
        public override void Dispose()
        {
            base.Dispose();
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
        protected internal override void UpdateAllowRemovalOfDrawObjects()
        {
        }

		#region NT methods

		[MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void ReverseTrade()
        {
            // Nothing to do here...
        }

		/// <summary>
		/// Sealed, so every drawing call goes through this class: the drawings of the strategy's chart.
		/// </summary>
		public sealed override ChartDrawings ChartDrawings {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return Chart?.Drawings;
			}
		}

		/// <summary>
		/// Each drawing method forwards to the strategy's chart and returns null when the strategy
		/// has no chart.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public sealed override IAndrewsPitchfork AddChartAndrewsPitchfork(string tag, bool isAutoScale, DateTime x1, double anchor1Y, DateTime x2, double anchor2Y, DateTime x3, double anchor3Y, Color color, DashStyle dashStyle, int width, bool showOnTop)
        {
            return Chart?.AddAndrewsPitchfork(tag, isAutoScale, x1, anchor1Y, x2, anchor2Y, x3, anchor3Y, color, dashStyle, width, showOnTop);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public sealed override IArc AddChartArc(string tag, bool isAutoScale, DateTime startX, double startY, DateTime endX, double endY, Color color, DashStyle dashStyle, int width, bool showOnTop)
        {
            return Chart?.AddArc(tag, isAutoScale, startX, startY, endX, endY, color, dashStyle, width, showOnTop);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public sealed override IArrowDown AddChartArrowDown(string tag, bool isAutoScale, DateTime x, double y, Color color, double? size, bool showOnTop)
        {
            return Chart?.AddArrowDown(tag, isAutoScale, x, y, color, size, showOnTop);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public sealed override IArrowUp AddChartArrowUp(string tag, bool isAutoScale, DateTime x, double y, Color color, double? size, bool showOnTop)
        {
            return Chart?.AddArrowUp(tag, isAutoScale, x, y, color, size, showOnTop);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public sealed override IArrowLine AddChartArrowLine(string tag, bool isAutoScale, DateTime startX, double startY, DateTime endX, double endY, Color color, DashStyle dashStyle, int width, bool showOnTop)
        {
            return Chart?.AddArrowLine(tag, isAutoScale, startX, startY, endX, endY, color, dashStyle, width, showOnTop);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public sealed override IDiamond AddChartDiamond(string tag, bool isAutoScale, DateTime x, double y, Color color, bool showOnTop)
        {
            return Chart?.AddDiamond(tag, isAutoScale, x, y, color, showOnTop);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public sealed override IDot AddChartDot(string tag, bool isAutoScale, DateTime x, double y, Color color, bool showOnTop)
        {
            return Chart?.AddDot(tag, isAutoScale, x, y, color, showOnTop);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public sealed override IEllipse AddChartEllipse(string tag, bool isAutoScale, DateTime startX, double startY, DateTime endX, double endY, Color color, Color areaColor, bool showOnTop)
        {
            return Chart?.AddEllipse(tag, isAutoScale, startX, startY, endX, endY, color, areaColor, showOnTop);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public sealed override IFibonacciCircle AddChartFibonacciCircle(string tag, bool isAutoScale, DateTime startX, double startY, DateTime endTime, double endY, bool showOnTop)
        {
            return Chart?.AddFibonacciCircle(tag, isAutoScale, startX, startY, endTime, endY, showOnTop);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public sealed override IFibonacciRetracements AddChartFibonacciRetracements(string tag, bool isAutoScale, DateTime startX, double startY, DateTime endX, double endY, bool showOnTop)
        {
            return Chart?.AddFibonacciRetracements(tag, isAutoScale, startX, startY, endX, endY, showOnTop);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public sealed override IFibonacciProjections AddChartFibonacciProjections(string tag, bool isAutoScale, DateTime anchor1Time, double anchor1Y, DateTime anchor2Time, double anchor2Y, DateTime anchor3Time, double anchor3Y, bool showOnTop)
        {
            return Chart?.AddFibonacciProjections(tag, isAutoScale, anchor1Time, anchor1Y, anchor2Time, anchor2Y, anchor3Time, anchor3Y, showOnTop);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public sealed override IFibonacciTimeExtensions AddChartFibonacciTimeExtensions(string tag, DateTime startX, double startY, DateTime endX, double endY, bool showOnTop)
        {
            return Chart?.AddFibonacciTimeExtensions(tag, startX, startY, endX, endY, showOnTop);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public sealed override IGannFan AddChartGannFan(string tag, bool isAutoScale, DateTime x, double y, bool showOnTop)
        {
            // The fan's 1x1 line rises one tick a bar from the point.
            double tickSize = Instrument != null ? Instrument.TickSize : 0.1;
            // Example: if the timeframe reports 300 seconds and the tick size is 0.25, the second
            // point lies 300 seconds later and 0.25 higher. Without a timeframe one second is
            // used, without an instrument a tick of 0.1.
            return AddChartGannFan(tag, isAutoScale, x, y, x.AddSeconds(TimeFrame != null ? TimeFrame.GetSeconds() : 1), y + tickSize, showOnTop);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public sealed override IGannFan AddChartGannFan(string tag, bool isAutoScale, DateTime x1, double y1, DateTime x2, double y2, bool showOnTop)
		{
            return Chart?.AddGannFan(tag, isAutoScale, x1, y1, x2, y2, showOnTop);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public sealed override IHorizontalLine AddChartHorizontalLine(string tag, bool isAutoScale, double y, Color color, DashStyle dashStyle, int width, bool showOnTop)
        {
            return Chart?.AddHorizontalLine(tag, isAutoScale, y, color, dashStyle, width, showOnTop);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public sealed override ITrendLine AddChartLine(string tag, bool isAutoScale, DateTime startX, double startY, DateTime endX, double endY, Color color, DashStyle dashStyle, int width, bool showOnTop)
        {
            return Chart?.AddTrendLine(tag, isAutoScale, startX, startY, endX, endY, color, dashStyle, width, showOnTop);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public sealed override ITrendLine AddChartLine(string tag, bool isAutoScale, DateTime startX, double startY, DateTime endX, double endY, Color color, DashStyle dashStyle, int width, Func<Chart, bool> shouldDrawOnChart, bool showOnTop)
        {
            // A null predicate always draws; otherwise there must be a chart and the predicate
            // must accept it, else nothing is drawn and null is returned.
            return shouldDrawOnChart == null || Chart != null && shouldDrawOnChart(Chart)
                ? AddChartLine(tag, isAutoScale, startX, startY, endX, endY, color, dashStyle, width, showOnTop) : null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public sealed override ITrendLine AddChartExtendedLine(string tag, bool isAutoScale, DateTime startX, double startY, DateTime endX, double endY, Color color, DashStyle dashStyle, int width, bool showOnTop)
        {
            return Chart?.AddExtendedLine(tag, isAutoScale, startX, startY, endX, endY, color, dashStyle, width, showOnTop);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public sealed override IRay AddChartRay(string tag, bool autoScale, DateTime anchor1X, double anchor1Y, DateTime anchor2X, double anchor2Y, Color color, DashStyle dashStyle, int width, bool showOnTop)
        {
            return Chart?.AddRay(tag, autoScale, anchor1X, anchor1Y, anchor2X, anchor2Y, color, dashStyle, width, showOnTop);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public sealed override IRectangle AddChartRectangle(string tag, bool autoScale, DateTime startX, double startY, DateTime endX, double endY, Color color, Color areaColor, bool showOnTop)
        {
            return Chart?.AddRectangle(tag, autoScale, startX, startY, endX, endY, color, areaColor, showOnTop);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public sealed override IRegion AddChartRegion(string tag, int startBarsAgo, int endBarsAgo, IDataSeries series, double y, Color outlineColor, Color areaColor, bool showOnTop)
        {
            // Bars-ago values become absolute bar indexes: processing bar 200 with startBarsAgo 10
            // and endBarsAgo 0 spans bars 190 to 200, and the Time series goes along with them.
            return Chart?.AddRegion(tag, ProcessingBarIndex - startBarsAgo, ProcessingBarIndex - endBarsAgo, Time, series, y, outlineColor, areaColor, showOnTop);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public sealed override IRegion AddChartRegion(string tag, int startBarsAgo, int endBarsAgo, IDataSeries series1, IDataSeries series2, Color outlineColor, Color areaColor, bool showOnTop)
        {
            // Same conversion, for a region between two series instead of between a series and a
            // fixed value.
            return Chart?.AddRegion(tag, ProcessingBarIndex - startBarsAgo, ProcessingBarIndex - endBarsAgo, Time, series1, series2, outlineColor, areaColor, showOnTop);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public sealed override ISquare AddChartSquare(string tag, bool autoScale, DateTime x, double y, Color color, bool showOnTop)
        {
            return Chart?.AddSquare(tag, autoScale, x, y, color, showOnTop);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public sealed override IText AddChartText(string tag, bool autoScale, string text, DateTime x, double y, int pixelOffset, Color textColor, Font font, StringAlignment alignment, HorizontalAlignment hAlign, VerticalAlignment vAlign, Color outlineColor, Color areaColor, bool showOnTop)
        {
            return Chart?.AddText(tag, autoScale, text, x, y, pixelOffset, textColor, font, alignment, hAlign, vAlign, outlineColor, areaColor, showOnTop);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public sealed override ITextFixed AddChartTextFixed(string tag, string text, TextPosition textPosition, Color textColor, Font font, Color outlineColor, Color areaColor, bool showOnTop)
        {
            return Chart?.AddTextFixed(tag, text, textPosition, textColor, font, outlineColor, areaColor, showOnTop);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public sealed override ITriangle AddChartTriangle(string tag, bool autoScale, DateTime anchor1X, double anchor1Y, DateTime anchor2X, double anchor2Y, DateTime anchor3X, double anchor3Y, Color color, Color areaColor, bool showOnTop)
        {
            return Chart?.AddTriangle(tag, autoScale, anchor1X, anchor1Y, anchor2X, anchor2Y, anchor3X, anchor3Y, color, areaColor, showOnTop);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public sealed override ITriangleUp AddChartTriangleUp(string tag, bool autoScale, DateTime x, double y, Color color, bool showOnTop)
        {
            return Chart?.AddTriangleUp(tag, autoScale, x, y, color, showOnTop);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public sealed override ITriangleDown AddChartTriangleDown(string tag, bool autoScale, DateTime x, double y, Color color, bool showOnTop)
        {
            return Chart?.AddTriangleDown(tag, autoScale, x, y, color, showOnTop);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public sealed override IVerticalLine AddChartVerticalLine(string tag, DateTime x, Color color, DashStyle dashStyle, int width, bool showOnTop)
        {
            return Chart?.AddVerticalLine(tag, x, color, dashStyle, width, showOnTop);
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
        public sealed override ITrendChannel AddChartTrendChannel(string tag, bool autoScale, DateTime anchor1Time, double anchor1Y, DateTime anchor2Time, double anchor2Y, bool showOnTop)
        {
            return Chart?.AddTrendChannel(tag, autoScale, anchor1Time, anchor1Y, anchor2Time, anchor2Y, showOnTop);
        }

        /// <summary>
        /// The overloads from here without showOnTop call the full overload with false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public sealed override IAndrewsPitchfork AddChartAndrewsPitchfork(string tag, bool isAutoScale, DateTime x1, double anchor1Y, DateTime x2, double anchor2Y, DateTime x3, double anchor3Y, Color color, DashStyle dashStyle, int width)
        {
            return AddChartAndrewsPitchfork(tag, isAutoScale, x1, anchor1Y, x2, anchor2Y, x3, anchor3Y, color, dashStyle, width, false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public sealed override IArc AddChartArc(string tag, bool isAutoScale, DateTime startX, double startY, DateTime endX, double endY, Color color, DashStyle dashStyle, int width)
        {
            return AddChartArc(tag, isAutoScale, startX, startY, endX, endY, color, dashStyle, width, false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual IArc AddChartArc(string tag, bool isAutoScale, DateTime startX, double startY, DateTime endX, double endY, DateTime middleX, double middleY, Color color, DashStyle dashStyle, int width, bool showOnTop)
        {
            // A virtual overload rather than an override; the middle point is appended after
            // showOnTop in the chart call.
            return Chart?.AddArc(tag, isAutoScale, startX, startY, endX, endY, color, dashStyle, width, showOnTop, middleX, middleY);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public sealed override IArrowDown AddChartArrowDown(string tag, bool isAutoScale, DateTime x, double y, Color color, double? size)
        {
            return AddChartArrowDown(tag, isAutoScale, x, y, color, size, false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public sealed override IArrowUp AddChartArrowUp(string tag, bool isAutoScale, DateTime x, double y, Color color, double? size)
        {
            return AddChartArrowUp(tag, isAutoScale, x, y, color, size, false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public sealed override IArrowLine AddChartArrowLine(string tag, bool isAutoScale, DateTime startX, double startY, DateTime endX, double endY, Color color, DashStyle dashStyle, int width)
        {
            return AddChartArrowLine(tag, isAutoScale, startX, startY, endX, endY, color, dashStyle, width, false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public sealed override IDiamond AddChartDiamond(string tag, bool isAutoScale, DateTime x, double y, Color color)
        {
            return AddChartDiamond(tag, isAutoScale, x, y, color, false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public sealed override IDot AddChartDot(string tag, bool isAutoScale, DateTime x, double y, Color color)
        {
            return AddChartDot(tag, isAutoScale, x, y, color, false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public sealed override IEllipse AddChartEllipse(string tag, bool isAutoScale, DateTime startX, double startY, DateTime endX, double endY, Color color, Color areaColor)
        {
            return AddChartEllipse(tag, isAutoScale, startX, startY, endX, endY, color, areaColor, false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public sealed override IFibonacciCircle AddChartFibonacciCircle(string tag, bool isAutoScale, DateTime startX, double startY, DateTime endTime, double endY)
        {
            return AddChartFibonacciCircle(tag, isAutoScale, startX, startY, endTime, endY, false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public sealed override IFibonacciRetracements AddChartFibonacciRetracements(string tag, bool isAutoScale, DateTime startX, double startY, DateTime endX, double endY)
        {
            return AddChartFibonacciRetracements(tag, isAutoScale, startX, startY, endX, endY, false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public sealed override IFibonacciProjections AddChartFibonacciProjections(string tag, bool isAutoScale, DateTime anchor1Time, double anchor1Y, DateTime anchor2Time, double anchor2Y, DateTime anchor3Time, double anchor3Y)
        {
            return AddChartFibonacciProjections(tag, isAutoScale, anchor1Time, anchor1Y, anchor2Time, anchor2Y, anchor3Time, anchor3Y, false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public sealed override IFibonacciTimeExtensions AddChartFibonacciTimeExtensions(string tag, DateTime startX, double startY, DateTime endX, double endY)
        {
            return AddChartFibonacciTimeExtensions(tag, startX, startY, endX, endY, false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public sealed override IGannFan AddChartGannFan(string tag, bool isAutoScale, DateTime x, double y)
        {
            return AddChartGannFan(tag, isAutoScale, x, y, false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public sealed override IGannFan AddChartGannFan(string tag, bool isAutoScale, DateTime x1, double y1, DateTime x2, double y2)
        {
            return AddChartGannFan(tag, isAutoScale, x1, y1, x2, y2, false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public sealed override IHorizontalLine AddChartHorizontalLine(string tag, bool isAutoScale, double y, Color color, DashStyle dashStyle, int width)
        {
            return AddChartHorizontalLine(tag, isAutoScale, y, color, dashStyle, width, false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public sealed override ITrendLine AddChartLine(string tag, bool isAutoScale, DateTime startX, double startY, DateTime endX, double endY, Color color, DashStyle dashStyle, int width)
        {
            return AddChartLine(tag, isAutoScale, startX, startY, endX, endY, color, dashStyle, width, false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public sealed override ITrendLine AddChartLine(string tag, bool isAutoScale, DateTime startX, double startY, DateTime endX, double endY, Color color, DashStyle dashStyle, int width, Func<Chart, bool> shouldDrawOnChart)
        {
            return AddChartLine(tag, isAutoScale, startX, startY, endX, endY, color, dashStyle, width, shouldDrawOnChart, false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public sealed override ITrendLine AddChartExtendedLine(string tag, bool isAutoScale, DateTime startX, double startY, DateTime endX, double endY, Color color, DashStyle dashStyle, int width)
        {
            return AddChartExtendedLine(tag, isAutoScale, startX, startY, endX, endY, color, dashStyle, width, false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public sealed override IRay AddChartRay(string tag, bool autoScale, DateTime anchor1X, double anchor1Y, DateTime anchor2X, double anchor2Y, Color color, DashStyle dashStyle, int width)
        {
            return AddChartRay(tag, autoScale, anchor1X, anchor1Y, anchor2X, anchor2Y, color, dashStyle, width, false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public sealed override IRectangle AddChartRectangle(string tag, bool autoScale, DateTime startX, double startY, DateTime endX, double endY, Color color, Color areaColor)
        {
            return AddChartRectangle(tag, autoScale, startX, startY, endX, endY, color, areaColor, false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public sealed override IRectangle AddChartRectangle(string tag, bool autoScale, DateTime startX, double startY, DateTime endX, double endY, Color color, DashStyle dashStyle, float[] dashPattern, Color areaColor)
        {
            // This rectangle overload takes a dash pattern and goes straight to the chart without
            // a showOnTop argument.
            return Chart?.AddRectangle(tag, autoScale, startX, startY, endX, endY, color, dashStyle, dashPattern, areaColor);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public sealed override IRegion AddChartRegion(string tag, int startBarsAgo, int endBarsAgo, IDataSeries series, double y, Color outlineColor, Color areaColor)
        {
            return AddChartRegion(tag, startBarsAgo, endBarsAgo, series, y, outlineColor, areaColor, false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public sealed override IRegion AddChartRegion(string tag, int startBarsAgo, int endBarsAgo, IDataSeries series1, IDataSeries series2, Color outlineColor, Color areaColor)
        {
            return AddChartRegion(tag, startBarsAgo, endBarsAgo, series1, series2, outlineColor, areaColor, false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public sealed override ISquare AddChartSquare(string tag, bool autoScale, DateTime x, double y, Color color)
        {
            return AddChartSquare(tag, autoScale, x, y, color, false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public sealed override IText AddChartText(string tag, bool autoScale, string text, DateTime x, double y, int pixelOffset, Color textColor, Font font, StringAlignment alignment, HorizontalAlignment hAlign, VerticalAlignment vAlign, Color outlineColor, Color areaColor)
        {
            return AddChartText(tag, autoScale, text, x, y, pixelOffset, textColor, font, alignment, hAlign, vAlign, outlineColor, areaColor, false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public sealed override ITextFixed AddChartTextFixed(string tag, string text, TextPosition textPosition, Color textColor, Font font, Color outlineColor, Color areaColor)
        {
            return AddChartTextFixed(tag, text, textPosition, textColor, font, outlineColor, areaColor, false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public sealed override ITriangle AddChartTriangle(string tag, bool autoScale, DateTime anchor1X, double anchor1Y, DateTime anchor2X, double anchor2Y, DateTime anchor3X, double anchor3Y, Color color, Color areaColor)
        {
            return AddChartTriangle(tag, autoScale, anchor1X, anchor1Y, anchor2X, anchor2Y, anchor3X, anchor3Y, color, areaColor, false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public sealed override ITriangleUp AddChartTriangleUp(string tag, bool autoScale, DateTime x, double y, Color color)
        {
            return AddChartTriangleUp(tag, autoScale, x, y, color, false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public sealed override ITriangleDown AddChartTriangleDown(string tag, bool autoScale, DateTime x, double y, Color color)
        {
            return AddChartTriangleDown(tag, autoScale, x, y, color, false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public sealed override IVerticalLine AddChartVerticalLine(string tag, DateTime x, Color color, DashStyle dashStyle, int width)
        {
            return AddChartVerticalLine(tag, x, color, dashStyle, width, false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public sealed override ITimeAlertDrawing AddDrawingTimeAlert(string tag, DateTime x, Color color, DashStyle dashStyle, int width, string label = null, Image image = null, bool showOnTop = false)
        {
            // Label and image default to null and showOnTop to false when omitted.
            return Chart?.AddDrawingTimeAlert(tag, x, color, dashStyle, width, label, image, showOnTop);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public sealed override ITrendChannel AddChartTrendChannel(string tag, bool autoScale, DateTime anchor1Time, double anchor1Y, DateTime anchor2Time, double anchor2Y)
        {
            return AddChartTrendChannel(tag, autoScale, anchor1Time, anchor1Y, anchor2Time, anchor2Y, false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public sealed override bool RemoveChartDrawing(string tag)
        {
            // true means the drawing with that tag was on the chart and is removed.
            return Chart != null && Chart.RemoveDrawingObject(tag);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public sealed override void RemoveChartDrawings()
        {
            // Without a chart nothing is removed.
            Chart?.RemoveDrawings();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public sealed override void OnDrawingRemoved(IChart chart, IDrawObject drawing)
        {
            // The strategy's chart of that chart forgets the drawing the chart took away.
            Chart own = GetChartFromOriginalChart(chart);
            // The entry is removed only if it is the same drawing that was taken away, so a newer
            // drawing that reused the tag stays.
            if (drawing != null && own != null && own.Drawings[drawing.Tag] == drawing)
                own.Drawings.Drawings.Remove(drawing.Tag);
        }
        #endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        private PositionCollection<ITrade> CreateAllTrades()
        {
            // Bound to this strategy; the collection computes its items on each access rather than
            // holding them.
            return new PositionCollection<ITrade>(this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private PositionCollection<IPosition> CreatePositions()
        {
            return new PositionCollection<IPosition>(this);
        }

        /// <summary>
        /// Mutable state of one automatic exit, shared by the SetUp methods, PlaceExit,
        /// NewExecution and UpdateCalculationSettings; a non-null Order marks an exit that was
        /// placed.
        /// </summary>
        private sealed class CalculationSettings
        {
            private bool m_IsSimulated;
            /// <summary>
            /// The last price the exit was placed at or trailed to.
            /// </summary>
            private double m_Price;
            private CalculationMode m_Mode;
            private double m_Value;
            private string m_FromEntrySignal;
            /// <summary>
            /// The working exit order, set by PlaceExit and cleared by CancelExit.
            /// </summary>
            private IOrder m_Order;

            /// <summary>
            /// Value is an amount of money for the whole trade rather than a distance of the mode.
            /// </summary>
            public bool IsCurrency { get; set; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public CalculationSettings()
            {
            }

            public bool IsSimulated
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return m_IsSimulated;
                }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set
                {
                    m_IsSimulated = value;
                }
            }

            public double Price
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return m_Price;
                }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set
                {
                    m_Price = value;
                }
            }

            public CalculationMode Mode
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return m_Mode;
                }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set
                {
                    m_Mode = value;
                }
            }

            public double Value
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return m_Value;
                }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set
                {
                    m_Value = value;
                }
            }

            public string FromEntrySignal
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return m_FromEntrySignal;
                }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set
                {
                    m_FromEntrySignal = value;
                }
            }

            public IOrder Order
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return m_Order;
                }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set
                {
                    m_Order = value;
                }
            }
        }

        /// <summary>
        /// Read-only view used for both Trades and Positions; T decides whether closed trades are
        /// included.
        /// </summary>
        private sealed class PositionCollection<T> : IATCollection<T>, IATSimpleCollection<T>, IEnumerable<T>, IEnumerable where T : IPosition
        {
            private readonly StrategyBase m_Strategy;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public PositionCollection(StrategyBase strategy)
            {
                m_Strategy = strategy;
            }

            /// <summary>
            /// The trades: the strategy's closed trades in the order they closed, then the open trade; the positions:
            /// the open trade alone.
            /// </summary>
            private List<T> Items
            {
                get
                {
                    // For trades the closed trades come from the performance in the order they
                    // were recorded; positions start empty.
                    var items = typeof(T) == typeof(ITrade)
                        ? m_Strategy.m_TradePerformance.AllTrades.Select(state => state.Trade).ToList()
                        : new List<ITrade>();
                    var open = m_Strategy.Trade;
                    // The open trade is added only when not flat, so a flat strategy has no
                    // positions and its trades are the closed ones alone.
                    if (open.PositionType != PositionType.Flat)
                        items.Add(open);
                    // Every read builds a new list, so Count, the indexer and enumeration each see
                    // the trades of that moment.
                    return items.Cast<T>().ToList();
                }
            }

            public int Count
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return Items.Count;
                }
            }

            public T this[int index]
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    // The index counts closed trades first: with 3 closed trades and an open one,
                    // index 3 is the open trade.
                    return Items[index];
                }
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            IEnumerator IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public IEnumerator<T> GetEnumerator()
            {
                return Items.GetEnumerator();
            }

            /// <summary>
            /// A trade is the same as another of its id (each read of the open trade wraps it anew).
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool Contains(T item)
            {
                return IndexOf(item) >= 0;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public int IndexOf(T item)
            {
                // A null item gives -1 without building the list.
                return item == null ? -1 : Items.FindIndex(i => i.Id == item.Id);
            }
        }

        /// <summary>
        /// Closed trades split five ways; AddTradeState is the only method here that fills the
        /// lists.
        /// </summary>
        private sealed class StrategyPerformance : ITradePerformance
        {
            private readonly TradeStates m_AllTrades;
            private readonly TradeStates m_LongTrades;
            private readonly TradeStates m_ShortTrades;
            private readonly TradeStates m_WinningTrades;
            private readonly TradeStates m_LosingTrades;

            public ITradeStates AllTrades
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return m_AllTrades;
                }
            }

            public ITradeStates LongTrades
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return m_LongTrades;
                }
            }

            public ITradeStates ShortTrades
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return m_ShortTrades;
                }
            }

            public ITradeStates WinningTrades
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return m_WinningTrades;
                }
            }

            public ITradeStates LosingTrades
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return m_LosingTrades;
                }
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal void AddTradeState(ITradeState state)
            {
                // Everything not Short is counted as long, including any other type a state might
                // report.
                m_AllTrades.Add(state);
                (state.Type == PositionType.Short ? m_ShortTrades : m_LongTrades).Add(state);
                // A trade with zero profit counts in all trades and on its side but as neither
                // winner nor loser: +300, -100 and 0 give three trades, one winner and one loser.
                if (state.ClosedProfitLoss > 0)
                    m_WinningTrades.Add(state);
                else if (state.ClosedProfitLoss < 0)
                    m_LosingTrades.Add(state);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal void UpdateTradeState(ITradingTradeState state)
            {
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public StrategyPerformance()
            {
                // All five lists start empty.
                m_AllTrades = new TradeStates();
                m_LongTrades = new TradeStates();
                m_ShortTrades = new TradeStates();
                m_WinningTrades = new TradeStates();
                m_LosingTrades = new TradeStates();
            }

            /// <summary>
            /// Each list is its own performance source: the totals are computed from its items on
            /// every read, nothing is cached.
            /// </summary>
            private sealed class TradeStates : ATSimpleCollection<ITradeState>, ITradeStates, IATCollection<ITradeState>, IATSimpleCollection<ITradeState>, IEnumerable<ITradeState>, IEnumerable, ITradesPerformance, ITradesPerformanceValues
            {
                ITradesPerformance ITradeStates.TradesPerformance
                {
                    [MethodImpl(MethodImplOptions.NoInlining)]
                    get
                    {
                        return this;
                    }
                }

                double ITradesPerformance.Commission
                {
                    [MethodImpl(MethodImplOptions.NoInlining)]
                    get
                    {
                        return this.Sum(t => t.Commission);
                    }
                }

                double ITradesPerformance.GrossProfit
                {
                    [MethodImpl(MethodImplOptions.NoInlining)]
                    get
                    {
                        // Example for profits +300, -100 and +50: a gross profit of 350.
                        return this.Where(t => t.ClosedProfitLoss > 0).Sum(t => t.ClosedProfitLoss);
                    }
                }

                double ITradesPerformance.GrossLoss
                {
                    [MethodImpl(MethodImplOptions.NoInlining)]
                    get
                    {
                        // Losses stay negative: the same example gives -100.
                        return this.Where(t => t.ClosedProfitLoss < 0).Sum(t => t.ClosedProfitLoss);
                    }
                }

                ITradesPerformanceValues ITradesPerformance.Currency
                {
                    [MethodImpl(MethodImplOptions.NoInlining)]
                    get
                    {
                        return this;
                    }
                }

                double ITradesPerformanceValues.CumProfit
                {
                    [MethodImpl(MethodImplOptions.NoInlining)]
                    get
                    {
                        // The net sum: 250 for the example.
                        return this.Sum(t => t.ClosedProfitLoss);
                    }
                }

                double ITradesPerformanceValues.AvgProfit
                {
                    [MethodImpl(MethodImplOptions.NoInlining)]
                    get
                    {
                        // An empty list gives 0 instead of the exception Average throws; the
                        // example gives about 83.33.
                        return Count == 0 ? 0 : this.Average(t => t.ClosedProfitLoss);
                    }
                }

                double ITradesPerformanceValues.LargestLoser
                {
                    [MethodImpl(MethodImplOptions.NoInlining)]
                    get
                    {
                        // Never above 0: with no losing trade, or no trade at all, the result is
                        // 0; the example gives -100.
                        return Math.Min(0, this.Select(t => t.ClosedProfitLoss).DefaultIfEmpty().Min());
                    }
                }

                double ITradesPerformanceValues.LargestWinner
                {
                    [MethodImpl(MethodImplOptions.NoInlining)]
                    get
                    {
                        // Never below 0; the example gives 300.
                        return Math.Max(0, this.Select(t => t.ClosedProfitLoss).DefaultIfEmpty().Max());
                    }
                }

                double ITradesPerformanceValues.AvgEtd
                {
                    [MethodImpl(MethodImplOptions.NoInlining)]
                    get
                    {
                        // Excursion averages are not computed here and report 0.
                        return 0;
                    }
                }

                double ITradesPerformanceValues.AvgMae
                {
                    [MethodImpl(MethodImplOptions.NoInlining)]
                    get
                    {
                        return 0;
                    }
                }

                double ITradesPerformanceValues.AvgMfe
                {
                    [MethodImpl(MethodImplOptions.NoInlining)]
                    get
                    {
                        return 0;
                    }
                }

                double ITradesPerformanceValues.DrawDown
                {
                    [MethodImpl(MethodImplOptions.NoInlining)]
                    get
                    {
                        // The profits are handed over in recorded order, so the drawdown follows
                        // the sequence of closes.
                        return ValbeZa.API.Backtesting.BacktestStatisticResult.DrawDown(this.Select(t => t.ClosedProfitLoss));
                    }
                }

                double ITradesPerformanceValues.ProfitPerMonth
                {
                    [MethodImpl(MethodImplOptions.NoInlining)]
                    get
                    {
                        return GetProfitPerMonth();
                    }
                }

                [MethodImpl(MethodImplOptions.NoInlining)]
                public TradeStates()
                {
                }

                /// <summary>
                /// The cumulated profit over the months from the first entry to the last exit (one month at least).
                /// </summary>
                private double GetProfitPerMonth()
                {
                    // No trades, no profit.
                    if (Count == 0)
                        return 0;
                    // An average month is 365.25 / 12 = 30.4375 days, so a span of 91.3125 days is
                    // 3 months.
                    var months = (this.Max(t => t.ExitTimestamp) - this.Min(t => t.EntryTimestamp)).TotalDays / (365.25 / 12);
                    // Spans under a month divide by 1: 600 over 3 months gives 200, while 600 over
                    // 10 days stays 600.
                    return this.Sum(t => t.ClosedProfitLoss) / Math.Max(1, months);
                }
            }
        }
    }
}
