using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.CommonResources;
using ValbeZa.UserCode;
using Range=ValbeZa.Custom.Range;
using System.Linq;
using System.Runtime.CompilerServices;

namespace ValbeZa.Custom
{
	/// <summary>
	/// A class for strategy implementation inherited from <see cref="StrategyBase"/> class.
	/// </summary>
	/// <remarks>
	/// How to get value of indicator (step by step):
	/// <br></br>
	/// 1) Enter Indicator.Myindicator. and type in C# Editor (don't worry you will get IntelliSense in C# Editor);
	/// <br></br>
	/// 2) Choose that method that you need;
	/// <br></br>
	/// 3) Enter parameters for this method (IntelliSense hint will guide you);
	/// <br></br>
	/// 4) Enter C# code in Strategy Editor like this:
	/// <br></br>
	/// </remarks>
	/// <code>
	/// Color MyColor = Color.Empty;
	/// MyColor = Indicator.Myindicator.myValue(Input, 14, Color.Red);
	/// if (MyColor == Color.Red)
	///    Color = Color.Yellow;
	/// </code>
	public abstract class Strategy:StrategyBase
	{
		/// <summary>
		/// Backing field for the EmptyIndicator property below; neither member is read by any
		/// access method in this class.
		/// </summary>
		private EmptyIndicator emptyIndicator;

		/// <summary>
		/// Each indicator has a pair of access methods: one without a data series and one whose
		/// first parameter is the input series. Keep the two overloads' settings in the same order
		/// so that strategy code can add or drop the input argument without reordering the rest.
		/// </summary>
		public RangeIndicator RangeIndicator(int period)
		{
			return null;
		}

		/// <summary>
		/// Range indicator 
		/// </summary>
		public RangeIndicator RangeIndicator(IDataSeries input, int period)
		{
			return null;
		}

		/// <summary>
		/// Calculate rel. performance of the current bar close to another instrument close
		/// </summary>
		public RelativePerformance RelativePerformance(IInstrument relativeInstrument)
		{
			return null;
		}

		/// <summary>
		/// Calculate rel. performance of the current bar close to another instrument close
		/// </summary>
		public RelativePerformance RelativePerformance(IDataSeries input, IInstrument relativeInstrument)
		{
			return null;
		}

		private EmptyIndicator EmptyIndicator
		{
			get { return null; }
		}

		public override void Dispose()
		{
		}

		public StdDev StdDev(int period)
		{
			return null;
		}

		public StdDev StdDev(IDataSeries input, int period)
		{
			return null;
		}

		public Bollinger Bollinger(double numStdDev, int period)
		{
			return null;
		}

		public Bollinger Bollinger(IDataSeries input, double numStdDev, int period)
		{
			return null;
		}

		/// <summary>
		/// The calculation mode is optional and defaults to CalcMode.Eod, so a call with no
		/// arguments selects that mode.
		/// </summary>
		public PriorDayOHLC PriorDayOHLC(PriorDayOHLC.CalcMode calculationMode = ValbeZa.Custom.PriorDayOHLC.CalcMode.Eod)
		{
			return null;
		}

		/// <summary>
		/// Same default as the overload without an input series: CalcMode.Eod when no mode is
		/// passed.
		/// </summary>
		public PriorDayOHLC PriorDayOHLC(IDataSeries input, PriorDayOHLC.CalcMode calculationMode = ValbeZa.Custom.PriorDayOHLC.CalcMode.Eod)
		{
			return null;
		}

		public CurrentDayOHL CurrentDayOHL()
		{
			return null;
		}

		public CurrentDayOHL CurrentDayOHL(IDataSeries input)
		{
			return null;
		}

		public ATR ATR(int period)
		{
			return null;
		}

		public ATR ATR(IDataSeries input, int period)
		{
			return null;
		}

		public SMA SMA(int period)
		{
			return null;
		}

		public SMA SMA(IDataSeries input, int period)
		{
			return null;
		}

		public EMA EMA(int period)
		{
			return null;
		}

		public EMA EMA(IDataSeries input, int period)
		{
			return null;
		}

		public Swing Swing(int strength)
		{
			return null;
		}

		public Swing Swing(IDataSeries input, int strength)
		{
			return null;
		}

		public ADX ADX(int period)
		{
			return null;
		}

		public ADX ADX(IDataSeries input, int period)
		{
			return null;
		}

		/// <summary>
		/// The moving-average type is optional and defaults to KeltnerChannelMaType.SMA. Any
		/// default added later has to match the one on the input-series overload.
		/// </summary>
		public KeltnerChannel KeltnerChannel(double offsetMultiplier, int period, KeltnerChannelMaType maType = KeltnerChannelMaType.SMA)
		{
			return null;
		}

		/// <summary>
		/// Defaults to KeltnerChannelMaType.SMA, matching the overload without an input series.
		/// </summary>
		public KeltnerChannel KeltnerChannel(IDataSeries input, double offsetMultiplier, int period, KeltnerChannelMaType maType = KeltnerChannelMaType.SMA)
		{
			return null;
		}

		public LinReg LinReg(int period)
		{
			return null;
		}

		public LinReg LinReg(IDataSeries input, int period)
		{
			return null;
		}

		/// <summary>
		/// Takes two settings, the period and then the smoothing length. Both overloads keep that
		/// order.
		/// </summary>
		public RSI RSI(int period, int smooth)
		{
			return null;
		}

		public RSI RSI(IDataSeries input, int period, int smooth)
		{
			return null;
		}

		/// <summary>
		/// This indicator calculates volume weighted average price
		/// </summary>
		public VWAP VWAP()
		{
			return null;
		}

		/// <summary>
		/// This indicator calculates volume weighted average price
		/// </summary>
		public VWAP VWAP(IDataSeries input)
		{
			return null;
		}

