/*
 * Gives indicator code one method per indicator type, each returning an instance for an input
 * series and a set of parameters, all obtained through CachedCalculationUnits.GetCachedIndicator.
 * Most types come as a pair of overloads: the shorter one fills in InSeries as the input and
 * forwards to the one taking an IDataSeries. The longer one passes two lambdas: one tests whether
 * an instance's properties equal the arguments, and one assigns the arguments to an instance.
 * Types without parameters use the single-argument form of GetCachedIndicator instead. At the end,
 * HighestBar and LowestBar share one static scan, ExtremeBar, which finds how many bars ago the
 * largest or smallest value in a window of a DoubleSeries lies. Every public method here carries
 * NoInlining, so the JIT keeps each one as a separate call instead of merging its body into the
 * caller.
 */
#region using

using System;
using System.Xml.Serialization;
using System.Drawing.Drawing2D;
using ValbeZa.API;
using ValbeZa.Plugins;
using ValbeZa.Custom;
using ValbeZa.Helper;


#endregion

namespace ValbeZa.Custom
{
	#region Indicator Stub
	
	/// <summary>
	/// WARNING: DO NOT USE THIS CLASS. This is the abstract class for all
	/// indicators, this class is only used to offer the classes Methods for
	/// ValbeZa internally. It basically employs the Facade Pattern for the 
	/// c# compiler in ValbeZa.
	/// </summary>
	public abstract partial class Indicator : IndicatorBase
	{

		#region facade-methods


		/// <summary>
		/// The first forwarding overload: its body only supplies InSeries as the input, so SMA(14)
		/// and SMA(InSeries, 14) reach the same lookup with identical arguments.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public SMA SMA(int period)
        {
            return SMA(InSeries, period);
        }

		/// <summary>
		/// Requests an SMA for the given input and period; the first lambda is the test on an
		/// instance's Period and the second is the setter, and the two must name the same
		/// properties for the test to describe what the setter produces.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public SMA SMA(IDataSeries input, int period)
        {
            // With period 20, an instance whose Period is 20 passes the test and one with Period
            // 10 fails it; the setter writes 20 into Period of whatever instance it is handed.
            return CachedCalculationUnits.GetCachedIndicator<SMA>(input, i => i.Period == period, i => i.Period = period);
        }

