/*
 * Gives strategy code one method per indicator type, each returning an indicator object configured
 * by the call's arguments. Most methods forward to one private EmptyIndicator instance, which is
 * fetched from CachedCalculationUnits for InSeries on first use and then kept in a field, so all
 * those calls share it. A few methods skip that instance and call
 * CachedCalculationUnits.GetCachedIndicator directly with two lambdas: one tests whether an
 * instance's properties equal the arguments, and the other assigns them. Most indicators come in
 * pairs of overloads. One takes an explicit IDataSeries and passes it on. The other omits it and
 * leaves the choice of series to the callee, or reads InSeries itself.
 */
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
		/// Backing field for the EmptyIndicator property below, the lead indicator through which
		/// the access methods create and cache their indicators.
		/// </summary>
		private EmptyIndicator emptyIndicator;

		/// <summary>
		/// Like the other overloads without an IDataSeries argument, this one forwards only the
		/// setting. Which series the returned RangeIndicator reads is decided inside
		/// EmptyIndicator, not here.
		/// </summary>
		public RangeIndicator RangeIndicator(int period)
		{
			// The call goes through the EmptyIndicator property. The first accessor a strategy
			// calls therefore also creates the shared lead indicator, even if no other accessor is
			// ever used.
			return EmptyIndicator.RangeIndicator(period);
		}

		/// <summary>
		/// Range indicator 
		/// </summary>
		public RangeIndicator RangeIndicator(IDataSeries input, int period)
		{
			// Passes input through untouched, with no null check here, so a null series reaches
			// EmptyIndicator as is.
			return EmptyIndicator.RangeIndicator(input, period);
		}

		/// <summary>
		/// Calculate rel. performance of the current bar close to another instrument close
		/// </summary>
		public RelativePerformance RelativePerformance(IInstrument relativeInstrument)
		{
			// The only argument is a second IInstrument rather than a numeric setting. It is
			// forwarded by itself, and the series it is compared against is chosen inside
			// EmptyIndicator.
			return EmptyIndicator.RelativePerformance(relativeInstrument);
		}

		/// <summary>
		/// Calculate rel. performance of the current bar close to another instrument close
		/// </summary>
		public RelativePerformance RelativePerformance(IDataSeries input, IInstrument relativeInstrument)
		{
			// The explicit-input form pairs a chosen series with the comparison instrument, and
			// both are forwarded in that order.
			return EmptyIndicator.RelativePerformance(input, relativeInstrument);
		}

		/// <summary>
		/// Lazy accessor behind most methods here. The first read asks CachedCalculationUnits for
		/// an EmptyIndicator tied to InSeries and stores it in emptyIndicator. Later reads return
		/// the stored object without looking at InSeries again, so InSeries must already hold the
		/// wanted series by the first access. Because of the ?? operator, a null result is stored
		/// as null and the lookup runs again on the next read.
		/// </summary>
		private EmptyIndicator EmptyIndicator
		{
			get { return emptyIndicator ?? (emptyIndicator = CachedCalculationUnits.GetCachedIndicator<EmptyIndicator>(InSeries)); }
		}

		/// <summary>
		/// Only forwards to the base disposal. The emptyIndicator field is neither cleared nor
		/// disposed by this override.
		/// </summary>
		public override void Dispose()
		{
			base.Dispose();
		}

		/// <summary>
		/// The wrapper does no validation of period, so zero or negative values reach
		/// EmptyIndicator unchanged, and any rejection happens there.
		/// </summary>
		public StdDev StdDev(int period)
		{
			return EmptyIndicator.StdDev(period);
		}

		/// <summary>
		/// Same forwarding as the overload above, with the caller's series placed first in the
		/// argument list.
		/// </summary>
		public StdDev StdDev(IDataSeries input, int period)
		{
			return EmptyIndicator.StdDev(input, period);
		}

		/// <summary>
		/// numStdDev comes first and period second. An int literal converts to double, so swapped
		/// arguments still compile: Bollinger(2, 20) asks for 2 deviations over 20 bars, while
		/// Bollinger(20, 2) silently asks for 20 deviations over 2 bars.
		/// </summary>
		public Bollinger Bollinger(double numStdDev, int period)
		{
			return EmptyIndicator.Bollinger(numStdDev, period);
		}

		/// <summary>
		/// Same argument order as the overload above, after the series; the int-to-double pitfall
		/// applies here too.
		/// </summary>
		public Bollinger Bollinger(IDataSeries input, double numStdDev, int period)
		{
			return EmptyIndicator.Bollinger(input, numStdDev, period);
		}

		/// <summary>
		/// The default value is spelled with the full namespace because, in an expression inside
		/// this class, the bare name PriorDayOHLC resolves to this method group rather than to the
		/// type. Calling PriorDayOHLC() therefore forwards CalcMode.Eod.
		/// </summary>
		public PriorDayOHLC PriorDayOHLC(PriorDayOHLC.CalcMode calculationMode = ValbeZa.Custom.PriorDayOHLC.CalcMode.Eod)
		{
			return EmptyIndicator.PriorDayOHLC(calculationMode);
		}

		/// <summary>
		/// Carries the same default, so a caller passing only input also gets Eod mode.
		/// </summary>
		public PriorDayOHLC PriorDayOHLC(IDataSeries input, PriorDayOHLC.CalcMode calculationMode = ValbeZa.Custom.PriorDayOHLC.CalcMode.Eod)
		{
			return EmptyIndicator.PriorDayOHLC(input, calculationMode);
		}

		/// <summary>
		/// Takes no settings, so each call forwards an empty argument list to the shared
		/// EmptyIndicator.
		/// </summary>
		public CurrentDayOHL CurrentDayOHL()
		{
			return EmptyIndicator.CurrentDayOHL();
		}

		/// <summary>
		/// The only thing that can vary between calls of this overload is the series passed in.
		/// </summary>
		public CurrentDayOHL CurrentDayOHL(IDataSeries input)
		{
			return EmptyIndicator.CurrentDayOHL(input);
		}

		/// <summary>
		/// period is forwarded as is; the wrapper neither clamps nor checks it.
		/// </summary>
		public ATR ATR(int period)
		{
			return EmptyIndicator.ATR(period);
		}

		public ATR ATR(IDataSeries input, int period)
		{
			return EmptyIndicator.ATR(input, period);
		}

		/// <summary>
		/// Simple one-setting accessor; any caching of the returned SMA per period happens in
		/// EmptyIndicator, which this wrapper does not inspect.
		/// </summary>
		public SMA SMA(int period)
		{
			return EmptyIndicator.SMA(period);
		}

		public SMA SMA(IDataSeries input, int period)
		{
			return EmptyIndicator.SMA(input, period);
		}

		/// <summary>
		/// Same shape as SMA; the two differ only in the EmptyIndicator method they call.
		/// </summary>
		public EMA EMA(int period)
		{
			return EmptyIndicator.EMA(period);
		}

		public EMA EMA(IDataSeries input, int period)
		{
			return EmptyIndicator.EMA(input, period);
		}

		/// <summary>
		/// The single setting is named strength rather than period. It is forwarded by position
		/// like the others.
		/// </summary>
		public Swing Swing(int strength)
		{
			return EmptyIndicator.Swing(strength);
		}

		public Swing Swing(IDataSeries input, int strength)
		{
			return EmptyIndicator.Swing(input, strength);
		}

		/// <summary>
		/// One int setting, forwarded unchanged, so negative or zero values are left to the
		/// indicator.
		/// </summary>
		public ADX ADX(int period)
		{
			return EmptyIndicator.ADX(period);
		}

		public ADX ADX(IDataSeries input, int period)
		{
			return EmptyIndicator.ADX(input, period);
		}

		/// <summary>
		/// maType is optional and defaults to KeltnerChannelMaType.SMA, so KeltnerChannel(1.5, 10)
		/// and KeltnerChannel(1.5, 10, KeltnerChannelMaType.SMA) forward identical arguments.
		/// </summary>
		public KeltnerChannel KeltnerChannel(double offsetMultiplier, int period, KeltnerChannelMaType maType = KeltnerChannelMaType.SMA)
		{
			return EmptyIndicator.KeltnerChannel(offsetMultiplier, period, maType);
		}

		/// <summary>
		/// Same default for maType. The multiplier is a double and comes before the int period, as
		/// in Bollinger.
		/// </summary>
		public KeltnerChannel KeltnerChannel(IDataSeries input, double offsetMultiplier, int period, KeltnerChannelMaType maType = KeltnerChannelMaType.SMA)
		{
			return EmptyIndicator.KeltnerChannel(input, offsetMultiplier, period, maType);
		}

		public LinReg LinReg(int period)
		{
			return EmptyIndicator.LinReg(period);
		}

		public LinReg LinReg(IDataSeries input, int period)
		{
			return EmptyIndicator.LinReg(input, period);
		}

		/// <summary>
		/// Both period and smooth are required here, and the wrapper supplies no default for
		/// smooth.
		/// </summary>
		public RSI RSI(int period, int smooth)
		{
			return EmptyIndicator.RSI(period, smooth);
		}

		public RSI RSI(IDataSeries input, int period, int smooth)
		{
			return EmptyIndicator.RSI(input, period, smooth);
		}

		/// <summary>
		/// This indicator calculates volume weighted average price
		/// </summary>
		public VWAP VWAP()
		{
			return EmptyIndicator.VWAP();
		}

		/// <summary>
		/// This indicator calculates volume weighted average price
		/// </summary>
		public VWAP VWAP(IDataSeries input)
		{
			return EmptyIndicator.VWAP(input);
		}

		/// <summary>
		/// The order is periodD, periodK, smooth, and all three are int, so a swapped call compiles
		/// silently. For example, Stochastics(3, 14, 7) forwards periodD 3, periodK 14 and smooth
		/// 7.
		/// </summary>
		public Stochastics Stochastics(int periodD, int periodK, int smooth)
		{
			return EmptyIndicator.Stochastics(periodD, periodK, smooth);
		}

		/// <summary>
		/// Same three-int order as above after the series; positions, not names, decide which value
		/// lands where unless named arguments are used.
		/// </summary>
		public Stochastics Stochastics(IDataSeries input, int periodD, int periodK, int smooth)
		{
			return EmptyIndicator.Stochastics(input, periodD, periodK, smooth);
		}

		/// <summary>
		/// Parameterless accessor forwarding straight to EmptyIndicator.
		/// </summary>
		public Darvas Darvas()
		{
			return EmptyIndicator.Darvas();
		}

		public Darvas Darvas(IDataSeries input)
		{
			return EmptyIndicator.Darvas(input);
		}

		/// <summary>
		/// The return type Range resolves through the file's using alias to ValbeZa.Custom.Range,
		/// so this method and its overload below both yield that type.
		/// </summary>
		public Range Range()
		{
			return EmptyIndicator.Range();
		}

		public Range Range(IDataSeries input)
		{
			return EmptyIndicator.Range(input);
		}

		/// <summary>
		/// One int period forwarded unchanged.
		/// </summary>
		public Momentum Momentum(int period)
		{
			return EmptyIndicator.Momentum(period);
		}

		public Momentum Momentum(IDataSeries input, int period)
		{
			return EmptyIndicator.Momentum(input, period);
		}

		/// <summary>
		/// No settings; the returned ADL depends only on the series EmptyIndicator chooses.
		/// </summary>
		public ADL ADL()
		{
			return EmptyIndicator.ADL();
		}

		public ADL ADL(IDataSeries input)
		{
			return EmptyIndicator.ADL(input);
		}

		/// <summary>
		/// interval comes before period. Both are int, so their order must be kept when calling.
		/// </summary>
		public ADXR ADXR(int interval, int period)
		{
			return EmptyIndicator.ADXR(interval, period);
		}

		public ADXR ADXR(IDataSeries input, int interval, int period)
		{
			return EmptyIndicator.ADXR(input, interval, period);
		}

		/// <summary>
		/// bandPct is a double and period an int, with the multiplier first and the length second,
		/// as in Bollinger and KeltnerChannel.
		/// </summary>
		public APZ APZ(double bandPct, int period)
		{
			return EmptyIndicator.APZ(bandPct, period);
		}

		public APZ APZ(IDataSeries input, double bandPct, int period)
		{
			return EmptyIndicator.APZ(input, bandPct, period);
		}

		/// <summary>
		/// Single period, forwarded as is.
		/// </summary>
		public Aroon Aroon(int period)
		{
			return EmptyIndicator.Aroon(period);
		}

		public Aroon Aroon(IDataSeries input, int period)
		{
			return EmptyIndicator.Aroon(input, period);
		}

		/// <summary>
		/// Single period, forwarded as is; the same value passed to Aroon and here is not linked by
		/// anything in this wrapper.
		/// </summary>
		public AroonOscillator AroonOscillator(int period)
		{
			return EmptyIndicator.AroonOscillator(period);
		}

		public AroonOscillator AroonOscillator(IDataSeries input, int period)
		{
			return EmptyIndicator.AroonOscillator(input, period);
		}

		/// <summary>
		/// The one setting is named smooth and is forwarded unchanged.
		/// </summary>
		public BOP BOP(int smooth)
		{
			return EmptyIndicator.BOP(smooth);
		}

		public BOP BOP(IDataSeries input, int smooth)
		{
			return EmptyIndicator.BOP(input, smooth);
		}

		/// <summary>
		/// Parameterless accessor.
		/// </summary>
		public BuySellPressure BuySellPressure()
		{
			return EmptyIndicator.BuySellPressure();
		}

		public BuySellPressure BuySellPressure(IDataSeries input)
		{
			return EmptyIndicator.BuySellPressure(input);
		}

		/// <summary>
		/// Parameterless accessor; BuySellPressure above has the same shape but calls a different
		/// EmptyIndicator method.
		/// </summary>
		public BuySellVolume BuySellVolume()
		{
			return EmptyIndicator.BuySellVolume();
		}

		public BuySellVolume BuySellVolume(IDataSeries input)
		{
			return EmptyIndicator.BuySellVolume(input);
		}

		/// <summary>
		/// One int period forwarded unchanged.
		/// </summary>
		public CCI CCI(int period)
		{
			return EmptyIndicator.CCI(period);
		}

		public CCI CCI(IDataSeries input, int period)
		{
			return EmptyIndicator.CCI(input, period);
		}

		/// <summary>
		/// One int period forwarded unchanged.
		/// </summary>
		public ChaikinMoneyFlow ChaikinMoneyFlow(int period)
		{
			return EmptyIndicator.ChaikinMoneyFlow(period);
		}

		public ChaikinMoneyFlow ChaikinMoneyFlow(IDataSeries input, int period)
		{
			return EmptyIndicator.ChaikinMoneyFlow(input, period);
		}

		/// <summary>
		/// fast comes before slow. Nothing here enforces fast &lt; slow, so ChaikinOscillator(10,
		/// 3) is passed on exactly as given.
		/// </summary>
		public ChaikinOscillator ChaikinOscillator(int fast, int slow)
		{
			return EmptyIndicator.ChaikinOscillator(fast, slow);
		}

		public ChaikinOscillator ChaikinOscillator(IDataSeries input, int fast, int slow)
		{
			return EmptyIndicator.ChaikinOscillator(input, fast, slow);
		}

		/// <summary>
		/// One int period forwarded unchanged.
		/// </summary>
		public CMO CMO(int period)
		{
			return EmptyIndicator.CMO(period);
		}

		public CMO CMO(IDataSeries input, int period)
		{
			return EmptyIndicator.CMO(input, period);
		}

		/// <summary>
		/// Four doubles are forwarded positionally as line1Value to line4Value. Nothing here orders
		/// them or ties them to a range.
		/// </summary>
		public ConstantLines ConstantLines(double line1Value, double line2Value, double line3Value, double line4Value)
		{
			return EmptyIndicator.ConstantLines(line1Value, line2Value, line3Value, line4Value);
		}

		/// <summary>
		/// Same four values after the series, again with no checking.
		/// </summary>
		public ConstantLines ConstantLines(IDataSeries input, double line1Value, double line2Value, double line3Value, double line4Value)
		{
			return EmptyIndicator.ConstantLines(input, line1Value, line2Value, line3Value, line4Value);
		}

		/// <summary>
		/// One int period forwarded unchanged.
		/// </summary>
		public DM DM(int period)
		{
			return EmptyIndicator.DM(period);
		}

		public DM DM(IDataSeries input, int period)
		{
			return EmptyIndicator.DM(input, period);
		}

		public DMI DMI(int period)
		{
			return EmptyIndicator.DMI(period);
		}

		public DMI DMI(IDataSeries input, int period)
		{
			return EmptyIndicator.DMI(input, period);
		}

		/// <summary>
		/// Its only setting is named smooth rather than period.
		/// </summary>
		public DMIndex DMIndex(int smooth)
		{
			return EmptyIndicator.DMIndex(smooth);
		}

		public DMIndex DMIndex(IDataSeries input, int smooth)
		{
			return EmptyIndicator.DMIndex(input, smooth);
		}

		/// <summary>
		/// Donchian channel indicator
		/// </summary>
		public DonchianChannel DonchianChannel(int period)
		{
			// Without a series or a mode, only period is forwarded.
			return EmptyIndicator.DonchianChannel(period);
		}

		/// <summary>
		/// Donchian channel indicator
		/// </summary>
		public DonchianChannel DonchianChannel(IDataSeries input, int period)
		{
			// Passes a series and period but, like the overload above, no mode.
			return EmptyIndicator.DonchianChannel(input, period);
		}

		/// <summary>
		/// Donchian channel indicator
		/// </summary>
		public DonchianChannel DonchianChannel(IDataSeries input, int period, DonchianChannelMode mode)
		{
			// mode can be chosen only through this overload, which also needs an explicit series.
			// To pick a mode on the default series, a caller has to pass that series, such as
			// InSeries, itself.
			return EmptyIndicator.DonchianChannel(input, period, mode);
		}

		/// <summary>
		/// Ease of Movement indicator
		/// </summary>
		public EaseOfMovement EaseOfMovement(int smoothing, int volumeDivisor)
		{
			// smoothing and volumeDivisor are both int and are forwarded in that order, so swapped
			// values still compile.
			return EmptyIndicator.EaseOfMovement(smoothing, volumeDivisor);
		}

		/// <summary>
		/// Ease of Movement indicator
		/// </summary>
		public EaseOfMovement EaseOfMovement(IDataSeries input, int smoothing, int volumeDivisor)
		{
			return EmptyIndicator.EaseOfMovement(input, smoothing, volumeDivisor);
		}

		/// <summary>
		/// Fisher Transform indicator
		/// </summary>
		public FisherTransform FisherTransform(int period)
		{
			// One int period forwarded unchanged.
			return EmptyIndicator.FisherTransform(period);
		}

		/// <summary>
		/// Fisher Transform indicator
		/// </summary>
		public FisherTransform FisherTransform(IDataSeries input, int period)
		{
			return EmptyIndicator.FisherTransform(input, period);
		}

		public TSF TSF(int forecast, int period)
		{
			// forecast comes before period in both overloads, and both are int.
			return EmptyIndicator.TSF(forecast, period);
		}

		public TSF TSF(IDataSeries input, int forecast, int period)
		{
			return EmptyIndicator.TSF(input, forecast, period);
		}

		/// <summary>
		/// Forecast Oscillator indicator
		/// </summary>
		public FOSC FOSC(int period)
		{
			// One int period forwarded unchanged.
			return EmptyIndicator.FOSC(period);
		}

		/// <summary>
		/// Forecast Oscillator indicator
		/// </summary>
		public FOSC FOSC(IDataSeries input, int period)
		{
			return EmptyIndicator.FOSC(input, period);
		}

		/// <summary>
		/// One int period forwarded unchanged.
		/// </summary>
		public WMA WMA(int period)
		{
			return EmptyIndicator.WMA(period);
		}

		public WMA WMA(IDataSeries input, int period)
		{
			return EmptyIndicator.WMA(input, period);
		}

		/// <summary>
		/// Same single-period shape as WMA and SMA.
		/// </summary>
		public HMA HMA(int period)
		{
			return EmptyIndicator.HMA(period);
		}

		public HMA HMA(IDataSeries input, int period)
		{
			return EmptyIndicator.HMA(input, period);
		}

		/// <summary>
		/// The order is fast, period, slow, with the length in the middle. For example, KAMA(2, 10,
		/// 30) forwards fast 2, period 10 and slow 30.
		/// </summary>
		public KAMA KAMA(int fast, int period, int slow)
		{
			return EmptyIndicator.KAMA(fast, period, slow);
		}

		/// <summary>
		/// Same middle-period order after the series.
		/// </summary>
		public KAMA KAMA(IDataSeries input, int fast, int period, int slow)
		{
			return EmptyIndicator.KAMA(input, fast, period, slow);
		}

		/// <summary>
		/// One int period forwarded unchanged.
		/// </summary>
		public KeyReversalDown KeyReversalDown(int period)
		{
			return EmptyIndicator.KeyReversalDown(period);
		}

		public KeyReversalDown KeyReversalDown(IDataSeries input, int period)
		{
			return EmptyIndicator.KeyReversalDown(input, period);
		}

		/// <summary>
		/// Mirror of KeyReversalDown with the same single-period shape.
		/// </summary>
		public KeyReversalUp KeyReversalUp(int period)
		{
			return EmptyIndicator.KeyReversalUp(period);
		}

		public KeyReversalUp KeyReversalUp(IDataSeries input, int period)
		{
			return EmptyIndicator.KeyReversalUp(input, period);
		}

		/// <summary>
		/// fast, slow and smooth are forwarded in that order, and nothing here enforces fast &lt;
		/// slow.
		/// </summary>
		public MACD MACD(int fast, int slow, int smooth)
		{
			return EmptyIndicator.MACD(fast, slow, smooth);
		}

		public MACD MACD(IDataSeries input, int fast, int slow, int smooth)
		{
			return EmptyIndicator.MACD(input, fast, slow, smooth);
		}

		/// <summary>
		/// Both limits are doubles with fastLimit first, so swapped values compile without warning.
		/// </summary>
		public MAMA MAMA(double fastLimit, double slowLimit)
		{
			return EmptyIndicator.MAMA(fastLimit, slowLimit);
		}

		public MAMA MAMA(IDataSeries input, double fastLimit, double slowLimit)
		{
			return EmptyIndicator.MAMA(input, fastLimit, slowLimit);
		}

		/// <summary>
		/// One int period forwarded unchanged.
		/// </summary>
		public MFI MFI(int period)
		{
			return EmptyIndicator.MFI(period);
		}

		public MFI MFI(IDataSeries input, int period)
		{
			return EmptyIndicator.MFI(input, period);
		}

		/// <summary>
		/// barCount is followed by three bool flags. The flags share a type, so the order barDown,
		/// lowerHigh, lowerLow decides which condition each true or false sets.
		/// </summary>
		public NBarsDown NBarsDown(int barCount, bool barDown, bool lowerHigh, bool lowerLow)
		{
			return EmptyIndicator.NBarsDown(barCount, barDown, lowerHigh, lowerLow);
		}

		public NBarsDown NBarsDown(IDataSeries input, int barCount, bool barDown, bool lowerHigh, bool lowerLow)
		{
			return EmptyIndicator.NBarsDown(input, barCount, barDown, lowerHigh, lowerLow);
		}

		/// <summary>
		/// Same shape as NBarsDown, with the flags in the order barUp, higherHigh, higherLow.
		/// </summary>
		public NBarsUp NBarsUp(int barCount, bool barUp, bool higherHigh, bool higherLow)
		{
			return EmptyIndicator.NBarsUp(barCount, barUp, higherHigh, higherLow);
		}

		public NBarsUp NBarsUp(IDataSeries input, int barCount, bool barUp, bool higherHigh, bool higherLow)
		{
			return EmptyIndicator.NBarsUp(input, barCount, barUp, higherHigh, higherLow);
		}

		/// <summary>
		/// Parameterless accessor.
		/// </summary>
		public OBV OBV()
		{
			return EmptyIndicator.OBV();
		}

		public OBV OBV(IDataSeries input)
		{
			return EmptyIndicator.OBV(input);
		}

		/// <summary>
		/// Three doubles in the order acceleration, accelerationMax, accelerationStep. Nothing here
		/// checks that the step or the start stays below the maximum.
		/// </summary>
		public ParabolicSAR ParabolicSAR(double acceleration, double accelerationMax, double accelerationStep)
		{
			return EmptyIndicator.ParabolicSAR(acceleration, accelerationMax, accelerationStep);
		}

		public ParabolicSAR ParabolicSAR(IDataSeries input, double acceleration, double accelerationMax, double accelerationStep)
		{
			return EmptyIndicator.ParabolicSAR(input, acceleration, accelerationMax, accelerationStep);
		}

		/// <summary>
		/// Same fast, slow, smooth order as MACD and PriceOscillator.
		/// </summary>
		public PPO PPO(int fast, int slow, int smooth)
		{
			return EmptyIndicator.PPO(fast, slow, smooth);
		}

		public PPO PPO(IDataSeries input, int fast, int slow, int smooth)
		{
			return EmptyIndicator.PPO(input, fast, slow, smooth);
		}

		/// <summary>
		/// price is forwarded with the showTriggerLine flag; the flag travels with the settings
		/// even though it reads as a display choice.
		/// </summary>
		public PriceAlert PriceAlert(double price, bool showTriggerLine)
		{
			return EmptyIndicator.PriceAlert(price, showTriggerLine);
		}

		public PriceAlert PriceAlert(IDataSeries input, double price, bool showTriggerLine)
		{
			return EmptyIndicator.PriceAlert(input, price, showTriggerLine);
		}

		/// <summary>
		/// fast, slow, smooth forwarded in order, with no relation between them enforced here.
		/// </summary>
		public PriceOscillator PriceOscillator(int fast, int slow, int smooth)
		{
			return EmptyIndicator.PriceOscillator(fast, slow, smooth);
		}

		public PriceOscillator PriceOscillator(IDataSeries input, int fast, int slow, int smooth)
		{
			return EmptyIndicator.PriceOscillator(input, fast, slow, smooth);
		}

		/// <summary>
		/// periodQ comes before smooth.
		/// </summary>
		public RIND RIND(int periodQ, int smooth)
		{
			return EmptyIndicator.RIND(periodQ, smooth);
		}

		public RIND RIND(IDataSeries input, int periodQ, int smooth)
		{
			return EmptyIndicator.RIND(input, periodQ, smooth);
		}

		/// <summary>
		/// One int period forwarded unchanged.
		/// </summary>
		public ROC ROC(int period)
		{
			return EmptyIndicator.ROC(period);
		}

		public ROC ROC(IDataSeries input, int period)
		{
			return EmptyIndicator.ROC(input, period);
		}

		/// <summary>
		/// eMA1, eMA2 and length are forwarded as given; the names are used as they stand.
		/// </summary>
		public RSS RSS(int eMA1, int eMA2, int length)
		{
			return EmptyIndicator.RSS(eMA1, eMA2, length);
		}

		public RSS RSS(IDataSeries input, int eMA1, int eMA2, int length)
		{
			return EmptyIndicator.RSS(input, eMA1, eMA2, length);
		}

		/// <summary>
		/// One int period forwarded unchanged.
		/// </summary>
		public RVI RVI(int period)
		{
			return EmptyIndicator.RVI(period);
		}

		public RVI RVI(IDataSeries input, int period)
		{
			return EmptyIndicator.RVI(input, period);
		}

		/// <summary>
		/// One int period forwarded unchanged.
		/// </summary>
		public StdError StdError(int period)
		{
			return EmptyIndicator.StdError(period);
		}

		public StdError StdError(IDataSeries input, int period)
		{
			return EmptyIndicator.StdError(input, period);
		}

		/// <summary>
		/// Two-int form with periodD before periodK, the same leading order as Stochastics but
		/// without smooth.
		/// </summary>
		public StochasticsFast StochasticsFast(int periodD, int periodK)
		{
			return EmptyIndicator.StochasticsFast(periodD, periodK);
		}

		public StochasticsFast StochasticsFast(IDataSeries input, int periodD, int periodK)
		{
			return EmptyIndicator.StochasticsFast(input, periodD, periodK);
		}

		/// <summary>
		/// One int period forwarded unchanged.
		/// </summary>
		public StochRSI StochRSI(int period)
		{
			return EmptyIndicator.StochRSI(period);
		}

		public StochRSI StochRSI(IDataSeries input, int period)
		{
			return EmptyIndicator.StochRSI(input, period);
		}

		/// <summary>
		/// One int period forwarded unchanged.
		/// </summary>
		public TEMA TEMA(int period)
		{
			return EmptyIndicator.TEMA(period);
		}

		public TEMA TEMA(IDataSeries input, int period)
		{
			return EmptyIndicator.TEMA(input, period);
		}

		/// <summary>
		/// Goes through EmptyIndicator, unlike the explicit-input TMA below.
		/// </summary>
		public TMA TMA(int period)
		{
			return EmptyIndicator.TMA(period);
		}

		public TMA TMA(IDataSeries input, int period)
		{
			// Skips EmptyIndicator and asks CachedCalculationUnits directly for a TMA on input.
			// The first lambda accepts a candidate only when its Period equals period, and the
			// second sets Period on an instance. TMA(14) and TMA(InSeries, 14) therefore take
			// different paths, and nothing here makes them return the same object.
			return CachedCalculationUnits.GetCachedIndicator<TMA>(input, i => i.Period == period, i => i.Period = period);
		}

		/// <summary>
		/// period comes before signalPeriod, and both are int.
		/// </summary>
		public TRIX TRIX(int period, int signalPeriod)
		{
			return EmptyIndicator.TRIX(period, signalPeriod);
		}

		public TRIX TRIX(IDataSeries input, int period, int signalPeriod)
		{
			return EmptyIndicator.TRIX(input, period, signalPeriod);
		}

		/// <summary>
		/// fast comes before slow.
		/// </summary>
		public TSI TSI(int fast, int slow)
		{
			return EmptyIndicator.TSI(fast, slow);
		}

		public TSI TSI(IDataSeries input, int fast, int slow)
		{
			return EmptyIndicator.TSI(input, fast, slow);
		}

		/// <summary>
		/// Three ints in the order fast, intermediate, slow.
		/// </summary>
		public UltimateOscillator UltimateOscillator(int fast, int intermediate, int slow)
		{
			return EmptyIndicator.UltimateOscillator(fast, intermediate, slow);
		}

		public UltimateOscillator UltimateOscillator(IDataSeries input, int fast, int intermediate, int slow)
		{
			return EmptyIndicator.UltimateOscillator(input, fast, intermediate, slow);
		}

		/// <summary>
		/// period comes before volatilityPeriod.
		/// </summary>
		public VMA VMA(int period, int volatilityPeriod)
		{
			return EmptyIndicator.VMA(period, volatilityPeriod);
		}

		public VMA VMA(IDataSeries input, int period, int volatilityPeriod)
		{
			return EmptyIndicator.VMA(input, period, volatilityPeriod);
		}

		/// <summary>
		/// Parameterless accessor.
		/// </summary>
		public VOL VOL()
		{
			return EmptyIndicator.VOL();
		}

		public VOL VOL(IDataSeries input)
		{
			return EmptyIndicator.VOL(input);
		}

		/// <summary>
		/// One int period forwarded unchanged.
		/// </summary>
		public VOLMA VOLMA(int period)
		{
			return EmptyIndicator.VOLMA(period);
		}

		public VOLMA VOLMA(IDataSeries input, int period)
		{
			return EmptyIndicator.VOLMA(input, period);
		}

		/// <summary>
		/// fast comes before slow, as in the other two-speed oscillators.
		/// </summary>
		public VolumeOscillator VolumeOscillator(int fast, int slow)
		{
			return EmptyIndicator.VolumeOscillator(fast, slow);
		}

		public VolumeOscillator VolumeOscillator(IDataSeries input, int fast, int slow)
		{
			return EmptyIndicator.VolumeOscillator(input, fast, slow);
		}

		/// <summary>
		/// Parameterless accessor.
		/// </summary>
		public VolumeUpDown VolumeUpDown()
		{
			return EmptyIndicator.VolumeUpDown();
		}

		public VolumeUpDown VolumeUpDown(IDataSeries input)
		{
			return EmptyIndicator.VolumeUpDown(input);
		}

		/// <summary>
		/// period comes before smooth.
		/// </summary>
		public VROC VROC(int period, int smooth)
		{
			return EmptyIndicator.VROC(period, smooth);
		}

		public VROC VROC(IDataSeries input, int period, int smooth)
		{
			return EmptyIndicator.VROC(input, period, smooth);
		}

		/// <summary>
		/// One int period forwarded unchanged.
		/// </summary>
		public VWMA VWMA(int period)
		{
			return EmptyIndicator.VWMA(period);
		}

		public VWMA VWMA(IDataSeries input, int period)
		{
			return EmptyIndicator.VWMA(input, period);
		}

		/// <summary>
		/// One int period forwarded unchanged.
		/// </summary>
		public WilliamsR WilliamsR(int period)
		{
			return EmptyIndicator.WilliamsR(period);
		}

		public WilliamsR WilliamsR(IDataSeries input, int period)
		{
			return EmptyIndicator.WilliamsR(input, period);
		}

		/// <summary>
		/// The setting is barsBack rather than period; it is forwarded unchanged.
		/// </summary>
		public HighestHighIndex HighestHighIndex(int barsBack)
		{
			return EmptyIndicator.HighestHighIndex(barsBack);
		}

		public HighestHighIndex HighestHighIndex(IDataSeries input, int barsBack)
		{
			return EmptyIndicator.HighestHighIndex(input, barsBack);
		}

		/// <summary>
		/// barsBack forwarded unchanged; the Index and Price variants are separate accessors with
		/// the same argument.
		/// </summary>
		public HighestHighPrice HighestHighPrice(int barsBack)
		{
			return EmptyIndicator.HighestHighPrice(barsBack);
		}

		public HighestHighPrice HighestHighPrice(IDataSeries input, int barsBack)
		{
			return EmptyIndicator.HighestHighPrice(input, barsBack);
		}

		/// <summary>
		/// Low-side counterpart of HighestHighIndex, with the same barsBack argument.
		/// </summary>
		public LowestLowIndex LowestLowIndex(int barsBack)
		{
			return EmptyIndicator.LowestLowIndex(barsBack);
		}

		public LowestLowIndex LowestLowIndex(IDataSeries input, int barsBack)
		{
			return EmptyIndicator.LowestLowIndex(input, barsBack);
		}

		/// <summary>
		/// Low-side counterpart of HighestHighPrice.
		/// </summary>
		public LowestLowPrice LowestLowPrice(int barsBack)
		{
			return EmptyIndicator.LowestLowPrice(barsBack);
		}

		public LowestLowPrice LowestLowPrice(IDataSeries input, int barsBack)
		{
			return EmptyIndicator.LowestLowPrice(input, barsBack);
		}

		/// <summary>
		/// range is optional and defaults to PivotPointsRange.Day, so PivotPoints(mode) and
		/// PivotPoints(mode, PivotPointsRange.Day) forward the same values.
		/// </summary>
		public PivotPoints PivotPoints(PivotPointsMode mode, PivotPointsRange range = PivotPointsRange.Day)
		{
			return EmptyIndicator.PivotPoints(mode, range);
		}

		public PivotPoints PivotPoints(IDataSeries input, PivotPointsMode mode, PivotPointsRange range = PivotPointsRange.Day)
		{
			return EmptyIndicator.PivotPoints(input, mode, range);
		}

		/// <summary>
		/// Short BBWidth form with two settings; the longer overload below adds average and
		/// divider.
		/// </summary>
		public BBWidth BBWidth(double stdDev, int period)
		{
			return EmptyIndicator.BBWidth(stdDev, period);
		}

		/// <summary>
		/// numStdDev and divider are doubles, while period and average are int. BBWidth(2, 20, 5,
		/// 1) therefore forwards numStdDev 2.0, period 20, average 5 and divider 1.0.
		/// </summary>
		public BBWidth BBWidth(double numStdDev, int period, int average, double divider)
		{
			return EmptyIndicator.BBWidth(numStdDev, period, average, divider);
		}

		public BBWidth BBWidth(IDataSeries input, double stdDev, int period)
		{
			return EmptyIndicator.BBWidth(input, stdDev, period);
		}

		public BBWidth BBWidth(IDataSeries input, double numStdDev, int period, int average, double divider)
		{
			return EmptyIndicator.BBWidth(input, numStdDev, period, average, divider);
		}

		/// <summary>
		/// bandsDeviation is a double, followed by two ints in the order bandsPeriod, signalSize.
		/// </summary>
		public BBBreakOutSpeed BBBreakOutSpeed(double bandsDeviation, int bandsPeriod, int signalSize)
		{
			return EmptyIndicator.BBBreakOutSpeed(bandsDeviation, bandsPeriod, signalSize);
		}

		public BBBreakOutSpeed BBBreakOutSpeed(IDataSeries input, double bandsDeviation, int bandsPeriod, int signalSize)
		{
			return EmptyIndicator.BBBreakOutSpeed(input, bandsDeviation, bandsPeriod, signalSize);
		}

		/// <summary>
		/// Same deviation-then-period order as Bollinger.
		/// </summary>
		public BollingerPercentB BollingerPercentB(double stdDev, int period)
		{
			return EmptyIndicator.BollingerPercentB(stdDev, period);
		}

		public BollingerPercentB BollingerPercentB(IDataSeries input, double stdDev, int period)
		{
			return EmptyIndicator.BollingerPercentB(input, stdDev, period);
		}

		/// <summary>
		/// Parameterless accessor.
		/// </summary>
		public OutsideBar OutsideBar()
		{
			return EmptyIndicator.OutsideBar();
		}

		public OutsideBar OutsideBar(IDataSeries input)
		{
			return EmptyIndicator.OutsideBar(input);
		}

		/// <summary>
		/// The full no-input form with both EMA periods. The shorter overloads below forward fewer
		/// arguments, and what EmptyIndicator uses for the missing ones is decided there.
		/// </summary>
		public DoubleStochastics DoubleStochastics(int period, DoubleStochasticsMode mode, int eMAPeriod1, int eMAPeriod2)
		{
			return EmptyIndicator.DoubleStochastics(period, mode, eMAPeriod1, eMAPeriod2);
		}

		/// <summary>
		/// Double stochastics indicator.
		/// </summary>
		public DoubleStochastics DoubleStochastics(int period)
		{
			// Forwards only period.
			return EmptyIndicator.DoubleStochastics(period);
		}

		/// <summary>
		/// Double Stochastics indicator.
		/// </summary>
		public DoubleStochastics DoubleStochastics(int period, DoubleStochasticsMode mode, int eMAPeriod1)
		{
			// Forwards period, mode and the first EMA period; there is no explicit-input version
			// of this three-argument form.
			return EmptyIndicator.DoubleStochastics(period, mode, eMAPeriod1);
		}

		/// <summary>
		/// Double stochastics indicator.
		/// </summary>
		public DoubleStochastics DoubleStochastics(IDataSeries input, int period, DoubleStochasticsMode mode, int eMAPeriod1, int eMAPeriod2)
		{
			// The only explicit-input DoubleStochastics overload, and it requires all four
			// settings.
			return EmptyIndicator.DoubleStochastics(input, period, mode, eMAPeriod1, eMAPeriod2);
		}

		/// <summary>
		/// One int period forwarded unchanged.
		/// </summary>
		public RSL RSL(int period)
		{
			return EmptyIndicator.RSL(period);
		}

		public RSL RSL(IDataSeries input, int period)
		{
			return EmptyIndicator.RSL(input, period);
		}

		/// <summary>
		/// includeWeekend is the only setting; it is a bool, unlike PriorDayOHLC's CalcMode.
		/// </summary>
		public PriorDayOHLCext PriorDayOHLCext(bool includeWeekend)
		{
			return EmptyIndicator.PriorDayOHLCext(includeWeekend);
		}

		public PriorDayOHLCext PriorDayOHLCext(IDataSeries input, bool includeWeekend)
		{
			return EmptyIndicator.PriorDayOHLCext(input, includeWeekend);
		}

		/// <summary>
		/// Daily performance indicator
		/// </summary>
		public DailyPerformance DailyPerformance(DailyPerformanceReference reference, DailyPerformanceCalculationMode mode, int daysAgo)
		{
			// reference and mode are enum settings and daysAgo an int. All three are forwarded
			// positionally.
			return EmptyIndicator.DailyPerformance(reference, mode, daysAgo);
		}

		/// <summary>
		/// Daily performance indicator
		/// </summary>
		public DailyPerformance DailyPerformance(IDataSeries input, DailyPerformanceReference reference, DailyPerformanceCalculationMode mode, int daysAgo)
		{
			return EmptyIndicator.DailyPerformance(input, reference, mode, daysAgo);
		}

		/// <summary>
		/// One int period forwarded unchanged.
		/// </summary>
		public ChaikinVolatility ChaikinVolatility(int period)
		{
			return EmptyIndicator.ChaikinVolatility(period);
		}

		public ChaikinVolatility ChaikinVolatility(IDataSeries input, int period)
		{
			return EmptyIndicator.ChaikinVolatility(input, period);
		}

		/// <summary>
		/// One int period forwarded unchanged.
		/// </summary>
		public DEMA DEMA(int period)
		{
			return EmptyIndicator.DEMA(period);
		}

		public DEMA DEMA(IDataSeries input, int period)
		{
			return EmptyIndicator.DEMA(input, period);
		}

		/// <summary>
		/// wMAPeriods is the single setting; the name is used as it stands.
		/// </summary>
		public HilbertTransform HilbertTransform(int wMAPeriods)
		{
			return EmptyIndicator.HilbertTransform(wMAPeriods);
		}

		public HilbertTransform HilbertTransform(IDataSeries input, int wMAPeriods)
		{
			return EmptyIndicator.HilbertTransform(input, wMAPeriods);
		}

		/// <summary>
		/// Parameterless accessor.
		/// </summary>
		public HomodyneDiscriminator HomodyneDiscriminator()
		{
			return EmptyIndicator.HomodyneDiscriminator();
		}

		public HomodyneDiscriminator HomodyneDiscriminator(IDataSeries input)
		{
			return EmptyIndicator.HomodyneDiscriminator(input);
		}

		/// <summary>
		/// One int period forwarded unchanged.
		/// </summary>
		public LinRegIntercept LinRegIntercept(int period)
		{
			return EmptyIndicator.LinRegIntercept(period);
		}

		public LinRegIntercept LinRegIntercept(IDataSeries input, int period)
		{
			return EmptyIndicator.LinRegIntercept(input, period);
		}

		/// <summary>
		/// One int period forwarded unchanged.
		/// </summary>
		public LinRegSlope LinRegSlope(int period)
		{
			return EmptyIndicator.LinRegSlope(period);
		}

		public LinRegSlope LinRegSlope(IDataSeries input, int period)
		{
			return EmptyIndicator.LinRegSlope(input, period);
		}

		/// <summary>
		/// One int period forwarded unchanged.
		/// </summary>
		public RSquared RSquared(int period)
		{
			return EmptyIndicator.RSquared(period);
		}

		public RSquared RSquared(IDataSeries input, int period)
		{
			return EmptyIndicator.RSquared(input, period);
		}

		/// <summary>
		/// One int period forwarded unchanged.
		/// </summary>
		public SMMA SMMA(int period)
		{
			return EmptyIndicator.SMMA(period);
		}

		public SMMA SMMA(IDataSeries input, int period)
		{
			return EmptyIndicator.SMMA(input, period);
		}

		/// <summary>
		/// SuperTrend Indicator
		/// </summary>
		public SuperTrend SuperTrend(SuperTrendMAType maType, SuperTrendMode stMode, int length, double multiplier, int smooth)
		{
			// Five settings, in the order maType, stMode, length, multiplier, smooth; only
			// multiplier is a double.
			return EmptyIndicator.SuperTrend(maType, stMode, length, multiplier, smooth);
		}

		/// <summary>
		/// SuperTrend Indicator
		/// </summary>
		public SuperTrend SuperTrend(IDataSeries input, SuperTrendMAType maType, SuperTrendMode stMode, int length, double multiplier, int smooth)
		{
			return EmptyIndicator.SuperTrend(input, maType, stMode, length, multiplier, smooth);
		}

		/// <summary>
		/// period and tCount are int, and vFactor is a double.
		/// </summary>
		public T3 T3(int period, int tCount, double vFactor)
		{
			return EmptyIndicator.T3(period, tCount, vFactor);
		}

		public T3 T3(IDataSeries input, int period, int tCount, double vFactor)
		{
			return EmptyIndicator.T3(input, period, tCount, vFactor);
		}

		public IchimokuCloud IchimokuCloud(int periodFast, int periodMedium, int periodSlow)
		{
			// Goes through EmptyIndicator, unlike the explicit-input overload below.
			return EmptyIndicator.IchimokuCloud(periodFast, periodMedium, periodSlow);
		}

		public IchimokuCloud IchimokuCloud(IDataSeries input, int periodFast, int periodMedium, int periodSlow)
		{
			// Skips EmptyIndicator and looks up an IchimokuCloud on input directly. A candidate
			// matches only if all three periods are equal: a request for (9, 26, 52) against a
			// held (9, 26, 26) fails on PeriodSlow, and the setter then assigns all three values.
			return CachedCalculationUnits.GetCachedIndicator<IchimokuCloud>(input, i => i.PeriodFast == periodFast && i.PeriodMedium == periodMedium && i.PeriodSlow == periodSlow, i => { i.PeriodFast = periodFast; i.PeriodMedium = periodMedium; i.PeriodSlow = periodSlow; });
		}

		public MAEnvelopes MAEnvelopes(MAEnvelopesMAType mAType, int period, double envelopePercentage)
		{
			// mAType selects the average type; period and envelopePercentage follow.
			return EmptyIndicator.MAEnvelopes(mAType, period, envelopePercentage);
		}

		public MAEnvelopes MAEnvelopes(IDataSeries input, MAEnvelopesMAType mAType, int period, double envelopePercentage)
		{
			return EmptyIndicator.MAEnvelopes(input, mAType, period, envelopePercentage);
		}

		public GetDayBar GetDayBar(int daysAgo)
		{
			// daysAgo is forwarded as is; no bound against the available history is checked here.
			return EmptyIndicator.GetDayBar(daysAgo);
		}

		public GetDayBar GetDayBar(IDataSeries input, int daysAgo)
		{
			return EmptyIndicator.GetDayBar(input, daysAgo);
		}

		public TickCounter TickCounter(TickCounterUpDown upDown, TickCounterAbsPercent absPercent, Font textFont, Color textColor)
		{
			// The Font and Color display arguments are forwarded together with the two enum
			// settings, in the order given.
			return EmptyIndicator.TickCounter(upDown, absPercent, textFont, textColor);
		}

		public TickCounter TickCounter(IDataSeries input, TickCounterUpDown upDown, TickCounterAbsPercent absPercent, Font textFont, Color textColor)
		{
			return EmptyIndicator.TickCounter(input, upDown, absPercent, textFont, textColor);
		}

		public InsideBarsMT InsideBarsMT()
		{
			// The parameterless form goes through EmptyIndicator, while the tolerance overloads
			// below go to CachedCalculationUnits directly.
			return EmptyIndicator.InsideBarsMT();
		}

		/// <summary>
		/// InsideBars indicator
		/// </summary>
		/// <param name="toleranceUnit">Tolerance Unit (None, Ticks, Percent)</param>
		/// <param name="toleranceValue">Tolerance Value</param>
		public InsideBarsMT InsideBarsMT(InsideBarsMTToleranceUnit toleranceUnit, int toleranceValue)
		{
			// Reads InSeries at call time, whereas the lead EmptyIndicator kept whatever InSeries
			// held on its first use. A match needs both ToleranceUnit and ToleranceValue to be
			// equal, and the setter assigns both.
			return CachedCalculationUnits.GetCachedIndicator<InsideBarsMT>(InSeries, i => i.ToleranceUnit == toleranceUnit && i.ToleranceValue == toleranceValue, i => { i.ToleranceUnit = toleranceUnit; i.ToleranceValue = toleranceValue; });
		}

		/// <summary>
		/// InsideBars indicator
		/// </summary>
		/// <param name="input">Datasource to process</param>
		/// <param name="toleranceUnit">Tolerance Unit (None, Ticks, Percent)</param>
		/// <param name="toleranceValue">Tolerance Value</param>
		public InsideBarsMT InsideBarsMT(IDataSeries input, InsideBarsMTToleranceUnit toleranceUnit, int toleranceValue)
		{
			// Same match and setter as the overload above, but the lookup is on the passed input
			// instead of InSeries.
			return CachedCalculationUnits.GetCachedIndicator<InsideBarsMT>(input, i => i.ToleranceUnit == toleranceUnit && i.ToleranceValue == toleranceValue, i => { i.ToleranceUnit = toleranceUnit; i.ToleranceValue = toleranceValue; });
		}

		public P123 P123(int trendSize)
		{
			// trendSize is the only setting.
			return EmptyIndicator.P123(trendSize);
		}

		public P123 P123(IDataSeries input, int trendSize)
		{
			return EmptyIndicator.P123(input, trendSize);
		}

		public P123Adv P123Adv(int trendSize)
		{
			// Same single trendSize as P123.
			return EmptyIndicator.P123Adv(trendSize);
		}

		public P123Adv P123Adv(IDataSeries input, int trendSize)
		{
			return EmptyIndicator.P123Adv(input, trendSize);
		}

		/// <summary>
		/// The shortest of the nine P123Pro overloads. It has no validationMethod,
		/// breakTheTrendByCS or CalculateOn arguments, so those are left to EmptyIndicator.
		/// </summary>
		public P123Pro P123Pro(int trendSize, int breakageP2, P123ProInfo extInfo, double p2Distance, double p3Distance, double p3BreakageDistance)
		{
			return EmptyIndicator.P123Pro(trendSize, breakageP2, extInfo, p2Distance, p3Distance, p3BreakageDistance);
		}

		public P123Pro P123Pro(IDataSeries input, int trendSize, int breakageP2, P123ProInfo extInfo, double p2Distance, double p3Distance, double p3BreakageDistance)
		{
			return EmptyIndicator.P123Pro(input, trendSize, breakageP2, extInfo, p2Distance, p3Distance, p3BreakageDistance);
		}

		/// <summary>
		/// Adds validationMethod and breakTheTrendByCS to the short form; there is no no-input
		/// overload with these plus the two CalculateOn arguments unless necessaryDataSeries is
		/// also given.
		/// </summary>
		public P123Pro P123Pro(int trendSize, int breakageP2, P123ProInfo extInfo, P123ProValidationMethod validationMethod, double p2Distance, double p3Distance, double p3BreakageDistance, bool breakTheTrendByCS)
		{
			return EmptyIndicator.P123Pro(trendSize, breakageP2, extInfo, validationMethod, p2Distance, p3Distance, p3BreakageDistance, breakTheTrendByCS);
		}

		public P123Pro P123Pro(IDataSeries input, int trendSize, int breakageP2, P123ProInfo extInfo, P123ProValidationMethod validationMethod, double p2Distance, double p3Distance, double p3BreakageDistance, bool breakTheTrendByCS, P123ProCalculateOn p123ProCalculateOn, P123ProCalculateOn breakOutCalculateOn)
		{
			// The two P123ProCalculateOn arguments share a type: the first is p123ProCalculateOn
			// and the second breakOutCalculateOn, so swapping them compiles without error.
			return EmptyIndicator.P123Pro(input, trendSize, breakageP2, extInfo, validationMethod, p2Distance, p3Distance, p3BreakageDistance, breakTheTrendByCS, p123ProCalculateOn, breakOutCalculateOn);
		}

		public P123Pro P123Pro(int trendSize, P123Pro.P123ProNecessaryDataSeries necessaryDataSeries, int breakageP2, P123ProInfo extInfo, P123ProValidationMethod validationMethod, double p2Distance, double p3Distance, double p3BreakageDistance, bool breakTheTrendByCS)
		{
			// necessaryDataSeries, a P123Pro nested type, sits between trendSize and breakageP2 in
			// this and the following three overloads.
			return EmptyIndicator.P123Pro(trendSize, necessaryDataSeries, breakageP2, extInfo, validationMethod, p2Distance, p3Distance, p3BreakageDistance, breakTheTrendByCS);
		}

		public P123Pro P123Pro(IDataSeries input, int trendSize, P123Pro.P123ProNecessaryDataSeries necessaryDataSeries, int breakageP2, P123ProInfo extInfo, P123ProValidationMethod validationMethod, double p2Distance, double p3Distance, double p3BreakageDistance, bool breakTheTrendByCS)
		{
			return EmptyIndicator.P123Pro(input, trendSize, necessaryDataSeries, breakageP2, extInfo, validationMethod, p2Distance, p3Distance, p3BreakageDistance, breakTheTrendByCS);
		}

		public P123Pro P123Pro(int trendSize, P123Pro.P123ProNecessaryDataSeries necessaryDataSeries, int breakageP2, P123ProInfo extInfo, P123ProValidationMethod validationMethod, double p2Distance, double p3Distance, double p3BreakageDistance, bool breakTheTrendByCS, P123ProCalculateOn p123ProCalculateOn, P123ProCalculateOn breakOutCalculateOn)
		{
			return EmptyIndicator.P123Pro(trendSize, necessaryDataSeries, breakageP2, extInfo, validationMethod, p2Distance, p3Distance, p3BreakageDistance, breakTheTrendByCS, p123ProCalculateOn, breakOutCalculateOn);
		}

		public P123Pro P123Pro(IDataSeries input, int trendSize, P123Pro.P123ProNecessaryDataSeries necessaryDataSeries, int breakageP2, P123ProInfo extInfo, P123ProValidationMethod validationMethod, double p2Distance, double p3Distance, double p3BreakageDistance, bool breakTheTrendByCS, P123ProCalculateOn p123ProCalculateOn, P123ProCalculateOn breakOutCalculateOn)
		{
			return EmptyIndicator.P123Pro(input, trendSize, necessaryDataSeries, breakageP2, extInfo, validationMethod, p2Distance, p3Distance, p3BreakageDistance, breakTheTrendByCS, p123ProCalculateOn, breakOutCalculateOn);
		}

		public P123Pro P123Pro(IDataSeries input, int trendSize, int breakageP2, P123ProInfo extInfo, P123ProValidationMethod validationMethod, double p2Distance, double p3Distance, double p3BreakageDistance, bool breakTheTrendByCS)
		{
			// Explicit-input counterpart of the nine-argument no-input form, without
			// necessaryDataSeries or CalculateOn.
			return EmptyIndicator.P123Pro(input, trendSize, breakageP2, extInfo, validationMethod, p2Distance, p3Distance, p3BreakageDistance, breakTheTrendByCS);
		}

		public ReversalBars ReversalBars()
		{
			// Parameterless accessor.
			return EmptyIndicator.ReversalBars();
		}

		public ReversalBars ReversalBars(IDataSeries input)
		{
			return EmptyIndicator.ReversalBars(input);
		}

		/// <summary>
		/// One int period forwarded unchanged.
		/// </summary>
		public MIN MIN(int period)
		{
			return EmptyIndicator.MIN(period);
		}

		public MIN MIN(IDataSeries input, int period)
		{
			return EmptyIndicator.MIN(input, period);
		}

		/// <summary>
		/// Counterpart of MIN, with the same single period.
		/// </summary>
		public MAX MAX(int period)
		{
			return EmptyIndicator.MAX(period);
		}

		public MAX MAX(IDataSeries input, int period)
		{
			return EmptyIndicator.MAX(input, period);
		}

		public MarketPhases MarketPhases(int trendSize)
		{
			// trendSize is the only setting, as in P123.
			return EmptyIndicator.MarketPhases(trendSize);
		}

		public MarketPhases MarketPhases(IDataSeries input, int trendSize)
		{
			return EmptyIndicator.MarketPhases(input, trendSize);
		}

		public MarketPhasesAdv MarketPhasesAdv(int trendSize)
		{
			return EmptyIndicator.MarketPhasesAdv(trendSize);
		}

		public MarketPhasesAdv MarketPhasesAdv(int trendSize, double phase4Level, double phase5Level)
		{
			// phase4Level and phase5Level are doubles that follow trendSize. The shorter overload
			// above omits both.
			return EmptyIndicator.MarketPhasesAdv(trendSize, phase4Level, phase5Level);
		}

		public MarketPhasesAdv MarketPhasesAdv(IDataSeries input, int trendSize)
		{
			return EmptyIndicator.MarketPhasesAdv(input, trendSize);
		}

		public MarketPhasesAdv MarketPhasesAdv(IDataSeries input, int trendSize, double phase4Level, double phase5Level)
		{
			return EmptyIndicator.MarketPhasesAdv(input, trendSize, phase4Level, phase5Level);
		}

		public MarketPhasesPro MarketPhasesPro(int trendSize, double phase4Level, double phase5Level, P123ProValidationMethod validationMethod, double p2Distance, double p3Distance, double p3BreakageDistance, bool breakTheTrendByCS, P123ProCalculateOn p123CalculateOn)
		{
			// This no-input form reads InSeries itself and skips EmptyIndicator. A held instance
			// matches only if all nine properties equal the arguments; validationMethod maps to
			// P2ValidationMethod. Doubles use ==, so a p2Distance computed as 0.1 + 0.2
			// (0.30000000000000004) does not match a stored 0.3.
			return CachedCalculationUnits.GetCachedIndicator<MarketPhasesPro>(InSeries, i => i.TrendSize == trendSize && i.Phase4Level == phase4Level && i.Phase5Level == phase5Level && i.P2ValidationMethod == validationMethod && i.P2Distance == p2Distance && i.P3Distance == p3Distance && i.P3BreakageDistance == p3BreakageDistance && i.BreakTheTrendByCS == breakTheTrendByCS && i.P123CalculateOn == p123CalculateOn, i => { i.TrendSize = trendSize; i.Phase4Level = phase4Level; i.Phase5Level = phase5Level; i.P2ValidationMethod = validationMethod; i.P2Distance = p2Distance; i.P3Distance = p3Distance; i.P3BreakageDistance = p3BreakageDistance; i.BreakTheTrendByCS = breakTheTrendByCS; i.P123CalculateOn = p123CalculateOn; });
		}

		public MarketPhasesPro MarketPhasesPro(int trendSize, P123ProValidationMethod validationMethod, double p2Distance, double p3Distance, double p3BreakageDistance, bool breakTheTrendByCS)
		{
			// Shorter form without the phase levels or p123CalculateOn; it goes through
			// EmptyIndicator rather than the direct lookup above.
			return EmptyIndicator.MarketPhasesPro(trendSize, validationMethod, p2Distance, p3Distance, p3BreakageDistance, breakTheTrendByCS);
		}

		public MarketPhasesPro MarketPhasesPro(IDataSeries input, int trendSize, P123ProValidationMethod validationMethod, double p2Distance, double p3Distance, double p3BreakageDistance, bool breakTheTrendByCS)
		{
			return EmptyIndicator.MarketPhasesPro(input, trendSize, validationMethod, p2Distance, p3Distance, p3BreakageDistance, breakTheTrendByCS);
		}

		public MarketPhasesPro MarketPhasesPro(IDataSeries input, int trendSize, double phase4Level, double phase5Level, P123ProValidationMethod validationMethod, double p2Distance, double p3Distance, double p3BreakageDistance, bool breakTheTrendByCS, P123ProCalculateOn p123CalculateOn)
		{
			// The explicit-input form with the same ten settings as the direct-lookup overload,
			// yet it forwards to EmptyIndicator instead.
			return EmptyIndicator.MarketPhasesPro(input, trendSize, phase4Level, phase5Level, validationMethod, p2Distance, p3Distance, p3BreakageDistance, breakTheTrendByCS, p123CalculateOn);
		}

		public PercentEnvelopes PercentEnvelopes(double percent)
		{
			// percent is the only setting, a double.
			return EmptyIndicator.PercentEnvelopes(percent);
		}

		public PercentEnvelopes PercentEnvelopes(IDataSeries input, double percent)
		{
			return EmptyIndicator.PercentEnvelopes(input, percent);
		}

		/// <summary>
		/// BarsSerie
		/// </summary>
		public BarsSerie BarsSerie()
		{
			// Parameterless accessor.
			return EmptyIndicator.BarsSerie();
		}

		public BarsSerie BarsSerie(IDataSeries input)
		{
			return EmptyIndicator.BarsSerie(input);
		}

		/// <summary>
		/// Zig Zag
		/// </summary>
		public ZigZag ZigZag(double zigZagValue, ZigZagType zigZagType, ZigZagLabel zigZagLabel, bool useHighLow)
		{
			// zigZagValue is a double, followed by two enums and the useHighLow flag.
			return EmptyIndicator.ZigZag(zigZagValue, zigZagType, zigZagLabel, useHighLow);
		}

		/// <summary>
		/// Zig Zag
		/// </summary>
		public ZigZag ZigZag(IDataSeries input, double zigZagValue, ZigZagType zigZagType, ZigZagLabel zigZagLabel, bool useHighLow)
		{
			return EmptyIndicator.ZigZag(input, zigZagValue, zigZagType, zigZagLabel, useHighLow);
		}

		public DailyQuoteMoves DailyQuoteMoves()
		{
			// Parameterless accessor.
			return EmptyIndicator.DailyQuoteMoves();
		}

		public DailyQuoteMoves DailyQuoteMoves(IDataSeries input)
		{
			return EmptyIndicator.DailyQuoteMoves(input);
		}

		/// <summary>
		/// CandleStickPattern indicator
		/// </summary>
		public CandleStickPattern CandleStickPattern(CandleStickPatterns candleStickPatterns, int trendStrength)
		{
			// candleStickPatterns selects which pattern to test. The CandleSticks accessors below
			// each have a fixed pattern type and take only trendStrength.
			return EmptyIndicator.CandleStickPattern(candleStickPatterns, trendStrength);
		}

		/// <summary>
		/// CandleStickPattern indicator
		/// </summary>
		public CandleStickPattern CandleStickPattern(IDataSeries input, CandleStickPatterns candleStickPatterns, int trendStrength)
		{
			return EmptyIndicator.CandleStickPattern(input, candleStickPatterns, trendStrength);
		}

		/// <summary>
		/// CandleSticksHammer indicator
		/// </summary>
		public CandleSticksHammer CandleSticksHammer(int trendStrength)
		{
			// trendStrength is the only setting, forwarded unchanged.
			return EmptyIndicator.CandleSticksHammer(trendStrength);
		}

		/// <summary>
		/// CandleSticksHammer indicator
		/// </summary>
		public CandleSticksHammer CandleSticksHammer(IDataSeries input, int trendStrength)
		{
			return EmptyIndicator.CandleSticksHammer(input, trendStrength);
		}

		/// <summary>
		/// CandleSticksGreenHammer indicator
		/// </summary>
		public CandleSticksGreenHammer CandleSticksGreenHammer(int trendStrength)
		{
			// Same trendStrength-only shape as CandleSticksHammer.
			return EmptyIndicator.CandleSticksGreenHammer(trendStrength);
		}

		/// <summary>
		/// CandleSticksGreenHammer indicator
		/// </summary>
		public CandleSticksGreenHammer CandleSticksGreenHammer(IDataSeries input, int trendStrength)
		{
			return EmptyIndicator.CandleSticksGreenHammer(input, trendStrength);
		}

		/// <summary>
		/// CandleSticksReversalBarLong indicator
		/// </summary>
		public CandleSticksReversalBarLong CandleSticksReversalBarLong(int trendStrength)
		{
			// trendStrength forwarded unchanged.
			return EmptyIndicator.CandleSticksReversalBarLong(trendStrength);
		}

		/// <summary>
		/// CandleSticksReversalBarLong indicator
		/// </summary>
		public CandleSticksReversalBarLong CandleSticksReversalBarLong(IDataSeries input, int trendStrength)
		{
			return EmptyIndicator.CandleSticksReversalBarLong(input, trendStrength);
		}

		/// <summary>
		/// CandleSticksReversalBarShort indicator
		/// </summary>
		public CandleSticksReversalBarShort CandleSticksReversalBarShort(int trendStrength)
		{
			// Short-side counterpart of the long reversal accessor, with the same argument.
			return EmptyIndicator.CandleSticksReversalBarShort(trendStrength);
		}

		/// <summary>
		/// CandleSticksReversalBarShort indicator
		/// </summary>
		public CandleSticksReversalBarShort CandleSticksReversalBarShort(IDataSeries input, int trendStrength)
		{
			return EmptyIndicator.CandleSticksReversalBarShort(input, trendStrength);
		}

		/// <summary>
		/// CandleSticksBearishEngulfing indicator
		/// </summary>
		public CandleSticksBearishEngulfing CandleSticksBearishEngulfing(int trendStrength)
		{
			// trendStrength forwarded unchanged.
			return EmptyIndicator.CandleSticksBearishEngulfing(trendStrength);
		}

		/// <summary>
		/// CandleSticksBearishEngulfing indicator
		/// </summary>
		public CandleSticksBearishEngulfing CandleSticksBearishEngulfing(IDataSeries input, int trendStrength)
		{
			return EmptyIndicator.CandleSticksBearishEngulfing(input, trendStrength);
		}

		/// <summary>
		/// CandleSticksBearishHarami indicator
		/// </summary>
		public CandleSticksBearishHarami CandleSticksBearishHarami(int trendStrength)
		{
			return EmptyIndicator.CandleSticksBearishHarami(trendStrength);
		}

		/// <summary>
		/// CandleSticksBearishHarami indicator
		/// </summary>
		public CandleSticksBearishHarami CandleSticksBearishHarami(IDataSeries input, int trendStrength)
		{
			return EmptyIndicator.CandleSticksBearishHarami(input, trendStrength);
		}

		/// <summary>
		/// CandleSticksBullishEngulfing indicator
		/// </summary>
		public CandleSticksBullishEngulfing CandleSticksBullishEngulfing(int trendStrength)
		{
			// Bullish counterpart of CandleSticksBearishEngulfing, with the same argument.
			return EmptyIndicator.CandleSticksBullishEngulfing(trendStrength);
		}

		/// <summary>
		/// CandleSticksBullishEngulfing indicator
		/// </summary>
		public CandleSticksBullishEngulfing CandleSticksBullishEngulfing(IDataSeries input, int trendStrength)
		{
			return EmptyIndicator.CandleSticksBullishEngulfing(input, trendStrength);
		}

		/// <summary>
		/// CandleSticksBullishHarami indicator
		/// </summary>
		public CandleSticksBullishHarami CandleSticksBullishHarami(int trendStrength)
		{
			return EmptyIndicator.CandleSticksBullishHarami(trendStrength);
		}

		/// <summary>
		/// CandleSticksBullishHarami indicator
		/// </summary>
		public CandleSticksBullishHarami CandleSticksBullishHarami(IDataSeries input, int trendStrength)
		{
			return EmptyIndicator.CandleSticksBullishHarami(input, trendStrength);
		}

		/// <summary>
		/// CandleSticksDarkCloudCover indicator
		/// </summary>
		public CandleSticksDarkCloudCover CandleSticksDarkCloudCover(int trendStrength)
		{
			return EmptyIndicator.CandleSticksDarkCloudCover(trendStrength);
		}

		/// <summary>
		/// CandleSticksDarkCloudCover indicator
		/// </summary>
		public CandleSticksDarkCloudCover CandleSticksDarkCloudCover(IDataSeries input, int trendStrength)
		{
			return EmptyIndicator.CandleSticksDarkCloudCover(input, trendStrength);
		}

		/// <summary>
		/// CandleSticksDoji indicator
		/// </summary>
		public CandleSticksDoji CandleSticksDoji(int trendStrength)
		{
			// trendStrength forwarded unchanged.
			return EmptyIndicator.CandleSticksDoji(trendStrength);
		}

		/// <summary>
		/// CandleSticksDoji indicator
		/// </summary>
		public CandleSticksDoji CandleSticksDoji(IDataSeries input, int trendStrength)
		{
			return EmptyIndicator.CandleSticksDoji(input, trendStrength);
		}

		/// <summary>
		/// CandleSticksEveningStar indicator
		/// </summary>
		public CandleSticksEveningStar CandleSticksEveningStar(int trendStrength)
		{
			return EmptyIndicator.CandleSticksEveningStar(trendStrength);
		}

		/// <summary>
		/// CandleSticksEveningStar indicator
		/// </summary>
		public CandleSticksEveningStar CandleSticksEveningStar(IDataSeries input, int trendStrength)
		{
			return EmptyIndicator.CandleSticksEveningStar(input, trendStrength);
		}

		/// <summary>
		/// CandleSticksHangingMan indicator
		/// </summary>
		public CandleSticksHangingMan CandleSticksHangingMan(int trendStrength)
		{
			return EmptyIndicator.CandleSticksHangingMan(trendStrength);
		}

		/// <summary>
		/// CandleSticksHangingMan indicator
		/// </summary>
		public CandleSticksHangingMan CandleSticksHangingMan(IDataSeries input, int trendStrength)
		{
			return EmptyIndicator.CandleSticksHangingMan(input, trendStrength);
		}

		/// <summary>
		/// CandleSticksInvertedHammer indicator
		/// </summary>
		public CandleSticksInvertedHammer CandleSticksInvertedHammer(int trendStrength)
		{
			// trendStrength forwarded unchanged.
			return EmptyIndicator.CandleSticksInvertedHammer(trendStrength);
		}

		/// <summary>
		/// CandleSticksInvertedHammer indicator
		/// </summary>
		public CandleSticksInvertedHammer CandleSticksInvertedHammer(IDataSeries input, int trendStrength)
		{
			return EmptyIndicator.CandleSticksInvertedHammer(input, trendStrength);
		}

		/// <summary>
		/// CandleSticksRedInvertedHammer indicator
		/// </summary>
		public CandleSticksRedInvertedHammer CandleSticksRedInvertedHammer(int trendStrength)
		{
			return EmptyIndicator.CandleSticksRedInvertedHammer(trendStrength);
		}

		/// <summary>
		/// CandleSticksRedInvertedHammer indicator
		/// </summary>
		public CandleSticksRedInvertedHammer CandleSticksRedInvertedHammer(IDataSeries input, int trendStrength)
		{
			return EmptyIndicator.CandleSticksRedInvertedHammer(input, trendStrength);
		}

		/// <summary>
		/// CandleSticksMorningStar indicator
		/// </summary>
		public CandleSticksMorningStar CandleSticksMorningStar(int trendStrength)
		{
			return EmptyIndicator.CandleSticksMorningStar(trendStrength);
		}

		/// <summary>
		/// CandleSticksMorningStar indicator
		/// </summary>
		public CandleSticksMorningStar CandleSticksMorningStar(IDataSeries input, int trendStrength)
		{
			return EmptyIndicator.CandleSticksMorningStar(input, trendStrength);
		}

		/// <summary>
		/// CandleSticksShootingStar indicator
		/// </summary>
		public CandleSticksShootingStar CandleSticksShootingStar(int trendStrength)
		{
			return EmptyIndicator.CandleSticksShootingStar(trendStrength);
		}

		/// <summary>
		/// CandleSticksShootingStar indicator
		/// </summary>
		public CandleSticksShootingStar CandleSticksShootingStar(IDataSeries input, int trendStrength)
		{
			return EmptyIndicator.CandleSticksShootingStar(input, trendStrength);
		}

		/// <summary>
		/// CandleSticksThreeBlackCrows indicator
		/// </summary>
		public CandleSticksThreeBlackCrows CandleSticksThreeBlackCrows(int trendStrength)
		{
			// trendStrength forwarded unchanged.
			return EmptyIndicator.CandleSticksThreeBlackCrows(trendStrength);
		}

		/// <summary>
		/// CandleSticksThreeBlackCrows indicator
		/// </summary>
		public CandleSticksThreeBlackCrows CandleSticksThreeBlackCrows(IDataSeries input, int trendStrength)
		{
			return EmptyIndicator.CandleSticksThreeBlackCrows(input, trendStrength);
		}

		/// <summary>
		/// CandleSticksThreeWhiteSoldiers indicator
		/// </summary>
		public CandleSticksThreeWhiteSoldiers CandleSticksThreeWhiteSoldiers(int trendStrength)
		{
			return EmptyIndicator.CandleSticksThreeWhiteSoldiers(trendStrength);
		}

		/// <summary>
		/// CandleSticksThreeWhiteSoldiers indicator
		/// </summary>
		public CandleSticksThreeWhiteSoldiers CandleSticksThreeWhiteSoldiers(IDataSeries input, int trendStrength)
		{
			return EmptyIndicator.CandleSticksThreeWhiteSoldiers(input, trendStrength);
		}

		/// <summary>
		/// CandleSticksUpsideGapTwoCrows indicator
		/// </summary>
		public CandleSticksUpsideGapTwoCrows CandleSticksUpsideGapTwoCrows(int trendStrength)
		{
			return EmptyIndicator.CandleSticksUpsideGapTwoCrows(trendStrength);
		}

		/// <summary>
		/// CandleSticksUpsideGapTwoCrows indicator
		/// </summary>
		public CandleSticksUpsideGapTwoCrows CandleSticksUpsideGapTwoCrows(IDataSeries input, int trendStrength)
		{
			return EmptyIndicator.CandleSticksUpsideGapTwoCrows(input, trendStrength);
		}

		/// <summary>
		/// CandleSticksUpsideTasukiGap indicator
		/// </summary>
		public CandleSticksUpsideTasukiGap CandleSticksUpsideTasukiGap(int trendStrength)
		{
			// The last of the fixed-pattern candle accessors; the same single-argument shape
			// applies.
			return EmptyIndicator.CandleSticksUpsideTasukiGap(trendStrength);
		}

		/// <summary>
		/// CandleSticksUpsideTasukiGap indicator
		/// </summary>
		public CandleSticksUpsideTasukiGap CandleSticksUpsideTasukiGap(IDataSeries input, int trendStrength)
		{
			return EmptyIndicator.CandleSticksUpsideTasukiGap(input, trendStrength);
		}

		public AcceleratorOscillator AcceleratorOscillator(int lowerPeriod, int higherPeriod, int period)
		{
			// lowerPeriod, higherPeriod and period are all int and are forwarded in that order.
			return EmptyIndicator.AcceleratorOscillator(lowerPeriod, higherPeriod, period);
		}

		public AcceleratorOscillator AcceleratorOscillator(IDataSeries input, int lowerPeriod, int higherPeriod, int period)
		{
			return EmptyIndicator.AcceleratorOscillator(input, lowerPeriod, higherPeriod, period);
		}

		/// <summary>
		/// Climactic Distance
		/// </summary>
		public ClimacticDistance ClimacticDistance(int period, int thresholdPercent, Color climacticColor)
		{
			// ClimacticDistance has two shapes. A call like ClimacticDistance(10, 50) picks the
			// two-int overload below, while adding a Color selects this one.
			return EmptyIndicator.ClimacticDistance(period, thresholdPercent, climacticColor);
		}

		/// <summary>
		/// Climactic Distance
		/// </summary>
		public ClimacticDistance ClimacticDistance(IDataSeries input, int period, int thresholdPercent, Color climacticColor)
		{
			return EmptyIndicator.ClimacticDistance(input, period, thresholdPercent, climacticColor);
		}

		public ClimacticDistance ClimacticDistance(int sMAPeriod, int thresholdPercent)
		{
			// The first int is named sMAPeriod here but period in the Color overload above; in
			// both it precedes thresholdPercent.
			return EmptyIndicator.ClimacticDistance(sMAPeriod, thresholdPercent);
		}

		public ClimacticDistance ClimacticDistance(IDataSeries input, int sMAPeriod, int thresholdPercent)
		{
			return EmptyIndicator.ClimacticDistance(input, sMAPeriod, thresholdPercent);
		}

		public LocationPointFreeRide FreeRide(LocationPointFreeRide.FreeRideDirection direction, double rangeMultiplier, int tfNumber, bool checkBBWidth, int tfsAboveCurrent)
		{
			// The method is named FreeRide but returns LocationPointFreeRide, and its direction
			// type is nested in that class. tfNumber and tfsAboveCurrent are both int but are
			// separated by the bool checkBBWidth.
			return EmptyIndicator.FreeRide(direction, rangeMultiplier, tfNumber, checkBBWidth, tfsAboveCurrent);
		}

		public LocationPointFreeRide FreeRide(IDataSeries input, LocationPointFreeRide.FreeRideDirection direction, double rangeMultiplier, int tfNumber, bool checkBBWidth, int tfsAboveCurrent)
		{
			return EmptyIndicator.FreeRide(input, direction, rangeMultiplier, tfNumber, checkBBWidth, tfsAboveCurrent);
		}

		public LocationPointHeatmap LP_Heatmap(int barsLookBack, bool isExponential)
		{
			// Direct lookup on InSeries, skipping EmptyIndicator. A held LocationPointHeatmap
			// matches only when both BarsLookBack and IsExponential equal the arguments, and the
			// setter assigns both.
			return CachedCalculationUnits.GetCachedIndicator<LocationPointHeatmap>(InSeries, i => i.BarsLookBack == barsLookBack && i.IsExponential == isExponential, i => { i.BarsLookBack = barsLookBack; i.IsExponential = isExponential; });
		}

		public LocationPointHeatmap LP_Heatmap(IDataSeries input, int barsLookBack, bool isExponential)
		{
			// Same match and setter as above, keyed on the passed input.
			return CachedCalculationUnits.GetCachedIndicator<LocationPointHeatmap>(input, i => i.BarsLookBack == barsLookBack && i.IsExponential == isExponential, i => { i.BarsLookBack = barsLookBack; i.IsExponential = isExponential; });
		}

		/// <summary>
		/// Support Resistance combining clusters + turns 
		/// </summary>
		public ValmeTor.Base.Indicators.SupportResistanceAreas SupportResistanceAreas(int sensibilityFactor, double ATRRangeFactor, int levels, Color colorHigherHigh, Color colorHigherLow, Color colorLowerHigh, Color colorLowerLow, int opacity)
		{
			// After the three numeric settings come four Colors in the order higher high, higher
			// low, lower high, lower low, then the int opacity. All are forwarded positionally.
			return EmptyIndicator.SupportResistanceAreas(sensibilityFactor, ATRRangeFactor, levels, colorHigherHigh, colorHigherLow, colorLowerHigh, colorLowerLow, opacity);
		}

		/// <summary>
		/// Support Resistance combining clusters + turns 
		/// </summary>
		public ValmeTor.Base.Indicators.SupportResistanceAreas SupportResistanceAreas(IDataSeries input, int sensibilityFactor, double ATRRangeFactor, int levels, Color colorHigherHigh, Color colorHigherLow, Color colorLowerHigh, Color colorLowerLow, int opacity)
		{
			return EmptyIndicator.SupportResistanceAreas(input, sensibilityFactor, ATRRangeFactor, levels, colorHigherHigh, colorHigherLow, colorLowerHigh, colorLowerLow, opacity);
		}

		public HNDProbability HNDProbability(IDataSeries input, int period)
		{
			// Here the explicit-input overload is declared before the no-input one; declaration
			// order has no effect on overload resolution.
			return EmptyIndicator.HNDProbability(input, period);
		}

		public HNDProbability HNDProbability(int period)
		{
			return EmptyIndicator.HNDProbability(period);
		}

		public HoldNDays HoldNDays(IDataSeries input, int period, bool showProbability)
		{
			// period and showProbability are forwarded together with the series.
			return EmptyIndicator.HoldNDays(input, period, showProbability);
		}

		public HoldNDays HoldNDays(int period, bool showProbability)
		{
			// The no-input counterpart forwards the same two settings.
			return EmptyIndicator.HoldNDays(period, showProbability);
		}
	}
}