		/// <summary>
		/// The settings run periodD, then periodK, then smooth. That differs from StochasticsFast,
		/// which runs periodD then periodK with no smoothing, so check the argument order when
		/// switching between the two.
		/// </summary>
		public Stochastics Stochastics(int periodD, int periodK, int smooth)
		{
			return null;
		}

		public Stochastics Stochastics(IDataSeries input, int periodD, int periodK, int smooth)
		{
			return null;
		}

		public Darvas Darvas()
		{
			return null;
		}

		public Darvas Darvas(IDataSeries input)
		{
			return null;
		}

		public Range Range()
		{
			return null;
		}

		public Range Range(IDataSeries input)
		{
			return null;
		}

		public Momentum Momentum(int period)
		{
			return null;
		}

		public Momentum Momentum(IDataSeries input, int period)
		{
			return null;
		}

		public ADL ADL()
		{
			return null;
		}

		public ADL ADL(IDataSeries input)
		{
			return null;
		}

		public ADXR ADXR(int interval, int period)
		{
			return null;
		}

		public ADXR ADXR(IDataSeries input, int interval, int period)
		{
			return null;
		}

		public APZ APZ(double bandPct, int period)
		{
			return null;
		}

		public APZ APZ(IDataSeries input, double bandPct, int period)
		{
			return null;
		}

		public Aroon Aroon(int period)
		{
			return null;
		}

		public Aroon Aroon(IDataSeries input, int period)
		{
			return null;
		}

		public AroonOscillator AroonOscillator(int period)
		{
			return null;
		}

		public AroonOscillator AroonOscillator(IDataSeries input, int period)
		{
			return null;
		}

		public BOP BOP(int smooth)
		{
			return null;
		}

		public BOP BOP(IDataSeries input, int smooth)
		{
			return null;
		}

		public BuySellPressure BuySellPressure()
		{
			return null;
		}

		public BuySellPressure BuySellPressure(IDataSeries input)
		{
			return null;
		}

		public BuySellVolume BuySellVolume()
		{
			return null;
		}

		public BuySellVolume BuySellVolume(IDataSeries input)
		{
			return null;
		}

		public CCI CCI(int period)
		{
			return null;
		}

		public CCI CCI(IDataSeries input, int period)
		{
			return null;
		}

		public ChaikinMoneyFlow ChaikinMoneyFlow(int period)
		{
			return null;
		}

		public ChaikinMoneyFlow ChaikinMoneyFlow(IDataSeries input, int period)
		{
			return null;
		}

		public ChaikinOscillator ChaikinOscillator(int fast, int slow)
		{
			return null;
		}

		public ChaikinOscillator ChaikinOscillator(IDataSeries input, int fast, int slow)
		{
			return null;
		}

		public CMO CMO(int period)
		{
			return null;
		}

		public CMO CMO(IDataSeries input, int period)
		{
			return null;
		}

		public ConstantLines ConstantLines(double line1Value, double line2Value, double line3Value, double line4Value)
		{
			return null;
		}

		public ConstantLines ConstantLines(IDataSeries input, double line1Value, double line2Value, double line3Value, double line4Value)
		{
			return null;
		}

		public DM DM(int period)
		{
			return null;
		}

		public DM DM(IDataSeries input, int period)
		{
			return null;
		}

		public DMI DMI(int period)
		{
			return null;
		}

		public DMI DMI(IDataSeries input, int period)
		{
			return null;
		}

		public DMIndex DMIndex(int smooth)
		{
			return null;
		}

		public DMIndex DMIndex(IDataSeries input, int smooth)
		{
			return null;
		}

		/// <summary>
		/// Donchian channel indicator
		/// </summary>
		public DonchianChannel DonchianChannel(int period)
		{
			return null;
		}

		/// <summary>
		/// Donchian channel indicator
		/// </summary>
		public DonchianChannel DonchianChannel(IDataSeries input, int period)
		{
			return null;
		}

		/// <summary>
		/// Donchian channel indicator
		/// </summary>
		public DonchianChannel DonchianChannel(IDataSeries input, int period, DonchianChannelMode mode)
		{
			return null;
		}

		/// <summary>
		/// Ease of Movement indicator
		/// </summary>
		public EaseOfMovement EaseOfMovement(int smoothing, int volumeDivisor)
		{
			return null;
		}

		/// <summary>
		/// Ease of Movement indicator
		/// </summary>
		public EaseOfMovement EaseOfMovement(IDataSeries input, int smoothing, int volumeDivisor)
		{
			return null;
		}

		/// <summary>
		/// Fisher Transform indicator
		/// </summary>
		public FisherTransform FisherTransform(int period)
		{
			return null;
		}

		/// <summary>
		/// Fisher Transform indicator
		/// </summary>
		public FisherTransform FisherTransform(IDataSeries input, int period)
		{
			return null;
		}

		public TSF TSF(int forecast, int period)
		{
			return null;
		}

		public TSF TSF(IDataSeries input, int forecast, int period)
		{
			return null;
		}

		/// <summary>
		/// Forecast Oscillator indicator
		/// </summary>
		public FOSC FOSC(int period)
		{
			return null;
		}

		/// <summary>
		/// Forecast Oscillator indicator
		/// </summary>
		public FOSC FOSC(IDataSeries input, int period)
		{
			return null;
		}

		public WMA WMA(int period)
		{
			return null;
		}

		public WMA WMA(IDataSeries input, int period)
		{
			return null;
		}

		public HMA HMA(int period)
		{
			return null;
		}

		public HMA HMA(IDataSeries input, int period)
		{
			return null;
		}

		public KAMA KAMA(int fast, int period, int slow)
		{
			return null;
		}

		public KAMA KAMA(IDataSeries input, int fast, int period, int slow)
		{
			return null;
		}

		public KeyReversalDown KeyReversalDown(int period)
		{
			return null;
		}

		public KeyReversalDown KeyReversalDown(IDataSeries input, int period)
		{
			return null;
		}