		/// <summary>
		/// Same shape as SMA: InSeries is filled in and the call forwards to the IDataSeries
		/// overload below.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public EMA EMA(int period)
        {
            return EMA(InSeries, period);
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public EMA EMA(IDataSeries input, int period)
        {
            // Only Period is tested, so two EMA requests on the same input with the same period
            // hand GetCachedIndicator equivalent arguments.
            return CachedCalculationUnits.GetCachedIndicator<EMA>(input, i => i.Period == period, i => i.Period = period);
        }

		/// <summary>
		/// TR has no period and no overload taking an input: it always requests from InSeries.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TR TR()
        {
            // The single-argument GetCachedIndicator form takes no test or setter lambdas, since
            // there is no parameter to compare or assign.
            return CachedCalculationUnits.GetCachedIndicator<TR>(InSeries);
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ATR ATR(int period)
        {
            return ATR(InSeries, period);
        }

		/// <summary>
		/// The two-parameter ATR test looks at Period only, so an instance passes it whatever its
		/// CalculateOnClosedBar value is.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ATR ATR(IDataSeries input, int period)
        {
            return CachedCalculationUnits.GetCachedIndicator<ATR>(input, i => i.Period == period, i => i.Period = period);
        }

		/// <summary>
		/// Adds CalculateOnClosedBar to both the test and the setter, so ATR(input, 14, true) and
		/// ATR(input, 14, false) are told apart by the test, unlike requests through the
		/// two-parameter overload.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ATR ATR(IDataSeries input, int period, bool calculateOnBarClose)
        {
            // The setter becomes a block lambda because two properties are assigned; each term of
            // the && chain has a matching assignment in the block.
            return CachedCalculationUnits.GetCachedIndicator<ATR>(input, i => i.Period == period && i.CalculateOnClosedBar == calculateOnBarClose, i => { i.Period = period; i.CalculateOnClosedBar = calculateOnBarClose; });
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ADX ADX(int period)
        {
            return ADX(InSeries, period);
        }

		/// <summary>
		/// Forwards the period to an ADX request; input and period are the only values that select
		/// the instance.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ADX ADX(IDataSeries input, int period)
        {
            return CachedCalculationUnits.GetCachedIndicator<ADX>(input, i => i.Period == period, i => i.Period = period);
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Swing Swing(int strength)
        {
            return Swing(InSeries, strength);
        }

		/// <summary>
		/// Swing is keyed by Strength rather than Period, so the test and setter both use the
		/// Strength property.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Swing Swing(IDataSeries input, int strength)
        {
            // With strength 5, an instance with Strength 5 passes the test; any other Strength
            // value fails it.
            return CachedCalculationUnits.GetCachedIndicator<Swing>(input, i => i.Strength == strength, i => i.Strength = strength);
        }

		/// <summary>
		/// CurrentDayOHL takes no parameters, so the only choice a caller makes is the input
		/// series.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CurrentDayOHL CurrentDayOHL()
        {
            return CurrentDayOHL(InSeries);
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CurrentDayOHL CurrentDayOHL(IDataSeries input)
        {
            // Without parameters, every call for the same input passes the same arguments to
            // GetCachedIndicator.
            return CachedCalculationUnits.GetCachedIndicator<CurrentDayOHL>(input);
        }

		/// <summary>
		/// The default value is written with global:: because inside this class the name
		/// PriorDayOHLC also refers to these methods; the qualifier resolves it to the type, whose
		/// CalcMode member supplies Eod when the argument is left out.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PriorDayOHLC PriorDayOHLC(PriorDayOHLC.CalcMode calculationMode=global::ValbeZa.Custom.PriorDayOHLC.CalcMode.Eod)
        {
            return PriorDayOHLC(InSeries, calculationMode);
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PriorDayOHLC PriorDayOHLC(IDataSeries input, PriorDayOHLC.CalcMode calculationMode=global::ValbeZa.Custom.PriorDayOHLC.CalcMode.Eod)
        {
            // CalculationMode is compared with ==, so an instance passes only when its mode is the
            // exact enum value requested.
            return CachedCalculationUnits.GetCachedIndicator<PriorDayOHLC>(input, i => i.CalculationMode == calculationMode, i => i.CalculationMode = calculationMode);
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public StdDev StdDev(int period)
        {
            return StdDev(InSeries, period);
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public StdDev StdDev(IDataSeries input, int period)
        {
            return CachedCalculationUnits.GetCachedIndicator<StdDev>(input, i => i.Period == period, i => i.Period = period);
        }

		/// <summary>
		/// Argument order is numStdDev then period; since an int converts implicitly to double,
		/// Bollinger(20, 2) still compiles and sets NumStdDev to 20 and Period to 2.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Bollinger Bollinger(double numStdDev, int period)
        {
            return Bollinger(InSeries, numStdDev, period);
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Bollinger Bollinger(IDataSeries input, double numStdDev, int period)
        {
            // Both doubles and ints are compared with ==, so a NumStdDev of 2.0 and one of
            // 2.0000001 fail each other's test.
            return CachedCalculationUnits.GetCachedIndicator<Bollinger>(input, i => i.NumStdDev == numStdDev && i.Period == period, i => { i.NumStdDev = numStdDev; i.Period = period; });
        }

		/// <summary>
		/// maType defaults to KeltnerChannelMaType.SMA when the caller omits it, in both overloads.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public KeltnerChannel KeltnerChannel(double offsetMultiplier, int period, KeltnerChannelMaType maType=KeltnerChannelMaType.SMA)
        {
            return KeltnerChannel(InSeries, offsetMultiplier, period, maType);
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public KeltnerChannel KeltnerChannel(IDataSeries input, double offsetMultiplier, int period, KeltnerChannelMaType maType=KeltnerChannelMaType.SMA)
        {
            // Three properties take part: OffsetMultiplier, Period and MaType must all match for
            // an instance to pass the test.
            return CachedCalculationUnits.GetCachedIndicator<KeltnerChannel>(input, i => i.OffsetMultiplier == offsetMultiplier && i.Period == period && i.MaType == maType, i => { i.OffsetMultiplier = offsetMultiplier; i.Period = period; i.MaType = maType; });
        }

		/// <summary>
		/// Forwards the period to a SUM request on InSeries.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public SUM SUM(int period)
        {
            return SUM(InSeries, period);
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public SUM SUM(IDataSeries input, int period)
        {
            return CachedCalculationUnits.GetCachedIndicator<SUM>(input, i => i.Period == period, i => i.Period = period);
        }

		/// <summary>
		/// Forwards the period to a LinReg request on InSeries.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LinReg LinReg(int period)
        {
            return LinReg(InSeries, period);
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LinReg LinReg(IDataSeries input, int period)
        {
            return CachedCalculationUnits.GetCachedIndicator<LinReg>(input, i => i.Period == period, i => i.Period = period);
        }

		/// <summary>
		/// Both parameters are ints, so order matters: RSI(14, 3) sets Period 14 and Smooth 3,
		/// while RSI(3, 14) sets the reverse and fails the test of the first.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public RSI RSI(int period, int smooth)
        {
            return RSI(InSeries, period, smooth);
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public RSI RSI(IDataSeries input, int period, int smooth)
        {
            return CachedCalculationUnits.GetCachedIndicator<RSI>(input, i => i.Period == period && i.Smooth == smooth, i => { i.Period = period; i.Smooth = smooth; });
        }

		/// <summary>
		/// VWAP takes no parameters; the shorter overload only supplies InSeries.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public VWAP VWAP()
        {
            return VWAP(InSeries);
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public VWAP VWAP(IDataSeries input)
        {
            return CachedCalculationUnits.GetCachedIndicator<VWAP>(input);
        }

		/// <summary>
		/// MAX and MIN below share the same shape, each keyed by Period alone.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MAX MAX(int period)
        {
            return MAX(InSeries, period);
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MAX MAX(IDataSeries input, int period)
        {
            return CachedCalculationUnits.GetCachedIndicator<MAX>(input, i => i.Period == period, i => i.Period = period);
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MIN MIN(int period)
        {
            return MIN(InSeries, period);
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MIN MIN(IDataSeries input, int period)
        {
            return CachedCalculationUnits.GetCachedIndicator<MIN>(input, i => i.Period == period, i => i.Period = period);
        }

		/// <summary>
		/// Parameter order is periodD, periodK, smooth; all three are ints, so the compiler does
		/// not catch a transposed call.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Stochastics Stochastics(int periodD, int periodK, int smooth)
        {
            return Stochastics(InSeries, periodD, periodK, smooth);
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Stochastics Stochastics(IDataSeries input, int periodD, int periodK, int smooth)
        {
            // All three properties must equal their arguments for an instance to pass the test.
            return CachedCalculationUnits.GetCachedIndicator<Stochastics>(input, i => i.PeriodD == periodD && i.PeriodK == periodK && i.Smooth == smooth, i => { i.PeriodD = periodD; i.PeriodK = periodK; i.Smooth = smooth; });
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Darvas Darvas()
        {
            return Darvas(InSeries);
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Darvas Darvas(IDataSeries input)
        {
            return CachedCalculationUnits.GetCachedIndicator<Darvas>(input);
        }

		/// <summary>
		/// Range takes no parameters and uses the single-argument lookup.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Range Range()
        {
            return Range(InSeries);
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Range Range(IDataSeries input)
        {
            return CachedCalculationUnits.GetCachedIndicator<Range>(input);
        }

		/// <summary>
		/// Forwards the period to a Momentum request on InSeries.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Momentum Momentum(int period)
        {
            return Momentum(InSeries, period);
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Momentum Momentum(IDataSeries input, int period)
        {
            return CachedCalculationUnits.GetCachedIndicator<Momentum>(input, i => i.Period == period, i => i.Period = period);
        }

		/// <summary>
		/// ADL takes no parameters and uses the single-argument lookup.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ADL ADL()
        {
            return ADL(InSeries);
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ADL ADL(IDataSeries input)
        {
            return CachedCalculationUnits.GetCachedIndicator<ADL>(input);
        }

		/// <summary>
		/// Interval comes before period here; both are ints, so swapped arguments compile silently.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ADXR ADXR(int interval, int period)
        {
            return ADXR(InSeries, interval, period);
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ADXR ADXR(IDataSeries input, int interval, int period)
        {
            return CachedCalculationUnits.GetCachedIndicator<ADXR>(input, i => i.Interval == interval && i.Period == period, i => { i.Interval = interval; i.Period = period; });
        }

		/// <summary>
		/// bandPct is a double and is compared with == in the test, so it must match the stored
		/// value exactly.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public APZ APZ(double bandPct, int period)
        {
            return APZ(InSeries, bandPct, period);
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public APZ APZ(IDataSeries input, double bandPct, int period)
        {
            return CachedCalculationUnits.GetCachedIndicator<APZ>(input, i => i.BandPct == bandPct && i.Period == period, i => { i.BandPct = bandPct; i.Period = period; });
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Aroon Aroon(int period)
        {
            return Aroon(InSeries, period);
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Aroon Aroon(IDataSeries input, int period)
        {
            return CachedCalculationUnits.GetCachedIndicator<Aroon>(input, i => i.Period == period, i => i.Period = period);
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public AroonOscillator AroonOscillator(int period)
        {
            return AroonOscillator(InSeries, period);
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public AroonOscillator AroonOscillator(IDataSeries input, int period)
        {
            return CachedCalculationUnits.GetCachedIndicator<AroonOscillator>(input, i => i.Period == period, i => i.Period = period);
        }

		/// <summary>
		/// BOP is keyed only by Smooth.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public BOP BOP(int smooth)
        {
            return BOP(InSeries, smooth);
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public BOP BOP(IDataSeries input, int smooth)
        {
            return CachedCalculationUnits.GetCachedIndicator<BOP>(input, i => i.Smooth == smooth, i => i.Smooth = smooth);
        }

		/// <summary>
		/// BuySellPressure and BuySellVolume below take no parameters and differ only in the type
		/// requested.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public BuySellPressure BuySellPressure()
        {
            return BuySellPressure(InSeries);
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public BuySellPressure BuySellPressure(IDataSeries input)
        {
            return CachedCalculationUnits.GetCachedIndicator<BuySellPressure>(input);
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public BuySellVolume BuySellVolume()
        {
            return BuySellVolume(InSeries);
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public BuySellVolume BuySellVolume(IDataSeries input)
        {
            return CachedCalculationUnits.GetCachedIndicator<BuySellVolume>(input);
        }

		/// <summary>
		/// Forwards the period to a CCI request on InSeries.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CCI CCI(int period)
        {
            return CCI(InSeries, period);
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CCI CCI(IDataSeries input, int period)
        {
            return CachedCalculationUnits.GetCachedIndicator<CCI>(input, i => i.Period == period, i => i.Period = period);
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ChaikinMoneyFlow ChaikinMoneyFlow(int period)
        {
            return ChaikinMoneyFlow(InSeries, period);
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ChaikinMoneyFlow ChaikinMoneyFlow(IDataSeries input, int period)
        {
            return CachedCalculationUnits.GetCachedIndicator<ChaikinMoneyFlow>(input, i => i.Period == period, i => i.Period = period);
        }

		/// <summary>
		/// Fast comes before slow; ChaikinOscillator(3, 10) sets Fast 3 and Slow 10.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ChaikinOscillator ChaikinOscillator(int fast, int slow)
        {
            return ChaikinOscillator(InSeries, fast, slow);
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ChaikinOscillator ChaikinOscillator(IDataSeries input, int fast, int slow)
        {
            return CachedCalculationUnits.GetCachedIndicator<ChaikinOscillator>(input, i => i.Fast == fast && i.Slow == slow, i => { i.Fast = fast; i.Slow = slow; });
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CMO CMO(int period)
        {
            return CMO(InSeries, period);
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CMO CMO(IDataSeries input, int period)
        {
            return CachedCalculationUnits.GetCachedIndicator<CMO>(input, i => i.Period == period, i => i.Period = period);
        }

		/// <summary>
		/// Four line values are forwarded in order; each one is a separate property in the test.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ConstantLines ConstantLines(double line1Value, double line2Value, double line3Value, double line4Value)
        {
            return ConstantLines(InSeries, line1Value, line2Value, line3Value, line4Value);
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ConstantLines ConstantLines(IDataSeries input, double line1Value, double line2Value, double line3Value, double line4Value)
        {
            // An instance passes only when all four doubles match exactly; changing any single
            // line value makes the test fail for instances built with the old set.
            return CachedCalculationUnits.GetCachedIndicator<ConstantLines>(input, i => i.Line1Value == line1Value && i.Line2Value == line2Value && i.Line3Value == line3Value && i.Line4Value == line4Value, i => { i.Line1Value = line1Value; i.Line2Value = line2Value; i.Line3Value = line3Value; i.Line4Value = line4Value; });
        }

		/// <summary>
		/// DM, DMI and DMIndex below are three different types; DMIndex is keyed by Smooth instead
		/// of Period.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DM DM(int period)
        {
            return DM(InSeries, period);
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DM DM(IDataSeries input, int period)
        {
            return CachedCalculationUnits.GetCachedIndicator<DM>(input, i => i.Period == period, i => i.Period = period);
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DMI DMI(int period)
        {
            return DMI(InSeries, period);
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DMI DMI(IDataSeries input, int period)
        {
            return CachedCalculationUnits.GetCachedIndicator<DMI>(input, i => i.Period == period, i => i.Period = period);
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DMIndex DMIndex(int smooth)
        {
            return DMIndex(InSeries, smooth);
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DMIndex DMIndex(IDataSeries input, int smooth)
        {
            return CachedCalculationUnits.GetCachedIndicator<DMIndex>(input, i => i.Smooth == smooth, i => i.Smooth = smooth);
        }

		/// <summary>
		/// This overload uses InSeries and passes only the period, so it goes to the two-argument
		/// DonchianChannel overload, whose test does not look at Mode.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DonchianChannel DonchianChannel(int period)
        {
            return DonchianChannel(InSeries, period);
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DonchianChannel DonchianChannel(IDataSeries input, int period)
        {
            // The test checks Period only, so an instance passes it whatever its Mode.
            return CachedCalculationUnits.GetCachedIndicator<DonchianChannel>(input, i => i.Period == period, i => i.Period = period);
        }

		/// <summary>
		/// This overload is reached only by callers that pass an input explicitly; it adds Mode to
		/// both the test and the setter.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DonchianChannel DonchianChannel(IDataSeries input, int period, DonchianChannelMode mode)
        {
            return CachedCalculationUnits.GetCachedIndicator<DonchianChannel>(input, i => i.Period == period && i.Mode == mode, i => { i.Period = period; i.Mode = mode; });
        }

		/// <summary>
		/// smoothing comes first, then volumeDivisor; both are ints.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public EaseOfMovement EaseOfMovement(int smoothing, int volumeDivisor)
        {
            return EaseOfMovement(InSeries, smoothing, volumeDivisor);
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public EaseOfMovement EaseOfMovement(IDataSeries input, int smoothing, int volumeDivisor)
        {
            return CachedCalculationUnits.GetCachedIndicator<EaseOfMovement>(input, i => i.Smoothing == smoothing && i.VolumeDivisor == volumeDivisor, i => { i.Smoothing = smoothing; i.VolumeDivisor = volumeDivisor; });
        }

		/// <summary>
		/// Forwards the period to a FisherTransform request on InSeries.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public FisherTransform FisherTransform(int period)
        {
            return FisherTransform(InSeries, period);
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public FisherTransform FisherTransform(IDataSeries input, int period)
        {
            return CachedCalculationUnits.GetCachedIndicator<FisherTransform>(input, i => i.Period == period, i => i.Period = period);
        }

		/// <summary>
		/// forecast precedes period; TSF(3, 14) sets Forecast 3 and Period 14.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TSF TSF(int forecast, int period)
        {
            return TSF(InSeries, forecast, period);
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TSF TSF(IDataSeries input, int forecast, int period)
        {
            return CachedCalculationUnits.GetCachedIndicator<TSF>(input, i => i.Forecast == forecast && i.Period == period, i => { i.Forecast = forecast; i.Period = period; });
        }

		/// <summary>
		/// Forwards the period to a FOSC request on InSeries.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public FOSC FOSC(int period)
        {
            return FOSC(InSeries, period);
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public FOSC FOSC(IDataSeries input, int period)
        {
            return CachedCalculationUnits.GetCachedIndicator<FOSC>(input, i => i.Period == period, i => i.Period = period);
        }

		/// <summary>
		/// WMA and HMA below follow the single-Period pattern.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public WMA WMA(int period)
        {
            return WMA(InSeries, period);
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public WMA WMA(IDataSeries input, int period)
        {
            return CachedCalculationUnits.GetCachedIndicator<WMA>(input, i => i.Period == period, i => i.Period = period);
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public HMA HMA(int period)
        {
            return HMA(InSeries, period);
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public HMA HMA(IDataSeries input, int period)
        {
            return CachedCalculationUnits.GetCachedIndicator<HMA>(input, i => i.Period == period, i => i.Period = period);
        }

		/// <summary>
		/// The period sits between fast and slow in the parameter list, so KAMA(2, 10, 30) sets
		/// Fast 2, Period 10, Slow 30.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public KAMA KAMA(int fast, int period, int slow)
        {
            return KAMA(InSeries, fast, period, slow);
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public KAMA KAMA(IDataSeries input, int fast, int period, int slow)
        {
            return CachedCalculationUnits.GetCachedIndicator<KAMA>(input, i => i.Fast == fast && i.Period == period && i.Slow == slow, i => { i.Fast = fast; i.Period = period; i.Slow = slow; });
        }

		/// <summary>
		/// The KeyReversal family below is keyed by Period, with the AtEMA and AtSMA variants
		/// adding a second average period.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public KeyReversalDown KeyReversalDown(int period)
        {
            return KeyReversalDown(InSeries, period);
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public KeyReversalDown KeyReversalDown(IDataSeries input, int period)
        {
            return CachedCalculationUnits.GetCachedIndicator<KeyReversalDown>(input, i => i.Period == period, i => i.Period = period);
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public KeyReversalDownAtEMA KeyReversalDownAtEMA(int period, int emaPeriod)
        {
            return KeyReversalDownAtEMA(InSeries, period, emaPeriod);
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public KeyReversalDownAtEMA KeyReversalDownAtEMA(IDataSeries input, int period, int emaPeriod)
        {
            // The property is spelled EMAPeriod while the argument is emaPeriod; test and setter
            // both use the property.
            return CachedCalculationUnits.GetCachedIndicator<KeyReversalDownAtEMA>(input, i => i.Period == period && i.EMAPeriod == emaPeriod, i => { i.Period = period; i.EMAPeriod = emaPeriod; });
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public KeyReversalDownAtSMA KeyReversalDownAtSMA(int period, int smaPeriod)
        {
            return KeyReversalDownAtSMA(InSeries, period, smaPeriod);
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public KeyReversalDownAtSMA KeyReversalDownAtSMA(IDataSeries input, int period, int smaPeriod)
        {
            // Same as the AtEMA variant but with SMAPeriod.
            return CachedCalculationUnits.GetCachedIndicator<KeyReversalDownAtSMA>(input, i => i.Period == period && i.SMAPeriod == smaPeriod, i => { i.Period = period; i.SMAPeriod = smaPeriod; });
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public KeyReversalUp KeyReversalUp(int period)
        {
            return KeyReversalUp(InSeries, period);
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public KeyReversalUp KeyReversalUp(IDataSeries input, int period)
        {
            return CachedCalculationUnits.GetCachedIndicator<KeyReversalUp>(input, i => i.Period == period, i => i.Period = period);
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public KeyReversalUpAtSMA KeyReversalUpAtSMA(int period, int smaPeriod)
        {
            return KeyReversalUpAtSMA(InSeries, period, smaPeriod);
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public KeyReversalUpAtSMA KeyReversalUpAtSMA(IDataSeries input, int period, int smaPeriod)
        {
            return CachedCalculationUnits.GetCachedIndicator<KeyReversalUpAtSMA>(input, i => i.Period == period && i.SMAPeriod == smaPeriod, i => { i.Period = period; i.SMAPeriod = smaPeriod; });
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public KeyReversalUpAtEMA KeyReversalUpAtEMA(int period, int emaPeriod)
        {
            return KeyReversalUpAtEMA(InSeries, period, emaPeriod);
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public KeyReversalUpAtEMA KeyReversalUpAtEMA(IDataSeries input, int period, int emaPeriod)
        {
            return CachedCalculationUnits.GetCachedIndicator<KeyReversalUpAtEMA>(input, i => i.Period == period && i.EMAPeriod == emaPeriod, i => { i.Period = period; i.EMAPeriod = emaPeriod; });
        }

		/// <summary>
		/// Order is fast, slow, smooth, for example MACD(12, 26, 9).
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MACD MACD(int fast, int slow, int smooth)
        {
            return MACD(InSeries, fast, slow, smooth);
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MACD MACD(IDataSeries input, int fast, int slow, int smooth)
        {
            return CachedCalculationUnits.GetCachedIndicator<MACD>(input, i => i.Fast == fast && i.Slow == slow && i.Smooth == smooth, i => { i.Fast = fast; i.Slow = slow; i.Smooth = smooth; });
        }

		/// <summary>
		/// Both limits are doubles and are compared exactly.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MAMA MAMA(double fastLimit, double slowLimit)
        {
            return MAMA(InSeries, fastLimit, slowLimit);
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MAMA MAMA(IDataSeries input, double fastLimit, double slowLimit)
        {
            return CachedCalculationUnits.GetCachedIndicator<MAMA>(input, i => i.FastLimit == fastLimit && i.SlowLimit == slowLimit, i => { i.FastLimit = fastLimit; i.SlowLimit = slowLimit; });
        }

		/// <summary>
		/// Forwards the period to an MFI request on InSeries.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MFI MFI(int period)
        {
            return MFI(InSeries, period);
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MFI MFI(IDataSeries input, int period)
        {
            return CachedCalculationUnits.GetCachedIndicator<MFI>(input, i => i.Period == period, i => i.Period = period);
        }

		/// <summary>
		/// Three bools follow the count; they are positional, so NBarsDown(3, true, false, true)
		/// sets BarDown true, LowerHigh false and LowerLow true.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public NBarsDown NBarsDown(int barCount, bool barDown, bool lowerHigh, bool lowerLow)
        {
            return NBarsDown(InSeries, barCount, barDown, lowerHigh, lowerLow);
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public NBarsDown NBarsDown(IDataSeries input, int barCount, bool barDown, bool lowerHigh, bool lowerLow)
        {
            // All four properties take part in the test; a single differing flag makes an instance
            // fail it.
            return CachedCalculationUnits.GetCachedIndicator<NBarsDown>(input, i => i.BarCount == barCount && i.BarDown == barDown && i.LowerHigh == lowerHigh && i.LowerLow == lowerLow, i => { i.BarCount = barCount; i.BarDown = barDown; i.LowerHigh = lowerHigh; i.LowerLow = lowerLow; });
        }

		/// <summary>
		/// Mirror of NBarsDown with BarUp, HigherHigh and HigherLow.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public NBarsUp NBarsUp(int barCount, bool barUp, bool higherHigh, bool higherLow)
        {
            return NBarsUp(InSeries, barCount, barUp, higherHigh, higherLow);
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public NBarsUp NBarsUp(IDataSeries input, int barCount, bool barUp, bool higherHigh, bool higherLow)
        {
            return CachedCalculationUnits.GetCachedIndicator<NBarsUp>(input, i => i.BarCount == barCount && i.BarUp == barUp && i.HigherHigh == higherHigh && i.HigherLow == higherLow, i => { i.BarCount = barCount; i.BarUp = barUp; i.HigherHigh = higherHigh; i.HigherLow = higherLow; });
        }

		/// <summary>
		/// OBV takes no parameters and uses the single-argument lookup.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public OBV OBV()
        {
            return OBV(InSeries);
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public OBV OBV(IDataSeries input)
        {
            return CachedCalculationUnits.GetCachedIndicator<OBV>(input);
        }

		/// <summary>
		/// Three doubles in the order acceleration, accelerationMax, accelerationStep, each
		/// compared exactly in the test.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ParabolicSAR ParabolicSAR(double acceleration, double accelerationMax, double accelerationStep)
        {
            return ParabolicSAR(InSeries, acceleration, accelerationMax, accelerationStep);
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ParabolicSAR ParabolicSAR(IDataSeries input, double acceleration, double accelerationMax, double accelerationStep)
        {
            return CachedCalculationUnits.GetCachedIndicator<ParabolicSAR>(input, i => i.Acceleration == acceleration && i.AccelerationMax == accelerationMax && i.AccelerationStep == accelerationStep, i => { i.Acceleration = acceleration; i.AccelerationMax = accelerationMax; i.AccelerationStep = accelerationStep; });
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PFE PFE(int period, int smooth)
        {
            return PFE(InSeries, period, smooth);
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PFE PFE(IDataSeries input, int period, int smooth)
        {
            return CachedCalculationUnits.GetCachedIndicator<PFE>(input, i => i.Period == period && i.Smooth == smooth, i => { i.Period = period; i.Smooth = smooth; });
        }

		/// <summary>
		/// PPO and PriceOscillator below share the fast, slow, smooth signature but request
		/// different types.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PPO PPO(int fast, int slow, int smooth)
        {
            return PPO(InSeries, fast, slow, smooth);
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PPO PPO(IDataSeries input, int fast, int slow, int smooth)
        {
            return CachedCalculationUnits.GetCachedIndicator<PPO>(input, i => i.Fast == fast && i.Slow == slow && i.Smooth == smooth, i => { i.Fast = fast; i.Slow = slow; i.Smooth = smooth; });
        }

		/// <summary>
		/// price is a double compared with ==, and showTriggerLine is also part of the test, so the
		/// same price with a different flag fails the test.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PriceAlert PriceAlert(double price, bool showTriggerLine)
        {
            return PriceAlert(InSeries, price, showTriggerLine);
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PriceAlert PriceAlert(IDataSeries input, double price, bool showTriggerLine)
        {
            return CachedCalculationUnits.GetCachedIndicator<PriceAlert>(input, i => i.Price == price && i.ShowTriggerLine == showTriggerLine, i => { i.Price = price; i.ShowTriggerLine = showTriggerLine; });
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PriceOscillator PriceOscillator(int fast, int slow, int smooth)
        {
            return PriceOscillator(InSeries, fast, slow, smooth);
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PriceOscillator PriceOscillator(IDataSeries input, int fast, int slow, int smooth)
        {
            return CachedCalculationUnits.GetCachedIndicator<PriceOscillator>(input, i => i.Fast == fast && i.Slow == slow && i.Smooth == smooth, i => { i.Fast = fast; i.Slow = slow; i.Smooth = smooth; });
        }

		/// <summary>
		/// The first argument sets PeriodQ and the second sets Smooth.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public RIND RIND(int periodQ, int smooth)
        {
            return RIND(InSeries, periodQ, smooth);
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public RIND RIND(IDataSeries input, int periodQ, int smooth)
        {
            return CachedCalculationUnits.GetCachedIndicator<RIND>(input, i => i.PeriodQ == periodQ && i.Smooth == smooth, i => { i.PeriodQ = periodQ; i.Smooth = smooth; });
        }

		/// <summary>
		/// Forwards the period to a ROC request on InSeries.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ROC ROC(int period)
        {
            return ROC(InSeries, period);
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ROC ROC(IDataSeries input, int period)
        {
            return CachedCalculationUnits.GetCachedIndicator<ROC>(input, i => i.Period == period, i => i.Period = period);
        }

		/// <summary>
		/// The argument eMA1 sets the property EMA1 and eMA2 sets EMA2; length follows them.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public RSS RSS(int eMA1, int eMA2, int length)
        {
            return RSS(InSeries, eMA1, eMA2, length);
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public RSS RSS(IDataSeries input, int eMA1, int eMA2, int length)
        {
            return CachedCalculationUnits.GetCachedIndicator<RSS>(input, i => i.EMA1 == eMA1 && i.EMA2 == eMA2 && i.Length == length, i => { i.EMA1 = eMA1; i.EMA2 = eMA2; i.Length = length; });
        }

		/// <summary>
		/// Forwards the period to an RVI request on InSeries.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public RVI RVI(int period)
        {
            return RVI(InSeries, period);
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public RVI RVI(IDataSeries input, int period)
        {
            return CachedCalculationUnits.GetCachedIndicator<RVI>(input, i => i.Period == period, i => i.Period = period);
        }

		/// <summary>
		/// Forwards the period to a StdError request on InSeries.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public StdError StdError(int period)
        {
            return StdError(InSeries, period);
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public StdError StdError(IDataSeries input, int period)
        {
            return CachedCalculationUnits.GetCachedIndicator<StdError>(input, i => i.Period == period, i => i.Period = period);
        }

		/// <summary>
		/// Unlike Stochastics there is no smooth parameter, only periodD and periodK.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public StochasticsFast StochasticsFast(int periodD, int periodK)
        {
            return StochasticsFast(InSeries, periodD, periodK);
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public StochasticsFast StochasticsFast(IDataSeries input, int periodD, int periodK)
        {
            return CachedCalculationUnits.GetCachedIndicator<StochasticsFast>(input, i => i.PeriodD == periodD && i.PeriodK == periodK, i => { i.PeriodD = periodD; i.PeriodK = periodK; });
        }

		/// <summary>
		/// Fills in InSeries and forwards to the two-argument StochRSI overload.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public StochRSI StochRSI(int period)
        {
            return StochRSI(InSeries, period);
        }

		/// <summary>
		/// The bars ago of the highest value among the period values from barsAgo back; on equal
		/// values the more recent bar wins.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int HighestBar(DoubleSeries series, int barsAgo, int period)
        {
            // A sign of 1 leaves values as they are, so the scan keeps the largest one.
            return ExtremeBar(series, barsAgo, period, 1);
        }

		/// <summary>
		/// Counterpart of HighestBar: the bars-ago value of the lowest value in the same window,
		/// with ties also going to the more recent bar.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int LowestBar(DoubleSeries series, int barsAgo, int period)
        {
            // A sign of -1 negates every value before comparing, so the largest negated value is
            // the smallest original one; for example 7 and 9 become -7 and -9, and -7 wins.
            return ExtremeBar(series, barsAgo, period, -1);
        }

        /// <summary>
        /// Static and reads only its arguments. The window covers bars-ago positions barsAgo
        /// through barsAgo + period - 1, cut off at the oldest element, and the result is a
        /// bars-ago count, not an index. With period of 1 or less, or barsAgo at or past the oldest
        /// element, the loop does not run and barsAgo is returned without reading the series.
        /// </summary>
        private static int ExtremeBar(DoubleSeries series, int barsAgo, int period, int sign)
        {
            // Index of the newest element; an empty series gives -1, which stops the loop at once
            // and returns barsAgo.
            int last = series.Count() - 1;
            // The scan starts with the newest bar of the window as the best so far, so later
            // candidates must beat it strictly.
            int result = barsAgo;
            // i counts bars ago; the i <= last bound keeps last - i at 0 or above. With values
            // oldest to newest 5, 9, 7, 9 (last 3), barsAgo 0 and period 3, i runs 1 and 2 and
            // stops before 3.
            for (int i = barsAgo + 1; i < barsAgo + period && i <= last; i++)
            {
                // The strict > keeps the earlier, more recent bar on a tie: in the example
                // HighestBar stays at 0, since the 9 two bars ago only equals the 9 at bar 0.
                // Comparisons with NaN are false, so a NaN never replaces the result, and a NaN at
                // the starting bar is never replaced.
                if (sign * series.Get(last - i) > sign * series.Get(last - result))
                    result = i;
            }
            // For the example, LowestBar returns 1, the bars-ago position of the 7.
            return result;
        }


		#endregion // facade-methods
	}
	#endregion // Indicator-Stub

}
