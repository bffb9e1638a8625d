/*
 * Declares plugin contracts: order stream interfaces and, in ValbeZa.Plugins, shared enums and
 * interfaces for accounts, charts, datafeeds and collections. By their signatures, the manager's
 * CreateNewIndicator yields an IOrderStreamIndicator, which a pad accepts through
 * InitializeIndicator. Several enums are [Flags] bit sets with composite members built from their
 * own bits. Others fix explicit numbers that differ from declaration order. Where two enums share
 * member names, their numbers do not always match, so converting between them by value can pick
 * the wrong member.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Attributes;

namespace ValbeZa.OrderStream
{

	/// <summary>
	/// Combines the indicator, strategy, data-combine, clone and dispose contracts and adds a load
	/// state: a readable Loaded flag plus a Load event of the plain EventHandler kind.
	/// </summary>
	public interface IOrderStreamIndicator : IIndicator, IIndicatorStrategy, IApiDataCombine, IDataCombine, IApiBase, ICloneable, IDisposable
	{
		bool Loaded
		{
			get;
		}

		event EventHandler Load;
	}


	/// <summary>
	/// A workspace plugin that reports through IsFeatureAvailable whether order stream use is
	/// offered and builds indicators through CreateNewIndicator.
	/// </summary>
	public interface IOrderStreamManager : IPluginWorkspace, IPlugin
	{
		bool IsFeatureAvailable
		{
			get;
		}

		IOrderStreamIndicator CreateNewIndicator();
	}


	/// <summary>
	/// A chart trading pad and workspace control that is handed its order stream indicator through
	/// InitializeIndicator rather than creating one itself.
	/// </summary>
	public interface IOrderStreamPad : IWorkspaceItem, IControl, IDisposable, IChartTradingPad
	{
		void InitializeIndicator(IOrderStreamIndicator indicator);
	}
}
namespace ValbeZa.Plugins
{
	/// <summary>
	/// Members take the implicit values 0 to 6, so None is 0 and is what default(APIType) gives.
	/// </summary>
	public enum APIType
	{

		None,

		Indicator,

		Strategy,

		Column,

		Scann,

		AlertHandler,

		ScriptedCondition
	}
	/// <summary>
	/// EnumDisplayName supplies the text shown for each item, and IAccount.GetValue,
	/// GetValueInDisplayCurrency and GetMoney take these items. None is not first: counting from
	/// BuyingPower at 0, None is 30 and Leverage 31. So default(AccountItem) is BuyingPower, not
	/// None.
	/// </summary>
	public enum AccountItem
	{

		[EnumDisplayName("Buying Power")]
		BuyingPower,

		[EnumDisplayName("Cash Value")]
		CashValue,

		[EnumDisplayName("Realized P&L")]
		RealizedProfitLoss,

		[EnumDisplayName("Daily P&L")]
		DailyProfitLoss,

		[EnumDisplayName("Gross Realized P&L")]
		GrossRealizedProfitLoss,

		[EnumDisplayName("Unrealized P&L")]
		UnrealizedProfitLoss,

		[EnumDisplayName("Total Cash Balance")]
		TotalCashBalance,

		[EnumDisplayName("Excess Intraday Margin")]
		ExcessIntradayMargin,

		[EnumDisplayName("Excess Initial Margin")]
		ExcessInitialMargin,

		[EnumDisplayName("Excess Maintenance Margin")]
		ExcessMaintenanceMargin,

		[EnumDisplayName("Excess Position Margin")]
		ExcessPositionMargin,

		[EnumDisplayName("Initial Margin")]
		InitialMargin,

		[EnumDisplayName("Intraday Margin")]
		IntradayMargin,

		[EnumDisplayName("Available Margin")]
		AvailableMargin,

		[EnumDisplayName("Used Margin")]
		UsedMargin,

		[EnumDisplayName("Maintenance Margin")]
		MaintenanceMargin,

		[EnumDisplayName("Look Ahead Maintenance Margin")]
		LookAheadMaintenanceMargin,

		[EnumDisplayName("Net Liquidation")]
		NetLiquidation,

		[EnumDisplayName("Net Liquidation by Currency")]
		NetLiquidationByCurrency,

		[EnumDisplayName("Position Margin")]
		PositionMargin,

		[EnumDisplayName("Long Option Value")]
		LongOptionValue,

		[EnumDisplayName("Long Stock Value")]
		LongStockValue,

		[EnumDisplayName("Short Option Value")]
		ShortOptionValue,

		[EnumDisplayName("Short Stock Value")]
		ShortStockValue,

		[EnumDisplayName("Sod Cash Value")]
		SodCashValue,

		[EnumDisplayName("Sod Liquidating Value")]
		SodLiquidatingValue,

		[EnumDisplayName("Account")]
		Account,

		[EnumDisplayName("Broker")]
		Broker,

		[EnumDisplayName("Instrument Type")]
		InstrumentType,

		[EnumDisplayName("Currency")]
		Currency,

		[EnumDisplayName("None")]
		None,

		[EnumDisplayName("Leverage")]
		Leverage
	}
	/// <summary>
	/// Stored as a byte and numbered from 1 (Normal 1, Replay 2, Simulate 3), so a zeroed value
	/// matches no member.
	/// </summary>
	public enum AccountType : byte
	{
		Normal = 1,
		Replay,
		Simulate
	}
	public enum ValbeZaServerType
	{
		App,
		Qlm,
		License,
		Web,
		ZendaRia,
		zalveTro
	}
	public enum AlertPopupDisplayStyle
	{
		SingleAlert4SingleWindow,
		MiltipleAlerts4SingleWindow
	}
	public enum Align
	{
		Top,
		Bottom,
		Left,
		Right
	}
	public enum AssemblyType
	{
		Normal,
		Protected
	}
	/// <summary>
	/// Each pending state sits just before the state it settles into: PendingStart 0 then Started
	/// 1, PendingPause 2 then Paused 3, PendingCancel 4 then Canceled 5, with Finished last at 6.
	/// </summary>
	public enum AsyncOperationStatus
	{
		PendingStart,
		Started,
		PendingPause,
		Paused,
		PendingCancel,
		Canceled,
		Finished
	}
	public enum BackupType
	{
		Exe,
		Environment,
		Data
	}
	/// <summary>
	/// Members are declared out of numeric order and run from 1 to 9 with no zero member, so an
	/// unset value matches none of them. Code should compare by name, not by position in the list.
	/// </summary>
	public enum BasePositionSizing
	{
		OnAmountPerPosition = 4,
		OnAmountPerPositionInitialRisk = 5,
		OnInitialRisk = 1,
		OnParallelPositions = 2,
		OnParallelPositionsInitialRisk = 3,
		OnRiskAmountPerTrade = 6,
		OnRiskManagementOff = 7,
		OnParallelPositionsRiskAmount = 8,
		OnAmountPerPositionRiskAmount = 9
	}
	public enum BaseRiskSource
	{
		BuyingPower,
		CashValue
	}
	/// <summary>
	/// Ticks is 1 here but 0 in BreakEvenTickDifferenceType, because Risks takes 0. Casting a value
	/// between the two enums therefore shifts the meaning; map by name instead.
	/// </summary>
	public enum BreakEvenAfterNType : byte
	{
		Risks,
		Ticks,
		ATRs,
		Percents
	}
	/// <summary>
	/// Shares member names with BreakEvenAfterNType but lacks Risks, so Ticks is 0, ATRs 1 and
	/// Percents 2, each one lower than there.
	/// </summary>
	public enum BreakEvenTickDifferenceType : byte
	{
		Ticks,
		ATRs,
		Percents
	}
	public enum BrokerAccountType : byte
	{
		Unknown,
		Real,
		Demo
	}
	/// <summary>
	/// Add is 0, so an unset ChangeAction reads as Add.
	/// </summary>
	public enum ChangeAction
	{
		Add,
		Edit,
		Remove
	}
	/// <summary>
	/// Single bits name what changed on an instrument. All is -1, which sets every bit, so a
	/// HasFlag check for any member succeeds on All. Example: a tick size and point value change
	/// together gives 0x10 | 0x20 = 0x30.
	/// </summary>
	[Flags]
	public enum ChangedInstrumentProperties
	{

		All = -1,

		None = 0,

		InstrumentType = 1,

		Exchange = 2,

		Expiry = 4,

		MappedSymbol = 8,

		TickSize = 0x10,

		PointValue = 0x20,

		InfoProperties = 0x40
	}
	public enum ChartActionBarVisibility
	{
		Fixed,
		OpenOnClick,
		OpenOnMouseMove
	}
	public enum ChartBuySellAction : byte
	{
		Buy,
		Sell
	}
	public enum ChartComparedSerieStartingPoint
	{
		FirstVisible,
		FirstRequested
	}
	/// <summary>
	/// Values step by 50 from TrendLine (50) upward, with Label at 10 and Unknown at 9999. The
	/// numbers differ from DrawType, where TrendLine is 1, so the two cannot be cast into each
	/// other.
	/// </summary>
	public enum ChartDrawingObjectType
	{
		Unknown = 9999,
		Label = 10,
		TrendLine = 50,
		Ellipse = 100,
		SpeedLines = 150,
		GannFan = 200,
		FibonacciArcs = 350,
		FibonacciRetracements = 400,
		FibonacciFan = 450,
		FibonacciFanUp = 500,
		FibonacciFanDown = 550,
		FibonacciTimeZones = 600,
		TironeLevels = 650,
		QuadrantLines = 700,
		RaffRegression = 750,
		ErrorChannel = 800,
		Rectangle = 850,
		HorizontalLine = 900,
		VerticalLine = 950,
		AndrewsPitchfork = 1000,
		Arc = 1050,
		ArrowLine = 1100,
		Diamond = 1150,
		Dot = 1200,
		Ray = 1250,
		Square = 1300,
		FreeHand = 1350,
		TrendChannel = 1400,
		ArrowDown = 1450,
		ArrowUp = 1500,
		Region = 1550,
		TextFixed = 1600,
		Triangle = 1650,
		TriangleUp = 1700,
		TriangleDown = 1750,
		FibonacciProjections = 1800,
		Ruler = 1850,
		MirrorTrendLine = 1900,
		MirrorTrendLineProjection = 1950,
		ElliottWave = 2000,
		ArrowLeft = 2050,
		ArrowRight = 2100
	}
	public enum ChartMode
	{
		Standard,
		Public,
		PublicWithoutTrading
	}
	/// <summary>
	/// The underlying type is long because bits climb past 32: CandlesOnTop is 0x80000000 and
	/// TraderBarSettings 0x1000000000000. Candle is a composite: 0x800000000000 PartialCandleColor
	/// + 0x80000000000 CandleDistance + 0x40000000 CandleBorder + 0x20000000 CandleMinWidth +
	/// 0x100000 OutMarketCandleColor + 0x40 Bar3DStyle + 0x10 CandleColor = 0x880060100050.
	/// ActionBar (0x2000000000) is declared out of order but keeps its own bit.
	/// </summary>
	[Flags]
	public enum ChartTemplatePart : long
	{
		DateFont = 1L,
		PriceFont = 2L,
		BackColor = 4L,
		GradientBackColor = 8L,
		CandleColor = 0x10L,
		Bar3DStyle = 0x40L,
		ShowYGrid = 0x80L,
		ShowXGrid = 0x100L,
		GridXColor = 0x200L,
		GridYColor = 0x400L,
		ZoomFactor = 0x800L,
		BarType = 0x1000L,
		Indicators = 0x2000L,
		PriceStyle = 0x4000L,
		CursorType = 0x8000L,
		TradeMarkers = 0x10000L,
		Panels = 0x80000L,
		OutMarketCandleColor = 0x100000L,
		ChartFont = 0x200000L,
		ShowDayBreak = 0x400000L,
		DayBreakColor = 0x800000L,
		ShowSpreadLines = 0x1000000L,
		ShowSpreadMarkers = 0x2000000L,
		ShowTraderBars = 0x4000000L,
		GlobalDrawings = 0x8000000L,
		ShowBarTimer = 0x10000000L,
		CandleMinWidth = 0x20000000L,
		CandleBorder = 0x40000000L,
		CandlesOnTop = 0x80000000L,
		ShowPriceMarker = 0x100000000L,
		ShowPriceLine = 0x200000000L,
		PriceLinesColor = 0x400000000L,
		PriceAlertLines = 0x800000000L,
		ShowDrawings = 0x1000000000L,
		Candle = 0x880060100050L,
		QuickTraderSettings = 0x4000000000L,
		PriceScaleMode = 0x8000000000L,
		StopLines = 0x10000000000L,
		TradingPads = 0x20000000000L,
		TextRenderSettings = 0x40000000000L,
		CandleDistance = 0x80000000000L,
		OptionChainSettings = 0x100000000000L,

		PriceAxisColors = 0x200000000000L,

		TimeAxisColors = 0x400000000000L,

		PartialCandleColor = 0x800000000000L,

		ActionBar = 0x2000000000L,

		TraderBarSettings = 0x1000000000000L
	}
	/// <summary>
	/// Plain sequence, not flags: All is just value 0 and does not combine the other items.
	/// </summary>
	public enum ChartToolBarItem : byte
	{
		All,
		Instrument,
		TimeFrame,
		Multidata,
		PriceStyle,
		DrawingTools,
		Indicators,
		Strategies,
		AtPlusPlus,
		ZoomIn,
		ZoomOut,
		ShowAllHistory,
		Pointer,
		TradingMode,
		BarTimer,
		MarketData,
		OrdersTemplates,
		ChartTemplates,
		InstrumentList,
		Grid,
		QuoteLines,
		TradeVisualization,
		SaveAsImage,
		Print,
		ExportMsExcel,
		Colors,
		TradingPad,
		Dom
	}
	/// <summary>
	/// Stored as a byte. TradesWithLines is Trades | TradesLines = 3, and All = 3 | 4 | 8 = 15.
	/// Hidden is an alias of None, so both names are 0 and ToString on 0 may return either.
	/// </summary>
	[Flags]
	public enum ChartTradeMarkersViewMode : byte
	{
		None = 0,

		Trades = 1,

		TradesLines = 2,

		TradesWithLines = 3,

		Executions = 4,

		OrderTimeSpan = 8,

		All = TradesWithLines | Executions | OrderTimeSpan,

		Hidden = None
	}
	public enum ChartTradeSharingAction
	{
		ShareTrades,
		ShareATppTrades,
		ShareAnalysis,
		ShareToSocialMedia
	}
	/// <summary>
	/// Short, Long, Put and Call take the low four bits, and All is 0xF, covering only those four.
	/// The line bits from 0x10 to 0x80 lie outside All: All | StopLine is 0x1F, and a test for All
	/// says nothing about the line bits.
	/// </summary>
	[Flags]
	public enum ChartTraderBarTypeViewModes : byte
	{
		None = 0,

		Short = 1,

		Long = 2,

		Put = 4,

		Call = 8,

		All = 0xF,

		/// <summary>
		/// The line kinds a chart's trader bars show (ChartTemplateItem.ShowTraderBarTypes).
		/// </summary>
		StopLine = 0x10,

		EntryLine = 0x20,

		TargetLine = 0x40,

		OrderEntryLine = 0x80
	}
	public enum CloseStrategyReason
	{
		Send2Background,
		ForceClose
	}
	public enum CoreCloseMode
	{
		Default,
		Force,
		Immediate
	}
	public enum CoreType
	{
		Free,
		Base,
		Discovery,
		Centaurus,
		Andromeda,
		Galaxy,
		Universe,
		MTLite,
		Mercury,
		None
	}
	public enum CorrectionBarTypes
	{
		WithWideRangeBar,
		WithMidRangeBar,
		WithSolidBar,
		AnyHow
	}
	public enum Currencies
	{
		USD,
		EUR,
		GBP,
		JPY,
		AUD,
		CHF,
		CAD,
		HKD,
		AED,
		ALL,
		AMD,
		ANG,
		AOA,
		ARS,
		AWG,
		AZN,
		BAM,
		BBD,
		BDT,
		BGN,
		BHD,
		BIF,
		BMD,
		BND,
		BOB,
		BRL,
		BSD,
		BTN,
		BWP,
		BYR,
		BZD,
		CDF,
		CLP,
		CNY,
		COP,
		CRC,
		CUP,
		CVE,
		CYP,
		CZK,
		DJF,
		DKK,
		DOP,
		DZD,
		EEK,
		EGP,
		ETB,
		FJD,
		FKP,
		GEL,
		GHS,
		GIB,
		GMD,
		GNF,
		GTQ,
		GYD,
		GIP,
		HNL,
		HRK,
		HTG,
		HUF,
		IDR,
		ILS,
		INR,
		IQD,
		IRR,
		ISK,
		JMD,
		JOD,
		KES,
		KGS,
		KHR,
		KMF,
		KPW,
		KRW,
		KWD,
		KYD,
		KZT,
		LAK,
		LBP,
		LKR,
		LRD,
		LSL,
		LTL,
		LVL,
		LYD,
		MAD,
		MDL,
		MGA,
		MKD,
		MMK,
		MNT,
		MOP,
		MRO,
		MTL,
		MUR,
		MVR,
		MWK,
		MXN,
		MYR,
		MZN,
		NAD,
		NGN,
		NIO,
		NOK,
		NPR,
		NZD,
		OMR,
		PAB,
		PEN,
		PGK,
		PHP,
		PKR,
		PLN,
		PYG,
		QAR,
		ROL,
		RON,
		RSD,
		RUB,
		RWF,
		SAR,
		SBD,
		SCR,
		SDG,
		SEK,
		SGD,
		SHP,
		SIT,
		SLL,
		SOS,
		SRD,
		STD,
		SVC,
		SYP,
		SZL,
		THB,
		TJS,
		TMM,
		TND,
		TOP,
		TRY,
		TTD,
		TWD,
		TZS,
		UAH,
		UYU,
		UZS,
		VEF,
		VND,
		VUV,
		WST,
		XAF,
		XCD,
		XDR,
		XOF,
		XPF,
		YER,
		ZAR,
		ZMK,
		ZWR,
		Unknown,
		CNH,
		BTC,
		ETH,
		XRP,
		XEM,
		ETC,
		LTC,
		DASH,
		STRAT,
		XMR,
		BCN,
		XLM,
		GNT,
		WAVES,
		ZEC
	}
	/// <summary>
	/// The NoDuplicates variants pair each direction with dropping repeated entries, so order and
	/// uniqueness travel in one value.
	/// </summary>
	public enum DataSortOrder
	{
		Ascending,
		AscendingNoDuplicates,
		Descending,
		DescendingNoDuplicates
	}
	public enum DatafeedConnectionStatus
	{
		Connecting,
		Connected,
		Reconnecting,
		Disconnecting,
		Disconnected,
		ConnectionLost,
		// Logged in, the session not yet set up: it follows every other state (the Rithmic datafeed waits until
		// its status reaches it).
		Initialized,
		// Credentials sent, the service's answer not yet come (the challenge datafeed).
		WaitingLogin,
		// The service refused or failed the connection; the datafeed logs its reason.
		Error
	}
	public enum DatafeedHistoryPeriodicity
	{
		Tick,
		Second,
		Minute,
		Hour,
		Day,
		Week,
		Month,
		Volume,
		Range,
		Quarter,
		Year,
		HeikinAshi,
		Renko,
		LineBreak,
		Kagi,
		PointAndFigure,
		Custom,
		Reversal
	}
	/// <summary>
	/// RealTimeData is 0xE = Level1 2 + Level2 4 + TimeSales 8, leaving History (1) out. All is
	/// int.MaxValue, which sets every bit except the sign bit, so it also covers
	/// HistoricalDataRequests (16) and SimultaneousRequestsCount (32).
	/// </summary>
	[Flags]
	public enum DatafeedLimitTypes
	{

		RealTimeData = 0xE,

		All = int.MaxValue,

		None = 0,

		History = 1,

		Level1 = 2,

		Level2 = 4,

		TimeSales = 8,

		/// <summary>The datafeed's limit of historical data requests.</summary>
		HistoricalDataRequests = 16,

		/// <summary>The datafeed's limit of simultaneous requests.</summary>
		SimultaneousRequestsCount = 32
	}
	public enum DateRangeFilterType
	{
		Unknown,
		CreationTime,
		EntryTime,
		ExitTime,
		LastChange,
		Off,
		Custom,
		ByTime,
		Open,
		Closed,
		ByOpenTime,
		ByLastChangeTime,
		Last60Days,
		Last6Months,
		Last12Months,
		All
	}
	public enum Directions
	{
		WithTheDailyBar,
		ShortOnly,
		LongOnly,
		LongAndShort,
		ShortWithTheDailyBar,
		LongWithTheDailyBar
	}
	public enum DisplayNameContext
	{
		General,
		Chart,
		List
	}
	/// <summary>
	/// Numbered sequentially from TextObject 0 and holding TimeAlert, which ChartDrawingObjectType
	/// lacks. Values match ChartDrawingObjectType only by name.
	/// </summary>
	public enum DrawType
	{
		TextObject,
		TrendLine,
		Ellipse,
		SpeedLine,
		GannFan,
		FibonacciArcs,
		FibonacciRetracement,
		FibonacciFan,
		FibonacciTimeZones,
		TironeLevels,
		QuadrantLines,
		RaffRegression,
		ErrorChannel,
		Rectangle,
		HorizontalLine,
		VerticalLine,
		AndrewPitchfork,
		Arc,
		ArrowLine,
		Diamond,
		Dot,
		Ray,
		Square,
		Freehand,
		TrendChannel,
		ArrowDown,
		ArrowUp,
		Region,
		TextFixed,
		Triangle,
		TriangleUp,
		TriangleDown,
		FibonacciProjections,
		TimeAlert
	}
	public enum EnvironmentType
	{
		Normal,
		VappX
	}
	public enum EscortMode
	{
		Entry,
		Stop,
		Target,
		All
	}
	public enum Exchanges
	{
		Nasdaq,
		Nyse,
		Liffe,
		Globex,
		Lse,
		Eurex,
		Eurexsw,
		Xetra,
		Ace,
		Aeb,
		Aex,
		Amex,
		Amsterdam,
		Antwerpen,
		Arca,
		Asx,
		Athens,
		Australian,
		Bangkok,
		Barcelona,
		Beirut,
		Belfox,
		Berlin,
		Bern,
		Bm,
		Bombay,
		Box,
		Brokertec,
		Brussels,
		Brut,
		Bse,
		Btrade,
		Budapest,
		Buenosaires,
		Bvme,
		Bzx,
		Caes,
		Caracas,
		Cboe,
		Cbot,
		Cde,
		Cfe,
		Cfdgb,
		Cfdeu,
		Cfdau,
		Cfdus,
		Chenzhen,
		Clearport,
		Cme,
		Colombo,
		Default,
		DJIndices,
		Dublin,
		Duesseldorf,
		Ecbot,
		Eurexus,
		Euronext,
		Forex,
		Frankfurt,
		Fromyahoo,
		Fta,
		Fukuoka,
		Hamburg,
		Hannover,
		Harare,
		Helsinki,
		Hkex,
		Hkfe,
		Hongkong,
		Ibideal,
		Ibidealpro,
		Ibtmbr,
		Ibvwap,
		Ice,
		Iceeurope,
		Idem,
		Inca,
		India,
		Ipe,
		Ise,
		Island,
		ISMA,
		Istanbul,
		Jakarta,
		Johannesbourg,
		Kairo,
		Kalkutta,
		Karatschi,
		Kiev,
		Kopenhagen,
		Kse,
		Kualalumpur,
		Kyoto,
		Liffecommodities,
		Lille,
		Lissabon,
		Luxembourg,
		Lyon,
		Lssf,
		Madras,
		Madrid,
		Manila,
		Marseille,
		Matif,
		Me,
		Medellin,
		Meff,
		Mexicocity,
		Milano,
		Monep,
		Moscow,
		Munich,
		Nagoya,
		Nantes,
		Nasdaqjapan,
		Nasdaqnm,
		Nasdaqomx,
		Nasdaqotc,
		Nasdaqsmalcap,
		Ncm,
		Ngm,
		Nnm,
		NQIndices,
		Nqlx,
		Nscm,
		Nse,
		Nybot,
		Nymex,
		Nyseliffe,
		Oes,
		One,
		Oms,
		Opra,
		Osaka,
		Ose,
		Oslo,
		Otcbb,
		Paris,
		Pcx,
		Phlx,
		Prague,
		Pse,
		Redi,
		Riodejaneiro,
		Santiagodc,
		Saopaulo,
		Sapporo,
		Sbf,
		Sdot,
		Seoul,
		Sfb,
		Sfe,
		Sfx,
		Sgx,
		Shanghai,
		Singapore,
		Snfe,
		Soes,
		Stockholm,
		Stuttgart,
		Swb,
		Swx,
		Sydney,
		Taipei,
		Telaviv,
		Tokyo,
		Tse,
		Tsx,
		Tsxv,
		Tunis,
		Unknown,
		Vienna,
		Vilnius,
		Virtx,
		Warschau,
		Wellington,
		Xcfd,
		Comex,
		Xcfdib,
		Xcfdxopenhub,
		Xcfdfxcm,
		Xcfddukascopy,
		Xcfdrjob,
		Xcfdlmax,
		Bats,
		Chix,
		Batsen,
		Batsde,
		Batses,
		Batsch,
		Chixen,
		Chixde,
		Chixes,
		Chixch,
		Chixau,
		Chixj,
		Chixx,
		Byx,
		IceEuropeSoft,
		CFD1,
		CFD2,
		CFD3,
		CFD4,
		CFD5,
		CFD6,
		CFD7,
		CFD8,
		CFD9,
		CFD10,
		BITFINEX,
		CoinBase,
		Bitstamp,
		Kraken,
		Gemini,
		CEXIO,
		LAKEBTC,
		HitBTC,
		OKCoin,
		Coinfloor,
		Coinmarketcap,
		Mcx,
		Mgex,
		Mx,
		Ode,
		Shfe,
		Tfx,
		SMFE
	}
	public enum ExternalAccountRequestField
	{
		Title,
		FirstName,
		LastName,
		Email,
		Country,
		City,
		Address,
		Zip,
		Password
	}
	public enum FinancialPeriod
	{
		None,
		Quarter,
		Year,
		TwelveMonths
	}
	/// <summary>
	/// Stored as a byte; both fixed flags together give 3.
	/// </summary>
	[Flags]
	public enum FixedInputParameters : byte
	{
		None = 0,

		FixedInstrument = 1,

		FixedTimeFrame = 2
	}
	public enum GalleryChartGroupMode
	{
		Default,
		SingleInstrument
	}
	public enum GetQuotesMethod
	{
		Last,
		Ask,
		Bid
	}
	public enum GlobalAction
	{
		FlattenAll,
		LockApplication,
		Compile,
		ReloadConnectedDatafeedsData,
		OpenChat,
		OpenSharedData,
		OpenOffices,
		OpenWorkshops
	}
	public enum GuiSettingsCategory
	{
		Default,
		Environment,
		Options,
		Chart,
		FinancialCalendar,
		History,
		Marketplace,
		ATpp,
		ActionBar,
		Alerts,
		ZendaRia,
		SetupEscort,
		ConditionEscort,
		TvStreams,
		Watch
	}
	public enum GuiStyles
	{
		Office2007Blue,
		Royal,
		Office2007Aqua,
		WindowsDefault,
		WindowsVista,
		Ocean,
		Arctic
	}
	public enum HistoryRequestAccuracyKind
	{
		Exact,
		Unimportant
	}
	/// <summary>
	/// BarsCount 1, DaysBack 2 and DateRange 4 equal their bits in HistoryRequestKinds, so those
	/// three convert to the flag type by value. Update (5) and History (6) do not: cast, 5 would
	/// read as BarsCount | DateRange. No member has the value 3.
	/// </summary>
	public enum HistoryRequestKind
	{
		Indefinite,
		BarsCount,
		DaysBack,
		DateRange = 4,
		/// <summary>
		/// The latest bars up to now, for real-time updates.
		/// </summary>
		Update,
		/// <summary>
		/// Bars older than those already loaded.
		/// </summary>
		History
	}
	/// <summary>
	/// Days is 6 = DaysBack | DateRange, and All is 7, the union of all three kinds.
	/// </summary>
	[Flags]
	public enum HistoryRequestKinds
	{
		BarsCount = 1,
		DaysBack = 2,
		DateRange = 4,
		Days = 6,
		All = 7
	}
	/// <summary>
	/// Extends the read-only count and indexer contract with Contains and IndexOf, which take an
	/// item rather than a position.
	/// </summary>
	public interface IATCollection<T> : IATSimpleCollection<T>, IEnumerable<T>, IEnumerable
	{
		bool Contains(T item);

		int IndexOf(T item);
	}
	/// <summary>
	/// Indexed by barsAgo rather than a plain position, with Set(barsAgo, color) offered beside the
	/// indexer's setter.
	/// </summary>
	public interface IATColors
	{
		int Count
		{
			get;
		}

		Color this[int barsAgo]
		{
			get;
			set;
		}

		void Set(int barsAgo, Color color);
	}
	/// <summary>
	/// Read-only access: a Count and a get-only indexer, with no add, remove or enumeration of its
	/// own.
	/// </summary>
	public interface IATSimpleCollection<T>
	{
		int Count
		{
			get;
		}

		T this[int index]
		{
			get;
		}
	}

	/// <summary>
	/// Most members are read-only; FAProfile is the only settable property. Per-account values come
	/// either through the typed properties or through GetValue, GetValueInDisplayCurrency and
	/// GetMoney keyed by AccountItem. Free-form string tags are kept by key through GetTagValue and
	/// SetTagValue.
	/// </summary>
	public interface IAccount
	{
		int Id
		{
			get;
		}

		string Name
		{
			get;
		}

		string Broker
		{
			get;
		}

		IInstrumentsFilter InstrumentsFilter
		{
			get;
		}

		IInstrumentsFilter InstrumentsFilter4Trade
		{
			get;
		}

		AccountType AccountType
		{
			get;
		}

		BrokerAccountType BrokerAccountType
		{
			get;
		}

		AccountConnection AccountConnection
		{
			get;
		}

		Currencies Currency
		{
			get;
		}

		bool IsSimulation
		{
			get;
		}

		string FAProfile
		{
			get;
			set;
		}

		bool IsMaster
		{
			get;
		}

		bool IsDefault
		{
			get;
		}

		bool AddPositions2BuyingPower
		{
			get;
		}

		double BuyingPower
		{
			get;
		}

		double CashValue
		{
			get;
		}

		double RealizedProfitLoss
		{
			get;
		}

		double DailyProfitLoss
		{
			get;
		}

		double AvailableMargin
		{
			get;
		}

		bool IsLoadDataCompleted
		{
			get;
		}

		DateTime LastConnected
		{
			get;
		}

		IDatafeed Datafeed
		{
			get;
		}

		/// <summary>
		/// Takes the trading manager as an argument, so the answer is not a fixed property of the
		/// account alone.
		/// </summary>
		bool IsFAAccount(ITradingManager tm);

		double GetValue(AccountItem accountItem);

		double GetValueInDisplayCurrency(AccountItem accountItem);

		MoneyHandler.Money GetMoney(AccountItem accountItem);

		string GetTagValue(string key);

		void SetTagValue(string key, string tag);

		/// <summary>
		/// An overload taking a string, separate from object.Equals, so comparing an account with a
		/// string does not go through reference or object equality.
		/// </summary>
		bool Equals(string account);
	}
	/// <summary>
	/// Owns account connections and datafeed providers, shows the connection and creation dialogs,
	/// and raises AccountConnectionsChanged.
	/// </summary>
	public interface IAccountManager : IPlugin
	{
		IEnumerable<AccountConnection> AccountConnections
		{
			get;
		}

		IEnumerable<IDatafeedManager> AvailableDatafeedProviders
		{
			get;
		}

		IEnumerable<IDatafeedManager> ActiveDatafeedProviders
		{
			get;
		}

		AccountConnection GetAccountConnection(string connectionName, InstrumentType instrumentType);

		/// <summary>
		/// Three selectors combine here: a set of connections, connectedOnly and activeBrokers
		/// flags.
		/// </summary>
		IEnumerable<IAccount> GetAllAccounts(IEnumerable<AccountConnection> accountConnections, bool isConnectedOnly, bool isActiveBrokers);

		IEnumerable<IAccount> GetAccounts(AccountConnection accountConnection, bool recentOnly);

		/// <summary>
		/// Looks up an account by instrument; the any and connectedOnly flags widen or narrow which
		/// accounts qualify.
		/// </summary>
		IAccount GetAccount(IInstrument instrument, bool any, bool connectedOnly);

		IAccount GetAccount(string accountName);

		void ShowAccountConnectionsWindow();

		/// <summary>
		/// The two overloads share autoImportMappings (false by default) and optional window
		/// settings (null by default). The second also takes a datafeed manager and name to start
		/// the dialog from.
		/// </summary>
		AccountConnection ShowConnectionCreateDialog(bool autoImportMappings = false, CreateWindowSettings windowSettings = null);

		AccountConnection ShowConnectionCreateDialog(IDatafeedManager dfManager, string name, bool autoImportMappings = false, CreateWindowSettings windowSettings = null);

		void ReloadAccountConnections();

		void Save(AccountConnection accountConnection);

		void SaveNewConnection(AccountConnection accountConnection);

		void Remove(AccountConnection connectionToRemove);

		event EventHandler<EventArgs> AccountConnectionsChanged;

		IControlHost CreateRequestDemoAccountControlHost();
	}
	/// <summary>
	/// An enumerable account set with lookups by name, instrument or numeric Id and an Exists check
	/// that takes an account object.
	/// </summary>
	public interface IAccounts : IEnumerable<IAccount>, IEnumerable
	{
		IAccount GetAccountByName(string name);

		IAccount GetAccountByInstrument(IInstrument instrument);

		IAccount GetAccountById(int id);

		bool Exists(IAccount ac);
	}
}