		public KeyReversalUp KeyReversalUp(int period)
		{
			return null;
		}

		public KeyReversalUp KeyReversalUp(IDataSeries input, int period)
		{
			return null;
		}

		public MACD MACD(int fast, int slow, int smooth)
		{
			return null;
		}

		public MACD MACD(IDataSeries input, int fast, int slow, int smooth)
		{
			return null;
		}

		public MAMA MAMA(double fastLimit, double slowLimit)
		{
			return null;
		}

		public MAMA MAMA(IDataSeries input, double fastLimit, double slowLimit)
		{
			return null;
		}

		public MFI MFI(int period)
		{
			return null;
		}

		public MFI MFI(IDataSeries input, int period)
		{
			return null;
		}

		public NBarsDown NBarsDown(int barCount, bool barDown, bool lowerHigh, bool lowerLow)
		{
			return null;
		}

		public NBarsDown NBarsDown(IDataSeries input, int barCount, bool barDown, bool lowerHigh, bool lowerLow)
		{
			return null;
		}

		public NBarsUp NBarsUp(int barCount, bool barUp, bool higherHigh, bool higherLow)
		{
			return null;
		}

		public NBarsUp NBarsUp(IDataSeries input, int barCount, bool barUp, bool higherHigh, bool higherLow)
		{
			return null;
		}

		public OBV OBV()
		{
			return null;
		}

		public OBV OBV(IDataSeries input)
		{
			return null;
		}

		public ParabolicSAR ParabolicSAR(double acceleration, double accelerationMax, double accelerationStep)
		{
			return null;
		}

		public ParabolicSAR ParabolicSAR(IDataSeries input, double acceleration, double accelerationMax, double accelerationStep)
		{
			return null;
		}

		public PPO PPO(int fast, int slow, int smooth)
		{
			return null;
		}

		public PPO PPO(IDataSeries input, int fast, int slow, int smooth)
		{
			return null;
		}

		public PriceAlert PriceAlert(double price, bool showTriggerLine)
		{
			return null;
		}

		public PriceAlert PriceAlert(IDataSeries input, double price, bool showTriggerLine)
		{
			return null;
		}

		public PriceOscillator PriceOscillator(int fast, int slow, int smooth)
		{
			return null;
		}

		public PriceOscillator PriceOscillator(IDataSeries input, int fast, int slow, int smooth)
		{
			return null;
		}

		public RIND RIND(int periodQ, int smooth)
		{
			return null;
		}

		public RIND RIND(IDataSeries input, int periodQ, int smooth)
		{
			return null;
		}

		public ROC ROC(int period)
		{
			return null;
		}

		public ROC ROC(IDataSeries input, int period)
		{
			return null;
		}

		public RSS RSS(int eMA1, int eMA2, int length)
		{
			return null;
		}

		public RSS RSS(IDataSeries input, int eMA1, int eMA2, int length)
		{
			return null;
		}

		public RVI RVI(int period)
		{
			return null;
		}

		public RVI RVI(IDataSeries input, int period)
		{
			return null;
		}

		public StdError StdError(int period)
		{
			return null;
		}

		public StdError StdError(IDataSeries input, int period)
		{
			return null;
		}

		public StochasticsFast StochasticsFast(int periodD, int periodK)
		{
			return null;
		}

		public StochasticsFast StochasticsFast(IDataSeries input, int periodD, int periodK)
		{
			return null;
		}

		public StochRSI StochRSI(int period)
		{
			return null;
		}

		public StochRSI StochRSI(IDataSeries input, int period)
		{
			return null;
		}

		public TEMA TEMA(int period)
		{
			return null;
		}

		public TEMA TEMA(IDataSeries input, int period)
		{
			return null;
		}

		public TMA TMA(int period)
		{
			return null;
		}

		public TMA TMA(DataSeries input, int period)
		{
			return null;
		}

		public TRIX TRIX(int period, int signalPeriod)
		{
			return null;
		}

		public TRIX TRIX(IDataSeries input, int period, int signalPeriod)
		{
			return null;
		}

		public TSI TSI(int fast, int slow)
		{
			return null;
		}

		public TSI TSI(IDataSeries input, int fast, int slow)
		{
			return null;
		}

		public UltimateOscillator UltimateOscillator(int fast, int intermediate, int slow)
		{
			return null;
		}

		public UltimateOscillator UltimateOscillator(IDataSeries input, int fast, int intermediate, int slow)
		{
			return null;
		}

		public VMA VMA(int period, int volatilityPeriod)
		{
			return null;
		}

		public VMA VMA(IDataSeries input, int period, int volatilityPeriod)
		{
			return null;
		}

		public VOL VOL()
		{
			return null;
		}

		public VOL VOL(IDataSeries input)
		{
			return null;
		}

		public VOLMA VOLMA(int period)
		{
			return null;
		}

		public VOLMA VOLMA(IDataSeries input, int period)
		{
			return null;
		}

		public VolumeOscillator VolumeOscillator(int fast, int slow)
		{
			return null;
		}

		public VolumeOscillator VolumeOscillator(IDataSeries input, int fast, int slow)
		{
			return null;
		}

		public VolumeUpDown VolumeUpDown()
		{
			return null;
		}

		public VolumeUpDown VolumeUpDown(IDataSeries input)
		{
			return null;
		}

		public VROC VROC(int period, int smooth)
		{
			return null;
		}

		public VROC VROC(IDataSeries input, int period, int smooth)
		{
			return null;
		}

		public VWMA VWMA(int period)
		{
			return null;
		}

		public VWMA VWMA(IDataSeries input, int period)
		{
			return null;
		}

		public WilliamsR WilliamsR(int period)
		{
			return null;
		}

		public WilliamsR WilliamsR(IDataSeries input, int period)
		{
			return null;
		}

		public HighestHighIndex HighestHighIndex(int barsBack)
		{
			return null;
		}

		public HighestHighIndex HighestHighIndex(IDataSeries input, int barsBack)
		{
			return null;
		}

		public HighestHighPrice HighestHighPrice(int barsBack)
		{
			return null;
		}

		public HighestHighPrice HighestHighPrice(IDataSeries input, int barsBack)
		{
			return null;
		}

		public LowestLowIndex LowestLowIndex(int barsBack)
		{
			return null;
		}

		public LowestLowIndex LowestLowIndex(IDataSeries input, int barsBack)
		{
			return null;
		}

		public LowestLowPrice LowestLowPrice(int barsBack)
		{
			return null;
		}

		public LowestLowPrice LowestLowPrice(IDataSeries input, int barsBack)
		{
			return null;
		}

		/// <summary>
		/// The range is optional and defaults to PivotPointsRange.Day. The mode has no default and
		/// must always be passed.
		/// </summary>
		public PivotPoints PivotPoints(PivotPointsMode mode, PivotPointsRange range = PivotPointsRange.Day)
		{
			return null;
		}

		/// <summary>
		/// Defaults to PivotPointsRange.Day, matching the overload without an input series.
		/// </summary>
		public PivotPoints PivotPoints(IDataSeries input, PivotPointsMode mode, PivotPointsRange range = PivotPointsRange.Day)
		{
			return null;
		}

		/// <summary>
		/// BBWidth has two shapes: deviation and period only, or those two plus an averaging length
		/// and a divider. The input-series forms mirror both shapes in the same order.
		/// </summary>
		public BBWidth BBWidth(double stdDev, int period)
		{
			return null;
		}

		public BBWidth BBWidth(double numStdDev, int period, int average, double divider)
		{
			return null;
		}

		public BBWidth BBWidth(IDataSeries input, double stdDev, int period)
		{
			return null;
		}

		public BBWidth BBWidth(IDataSeries input, double numStdDev, int period, int average, double divider)
		{
			return null;
		}

		public BBBreakOutSpeed BBBreakOutSpeed(double bandsDeviation, int bandsPeriod, int signalSize)
		{
			return null;
		}

		public BBBreakOutSpeed BBBreakOutSpeed(IDataSeries input, double bandsDeviation, int bandsPeriod, int signalSize)
		{
			return null;
		}

		public BollingerPercentB BollingerPercentB(double stdDev, int period)
		{
			return null;
		}

		public BollingerPercentB BollingerPercentB(IDataSeries input, double stdDev, int period)
		{
			return null;
		}

		public OutsideBar OutsideBar()
		{
			return null;
		}

		public OutsideBar OutsideBar(IDataSeries input)
		{
			return null;
		}

		/// <summary>
		/// DoubleStochastics offers one, three or five settings without an input series: period
		/// alone; period, mode and the first EMA period; or all of these plus the second EMA
		/// period. Only the full five-setting form has an input-series overload.
		/// </summary>
		public DoubleStochastics DoubleStochastics(int period, DoubleStochasticsMode mode, int eMAPeriod1, int eMAPeriod2)
		{
			return null;
		}

		/// <summary>
		/// Double stochastics indicator.
		/// </summary>
		public DoubleStochastics DoubleStochastics(int period)
		{
			return null;
		}

		/// <summary>
		/// Double Stochastics indicator.
		/// </summary>
		public DoubleStochastics DoubleStochastics(int period, DoubleStochasticsMode mode, int eMAPeriod1)
		{
			return null;
		}

		/// <summary>
		/// Double stochastics indicator.
		/// </summary>
		public DoubleStochastics DoubleStochastics(IDataSeries input, int period, DoubleStochasticsMode mode, int eMAPeriod1, int eMAPeriod2)
		{
			return null;
		}

		public RSL RSL(int period)
		{
			return null;
		}

		public RSL RSL(IDataSeries input, int period)
		{
			return null;
		}

		public PriorDayOHLCext PriorDayOHLCext(bool includeWeekend)
		{
			return null;
		}

		public PriorDayOHLCext PriorDayOHLCext(IDataSeries input, bool includeWeekend)
		{
			return null;
		}

		/// <summary>
		/// Daily performance indicator
		/// </summary>
		public DailyPerformance DailyPerformance(DailyPerformanceReference reference, DailyPerformanceCalculationMode mode, int daysAgo)
		{
			return null;
		}

		/// <summary>
		/// Daily performance indicator
		/// </summary>
		public DailyPerformance DailyPerformance(IDataSeries input, DailyPerformanceReference reference, DailyPerformanceCalculationMode mode, int daysAgo)
		{
			return null;
		}

		public ChaikinVolatility ChaikinVolatility(int period)
		{
			return null;
		}

		public ChaikinVolatility ChaikinVolatility(IDataSeries input, int period)
		{
			return null;
		}

		public DEMA DEMA(int period)
		{
			return null;
		}

		public DEMA DEMA(IDataSeries input, int period)
		{
			return null;
		}

		public HilbertTransform HilbertTransform(int wMAPeriods)
		{
			return null;
		}

		public HilbertTransform HilbertTransform(IDataSeries input, int wMAPeriods)
		{
			return null;
		}

		public HomodyneDiscriminator HomodyneDiscriminator()
		{
			return null;
		}

		public HomodyneDiscriminator HomodyneDiscriminator(IDataSeries input)
		{
			return null;
		}

		public LinRegIntercept LinRegIntercept(int period)
		{
			return null;
		}

		public LinRegIntercept LinRegIntercept(IDataSeries input, int period)
		{
			return null;
		}

		public LinRegSlope LinRegSlope(int period)
		{
			return null;
		}

		public LinRegSlope LinRegSlope(IDataSeries input, int period)
		{
			return null;
		}

		public RSquared RSquared(int period)
		{
			return null;
		}

		public RSquared RSquared(IDataSeries input, int period)
		{
			return null;
		}

		public SMMA SMMA(int period)
		{
			return null;
		}

		public SMMA SMMA(IDataSeries input, int period)
		{
			return null;
		}

		/// <summary>
		/// SuperTrend Indicator
		/// </summary>
		public SuperTrend SuperTrend(SuperTrendMAType maType, SuperTrendMode stMode, int length, double multiplier, int smooth)
		{
			return null;
		}

		/// <summary>
		/// SuperTrend Indicator
		/// </summary>
		public SuperTrend SuperTrend(IDataSeries input, SuperTrendMAType maType, SuperTrendMode stMode, int length, double multiplier, int smooth)
		{
			return null;
		}

		public T3 T3(int period, int tCount, double vFactor)
		{
			return null;
		}

		public T3 T3(IDataSeries input, int period, int tCount, double vFactor)
		{
			return null;
		}

		public IchimokuCloud IchimokuCloud(int periodFast, int periodMedium, int periodSlow)
		{
			return null;
		}

		public IchimokuCloud IIchimokuCloud(IDataSeries input, int periodFast, int periodMedium, int periodSlow)
		{
			return null;
		}

		public MAEnvelopes MAEnvelopes(MAEnvelopesMAType mAType, int period, double envelopePercentage)
		{
			return null;
		}

		public MAEnvelopes MAEnvelopes(IDataSeries input, MAEnvelopesMAType mAType, int period, double envelopePercentage)
		{
			return null;
		}

		public GetDayBar GetDayBar(int daysAgo)
		{
			return null;
		}

		public GetDayBar GetDayBar(IDataSeries input, int daysAgo)
		{
			return null;
		}

		/// <summary>
		/// The font and colour are System.Drawing types. This is the only access method here that
		/// takes drawing settings besides ClimacticDistance and SupportResistanceAreas.
		/// </summary>
		public TickCounter TickCounter(TickCounterUpDown upDown, TickCounterAbsPercent absPercent, Font textFont, Color textColor)
		{
			return null;
		}

		public TickCounter TickCounter(IDataSeries input, TickCounterUpDown upDown, TickCounterAbsPercent absPercent, Font textFont, Color textColor)
		{
			return null;
		}

		/// <summary>
		/// The parameterless form exposes no tolerance settings. Use the two-argument overload to
		/// choose a tolerance unit and value.
		/// </summary>
		public InsideBarsMT InsideBarsMT()
		{
			return null;
		}

		/// <summary>
		/// InsideBars indicator
		/// </summary>
		/// <param name="toleranceUnit">Tolerance Unit (None, Ticks, Percent)</param>
		/// <param name="toleranceValue">Tolerance Value</param>
		public InsideBarsMT InsideBarsMT(InsideBarsMTToleranceUnit toleranceUnit, int toleranceValue)
		{
			return null;
		}

		/// <summary>
		/// InsideBars indicator
		/// </summary>
		/// <param name="input">Datasource to process</param>
		/// <param name="toleranceUnit">Tolerance Unit (None, Ticks, Percent)</param>
		/// <param name="toleranceValue">Tolerance Value</param>
		public InsideBarsMT InsideBarsMT(IDataSeries input, InsideBarsMTToleranceUnit toleranceUnit, int toleranceValue)
		{
			return null;
		}

		public P123 P123(int trendSize)
		{
			return null;
		}

		public P123 P123(IDataSeries input, int trendSize)
		{
			return null;
		}

		public P123Adv P123Adv(int trendSize)
		{
			return null;
		}

		public P123Adv P123Adv(IDataSeries input, int trendSize)
		{
			return null;
		}

		/// <summary>
		/// P123Pro has many overloads that build on each other. The shortest takes trend size,
		/// breakage, extra info and three distances. Later forms insert a validation method and a
		/// break-by-CS flag, then an optional necessaryDataSeries after the trend size, and finally
		/// two calculate-on settings at the end. The insert positions differ between the forms, so
		/// positional calls are easy to misalign.
		/// </summary>
		public P123Pro P123Pro(int trendSize, int breakageP2, P123ProInfo extInfo, double p2Distance, double p3Distance, double p3BreakageDistance)
		{
			return null;
		}

		public P123Pro P123Pro(IDataSeries input, int trendSize, int breakageP2, P123ProInfo extInfo, double p2Distance, double p3Distance, double p3BreakageDistance)
		{
			return null;
		}

		public P123Pro P123Pro(int trendSize, int breakageP2, P123ProInfo extInfo, P123ProValidationMethod validationMethod, double p2Distance, double p3Distance, double p3BreakageDistance, bool breakTheTrendByCS)
		{
			return null;
		}

		/// <summary>
		/// The calculate-on settings come last, and the first one controls the P123 calculation
		/// while the second controls the breakout calculation. Passing them swapped still compiles
		/// because both have the same type.
		/// </summary>
		public P123Pro P123Pro(IDataSeries input, int trendSize, int breakageP2, P123ProInfo extInfo, P123ProValidationMethod validationMethod, double p2Distance, double p3Distance, double p3BreakageDistance, bool breakTheTrendByCS, P123ProCalculateOn p123ProCalculateOn, P123ProCalculateOn breakOutCalculateOn)
		{
			return null;
		}

		public P123Pro P123Pro(int trendSize, P123Pro.P123ProNecessaryDataSeries necessaryDataSeries, int breakageP2, P123ProInfo extInfo, P123ProValidationMethod validationMethod, double p2Distance, double p3Distance, double p3BreakageDistance, bool breakTheTrendByCS)
		{
			return null;
		}

		public P123Pro P123Pro(IDataSeries input, int trendSize, P123Pro.P123ProNecessaryDataSeries necessaryDataSeries, int breakageP2, P123ProInfo extInfo, P123ProValidationMethod validationMethod, double p2Distance, double p3Distance, double p3BreakageDistance, bool breakTheTrendByCS)
		{
			return null;
		}

		public P123Pro P123Pro(int trendSize, P123Pro.P123ProNecessaryDataSeries necessaryDataSeries, int breakageP2, P123ProInfo extInfo, P123ProValidationMethod validationMethod, double p2Distance, double p3Distance, double p3BreakageDistance, bool breakTheTrendByCS, P123ProCalculateOn p123ProCalculateOn, P123ProCalculateOn breakOutCalculateOn)
		{
			return null;
		}

		public P123Pro P123Pro(IDataSeries input, int trendSize, P123Pro.P123ProNecessaryDataSeries necessaryDataSeries, int breakageP2, P123ProInfo extInfo, P123ProValidationMethod validationMethod, double p2Distance, double p3Distance, double p3BreakageDistance, bool breakTheTrendByCS, P123ProCalculateOn p123ProCalculateOn, P123ProCalculateOn breakOutCalculateOn)
		{
			return null;
		}

		/// <summary>
		/// The input-series form without necessaryDataSeries and without the calculate-on settings.
		/// </summary>
		public P123Pro P123Pro(IDataSeries input, int trendSize, int breakageP2, P123ProInfo extInfo, P123ProValidationMethod validationMethod, double p2Distance, double p3Distance, double p3BreakageDistance, bool breakTheTrendByCS)
		{
			return null;
		}

		public ReversalBars ReversalBars()
		{
			return null;
		}

		public ReversalBars ReversalBars(IDataSeries input)
		{
			return null;
		}

		public MIN MIN(int period)
		{
			return null;
		}

		public MIN MIN(IDataSeries input, int period)
		{
			return null;
		}

		public MAX MAX(int period)
		{
			return null;
		}

		public MAX MAX(IDataSeries input, int period)
		{
			return null;
		}

		public MarketPhases MarketPhases(int trendSize)
		{
			return null;
		}

		public MarketPhases MarketPhases(IDataSeries input, int trendSize)
		{
			return null;
		}

		public MarketPhasesAdv MarketPhasesAdv(int trendSize)
		{
			return null;
		}

		/// <summary>
		/// The phase 4 and phase 5 levels are doubles passed after the trend size. The one-argument
		/// form leaves them to the indicator.
		/// </summary>
		public MarketPhasesAdv MarketPhasesAdv(int trendSize, double phase4Level, double phase5Level)
		{
			return null;
		}

		public MarketPhasesAdv MarketPhasesAdv(IDataSeries input, int trendSize)
		{
			return null;
		}

		public MarketPhasesAdv MarketPhasesAdv(IDataSeries input, int trendSize, double phase4Level, double phase5Level)
		{
			return null;
		}

		/// <summary>
		/// Unlike the other MarketPhasesPro forms, this overload and the input-series one with
		/// phase levels end with a single P123ProCalculateOn. The other two forms omit both the
		/// levels and that setting.
		/// </summary>
		public MarketPhasesPro MarketPhasesPro(int trendSize, double phase4Level, double phase5Level, P123ProValidationMethod validationMethod, double p2Distance, double p3Distance, double p3BreakageDistance, bool breakTheTrendByCS, P123ProCalculateOn p123CalculateOn)
		{
			return null;
		}

		public MarketPhasesPro MarketPhasesPro(int trendSize, P123ProValidationMethod validationMethod, double p2Distance, double p3Distance, double p3BreakageDistance, bool breakTheTrendByCS)
		{
			return null;
		}

		public MarketPhasesPro MarketPhasesPro(IDataSeries input, int trendSize, P123ProValidationMethod validationMethod, double p2Distance, double p3Distance, double p3BreakageDistance, bool breakTheTrendByCS)
		{
			return null;
		}

		public MarketPhasesPro MarketPhasesPro(IDataSeries input, int trendSize, double phase4Level, double phase5Level, P123ProValidationMethod validationMethod, double p2Distance, double p3Distance, double p3BreakageDistance, bool breakTheTrendByCS, P123ProCalculateOn p123CalculateOn)
		{
			return null;
		}

		public PercentEnvelopes PercentEnvelopes(double percent)
		{
			return null;
		}

		public PercentEnvelopes PercentEnvelopes(IDataSeries input, double percent)
		{
			return null;
		}

		/// <summary>
		/// BarsSerie
		/// </summary>
		public BarsSerie BarsSerie()
		{
			return null;
		}

		public BarsSerie BarsSerie(IDataSeries input)
		{
			return null;
		}

		/// <summary>
		/// Zig Zag
		/// </summary>
		public ZigZag ZigZag(double zigZagValue, ZigZagType zigZagType, ZigZagLabel zigZagLabel, bool useHighLow)
		{
			return null;
		}

		/// <summary>
		/// Zig Zag
		/// </summary>
		public ZigZag ZigZag(IDataSeries input, double zigZagValue, ZigZagType zigZagType, ZigZagLabel zigZagLabel, bool useHighLow)
		{
			return null;
		}

		public DailyQuoteMoves DailyQuoteMoves()
		{
			return null;
		}

		public DailyQuoteMoves DailyQuoteMoves(IDataSeries input)
		{
			return null;
		}

		/// <summary>
		/// CandleStickPattern indicator
		/// </summary>
		public CandleStickPattern CandleStickPattern(CandleStickPatterns candleStickPatterns, int trendStrength)
		{
			return null;
		}

		/// <summary>
		/// CandleStickPattern indicator
		/// </summary>
		public CandleStickPattern CandleStickPattern(IDataSeries input, CandleStickPatterns candleStickPatterns, int trendStrength)
		{
			return null;
		}

		/// <summary>
		/// CandleSticksHammer indicator
		/// </summary>
		public CandleSticksHammer CandleSticksHammer(int trendStrength)
		{
			return null;
		}

		/// <summary>
		/// CandleSticksHammer indicator
		/// </summary>
		public CandleSticksHammer CandleSticksHammer(IDataSeries input, int trendStrength)
		{
			return null;
		}

		/// <summary>
		/// CandleSticksGreenHammer indicator
		/// </summary>
		public CandleSticksGreenHammer CandleSticksGreenHammer(int trendStrength)
		{
			return null;
		}

		/// <summary>
		/// CandleSticksGreenHammer indicator
		/// </summary>
		public CandleSticksGreenHammer CandleSticksGreenHammer(IDataSeries input, int trendStrength)
		{
			return null;
		}

		/// <summary>
		/// CandleSticksReversalBarLong indicator
		/// </summary>
		public CandleSticksReversalBarLong CandleSticksReversalBarLong(int trendStrength)
		{
			return null;
		}

		/// <summary>
		/// CandleSticksReversalBarLong indicator
		/// </summary>
		public CandleSticksReversalBarLong CandleSticksReversalBarLong(IDataSeries input, int trendStrength)
		{
			return null;
		}

		/// <summary>
		/// CandleSticksReversalBarShort indicator
		/// </summary>
		public CandleSticksReversalBarShort CandleSticksReversalBarShort(int trendStrength)
		{
			return null;
		}

		/// <summary>
		/// CandleSticksReversalBarShort indicator
		/// </summary>
		public CandleSticksReversalBarShort CandleSticksReversalBarShort(IDataSeries input, int trendStrength)
		{
			return null;
		}

		/// <summary>
		/// CandleSticksBearishEngulfing indicator
		/// </summary>
		public CandleSticksBearishEngulfing CandleSticksBearishEngulfing(int trendStrength)
		{
			return null;
		}

		/// <summary>
		/// CandleSticksBearishEngulfing indicator
		/// </summary>
		public CandleSticksBearishEngulfing CandleSticksBearishEngulfing(IDataSeries input, int trendStrength)
		{
			return null;
		}

		/// <summary>
		/// CandleSticksBearishHarami indicator
		/// </summary>
		public CandleSticksBearishHarami CandleSticksBearishHarami(int trendStrength)
		{
			return null;
		}

		/// <summary>
		/// CandleSticksBearishHarami indicator
		/// </summary>
		public CandleSticksBearishHarami CandleSticksBearishHarami(IDataSeries input, int trendStrength)
		{
			return null;
		}

		/// <summary>
		/// CandleSticksBullishEngulfing indicator
		/// </summary>
		public CandleSticksBullishEngulfing CandleSticksBullishEngulfing(int trendStrength)
		{
			return null;
		}

		/// <summary>
		/// CandleSticksBullishEngulfing indicator
		/// </summary>
		public CandleSticksBullishEngulfing CandleSticksBullishEngulfing(IDataSeries input, int trendStrength)
		{
			return null;
		}

		/// <summary>
		/// CandleSticksBullishHarami indicator
		/// </summary>
		public CandleSticksBullishHarami CandleSticksBullishHarami(int trendStrength)
		{
			return null;
		}

		/// <summary>
		/// CandleSticksBullishHarami indicator
		/// </summary>
		public CandleSticksBullishHarami CandleSticksBullishHarami(IDataSeries input, int trendStrength)
		{
			return null;
		}

		/// <summary>
		/// CandleSticksDarkCloudCover indicator
		/// </summary>
		public CandleSticksDarkCloudCover CandleSticksDarkCloudCover(int trendStrength)
		{
			return null;
		}

		/// <summary>
		/// CandleSticksDarkCloudCover indicator
		/// </summary>
		public CandleSticksDarkCloudCover CandleSticksDarkCloudCover(IDataSeries input, int trendStrength)
		{
			return null;
		}

		/// <summary>
		/// CandleSticksDoji indicator
		/// </summary>
		public CandleSticksDoji CandleSticksDoji(int trendStrength)
		{
			return null;
		}

		/// <summary>
		/// CandleSticksDoji indicator
		/// </summary>
		public CandleSticksDoji CandleSticksDoji(IDataSeries input, int trendStrength)
		{
			return null;
		}

		/// <summary>
		/// CandleSticksEveningStar indicator
		/// </summary>
		public CandleSticksEveningStar CandleSticksEveningStar(int trendStrength)
		{
			return null;
		}

		/// <summary>
		/// CandleSticksEveningStar indicator
		/// </summary>
		public CandleSticksEveningStar CandleSticksEveningStar(IDataSeries input, int trendStrength)
		{
			return null;
		}

		/// <summary>
		/// CandleSticksHangingMan indicator
		/// </summary>
		public CandleSticksHangingMan CandleSticksHangingMan(int trendStrength)
		{
			return null;
		}

		/// <summary>
		/// CandleSticksHangingMan indicator
		/// </summary>
		public CandleSticksHangingMan CandleSticksHangingMan(IDataSeries input, int trendStrength)
		{
			return null;
		}

		/// <summary>
		/// CandleSticksInvertedHammer indicator
		/// </summary>
		public CandleSticksInvertedHammer CandleSticksInvertedHammer(int trendStrength)
		{
			return null;
		}

		/// <summary>
		/// CandleSticksInvertedHammer indicator
		/// </summary>
		public CandleSticksInvertedHammer CandleSticksInvertedHammer(IDataSeries input, int trendStrength)
		{
			return null;
		}

		/// <summary>
		/// CandleSticksRedInvertedHammer indicator
		/// </summary>
		public CandleSticksRedInvertedHammer CandleSticksRedInvertedHammer(int trendStrength)
		{
			return null;
		}

		/// <summary>
		/// CandleSticksRedInvertedHammer indicator
		/// </summary>
		public CandleSticksRedInvertedHammer CandleSticksRedInvertedHammer(IDataSeries input, int trendStrength)
		{
			return null;
		}

		/// <summary>
		/// CandleSticksMorningStar indicator
		/// </summary>
		public CandleSticksMorningStar CandleSticksMorningStar(int trendStrength)
		{
			return null;
		}

		/// <summary>
		/// CandleSticksMorningStar indicator
		/// </summary>
		public CandleSticksMorningStar CandleSticksMorningStar(IDataSeries input, int trendStrength)
		{
			return null;
		}

		/// <summary>
		/// CandleSticksShootingStar indicator
		/// </summary>
		public CandleSticksShootingStar CandleSticksShootingStar(int trendStrength)
		{
			return null;
		}

		/// <summary>
		/// CandleSticksShootingStar indicator
		/// </summary>
		public CandleSticksShootingStar CandleSticksShootingStar(IDataSeries input, int trendStrength)
		{
			return null;
		}

		/// <summary>
		/// CandleSticksThreeBlackCrows indicator
		/// </summary>
		public CandleSticksThreeBlackCrows CandleSticksThreeBlackCrows(int trendStrength)
		{
			return null;
		}

		/// <summary>
		/// CandleSticksThreeBlackCrows indicator
		/// </summary>
		public CandleSticksThreeBlackCrows CandleSticksThreeBlackCrows(IDataSeries input, int trendStrength)
		{
			return null;
		}

		/// <summary>
		/// CandleSticksThreeWhiteSoldiers indicator
		/// </summary>
		public CandleSticksThreeWhiteSoldiers CandleSticksThreeWhiteSoldiers(int trendStrength)
		{
			return null;
		}

		/// <summary>
		/// CandleSticksThreeWhiteSoldiers indicator
		/// </summary>
		public CandleSticksThreeWhiteSoldiers CandleSticksThreeWhiteSoldiers(IDataSeries input, int trendStrength)
		{
			return null;
		}

		/// <summary>
		/// CandleSticksUpsideGapTwoCrows indicator
		/// </summary>
		public CandleSticksUpsideGapTwoCrows CandleSticksUpsideGapTwoCrows(int trendStrength)
		{
			return null;
		}

		/// <summary>
		/// CandleSticksUpsideGapTwoCrows indicator
		/// </summary>
		public CandleSticksUpsideGapTwoCrows CandleSticksUpsideGapTwoCrows(IDataSeries input, int trendStrength)
		{
			return null;
		}

		/// <summary>
		/// CandleSticksUpsideTasukiGap indicator
		/// </summary>
		public CandleSticksUpsideTasukiGap CandleSticksUpsideTasukiGap(int trendStrength)
		{
			return null;
		}

		/// <summary>
		/// CandleSticksUpsideTasukiGap indicator
		/// </summary>
		public CandleSticksUpsideTasukiGap CandleSticksUpsideTasukiGap(IDataSeries input, int trendStrength)
		{
			return null;
		}

		public AcceleratorOscillator AcceleratorOscillator(int lowerPeriod, int higherPeriod, int period)
		{
			return null;
		}

		public AcceleratorOscillator AcceleratorOscillator(IDataSeries input, int lowerPeriod, int higherPeriod, int period)
		{
			return null;
		}

		/// <summary>
		/// Climactic Distance
		/// </summary>
		public ClimacticDistance ClimacticDistance(int period, int thresholdPercent, Color climacticColor)
		{
			return null;
		}

		/// <summary>
		/// Climactic Distance
		/// </summary>
		public ClimacticDistance ClimacticDistance(IDataSeries input, int period, int thresholdPercent, Color climacticColor)
		{
			return null;
		}

		public ClimacticDistance ClimacticDistance(int sMAPeriod, int thresholdPercent)
		{
			return null;
		}

		public ClimacticDistance ClimacticDistance(IDataSeries input, int sMAPeriod, int thresholdPercent)
		{
			return null;
		}

		/// <summary>
		/// The access method is named FreeRide but returns LocationPointFreeRide. The direction
		/// type is nested inside that class.
		/// </summary>
		public LocationPointFreeRide FreeRide(LocationPointFreeRide.FreeRideDirection direction, double rangeMultiplier, int tfNumber, bool checkBBWidth, int tfsAboveCurrent)
		{
			return null;
		}

		public LocationPointFreeRide FreeRide(IDataSeries input, LocationPointFreeRide.FreeRideDirection direction, double rangeMultiplier, int tfNumber, bool checkBBWidth, int tfsAboveCurrent)
		{
			return null;
		}

		/// <summary>
		/// The access method is named LP_Heatmap but returns LocationPointHeatmap.
		/// </summary>
		public LocationPointHeatmap LP_Heatmap(int barsLookBack, bool isExponential)
		{
			return null;
		}

		public LocationPointHeatmap LP_Heatmap(IDataSeries input, int barsLookBack, bool isExponential)
		{
			return null;
		}

		/// <summary>
		/// Support Resistance combining clusters + turns 
		/// </summary>
		public ValmeTor.Base.Indicators.SupportResistanceAreas SupportResistanceAreas(int sensibilityFactor, double ATRRangeFactor, int levels, Color colorHigherHigh, Color colorHigherLow, Color colorLowerHigh, Color colorLowerLow, int opacity)
		{
			return null;
		}

		/// <summary>
		/// Support Resistance combining clusters + turns 
		/// </summary>
		public ValmeTor.Base.Indicators.SupportResistanceAreas SupportResistanceAreas(IDataSeries input, int sensibilityFactor, double ATRRangeFactor, int levels, Color colorHigherHigh, Color colorHigherLow, Color colorLowerHigh, Color colorLowerLow, int opacity)
		{
			return null;
		}

		/// <summary>
		/// The overload order is reversed here: the input-series form comes first.
		/// </summary>
		public HNDProbability HNDProbability(IDataSeries input, int period)
		{
			return null;
		}

		public HNDProbability HNDProbability(int period)
		{
			return null;
		}

		/// <summary>
		/// The showProbability flag follows the period in both overloads.
		/// </summary>
		public HoldNDays HoldNDays(IDataSeries input, int period, bool showProbability)
		{
			return null;
		}

		public HoldNDays HoldNDays(int period, bool showProbability)
		{
			return null;
		}
	}
}
