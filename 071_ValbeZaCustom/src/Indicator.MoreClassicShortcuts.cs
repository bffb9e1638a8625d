/*
 * Adds shortcut methods to the partial Indicator class. Each one returns an indicator object of
 * the named type, obtained from CachedCalculationUnits.GetCachedIndicator. Most indicators come as
 * a pair of overloads. The overload without a series argument passes the base class's InSeries to
 * the overload that takes an IDataSeries. That overload builds two lambdas from the same
 * arguments: a test that compares a candidate's properties with them, and a setter that writes
 * them into those properties. Indicators with no settings call the one-argument GetCachedIndicator
 * with the series alone. Every method carries NoInlining, which keeps each shortcut as its own
 * call frame at run time.
 */
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using ValbeZa.API;
using ValbeZa.Custom;
using ValbeZa.Custom.Indicators;
using ValbeZa.Plugins;
using ValbeZa.Helper;

namespace ValbeZa.Custom
{
	public abstract partial class Indicator : ValbeZa.API.IndicatorBase
	{
        #region StochRSI
		/// <summary>
		/// Only a series form exists for StochRSI, so callers pass the input themselves. The test
		/// and setter use Period alone, so StochRSI(s, 14) asks for an instance on s whose Period
		/// is 14.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public StochRSI StochRSI(ValbeZa.Plugins.IDataSeries input, int period)
		{
			// The test and setter name the same property. An instance that the setter has prepared
			// therefore passes the test built from equal arguments.
			return CachedCalculationUnits.GetCachedIndicator<StochRSI>(input, i => i.Period == period, i => i.Period = period);
		}
        #endregion

		#region TEMA
		/// <summary>
		/// Binds the shortcut to this indicator's own InSeries. TEMA(20) produces exactly the same
		/// lookup as TEMA(InSeries, 20).
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TEMA TEMA(int period)
		{
			return TEMA(InSeries, period);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TEMA TEMA(ValbeZa.Plugins.IDataSeries input, int period)
		{
			// Period is the only compared setting. Two calls with period 20 on one series build
			// identical tests, while period 21 builds a test that an instance set to 20 fails.
			return CachedCalculationUnits.GetCachedIndicator<TEMA>(input, i => i.Period == period, i => i.Period = period);
		}
		#endregion

		#region TMA
		/// <summary>
		/// Same pattern as TEMA. The value of period reaches the series overload unchanged.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TMA TMA(int period)
		{
			return TMA(InSeries, period);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TMA TMA(ValbeZa.Plugins.IDataSeries input, int period)
		{
			// No range check happens here, so a period of 0 or a negative value goes straight into
			// the test and setter.
			return CachedCalculationUnits.GetCachedIndicator<TMA>(input, i => i.Period == period, i => i.Period = period);
		}
		#endregion

		#region TRIX
		/// <summary>
		/// Keeps the order period, signalPeriod when forwarding InSeries.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TRIX TRIX(int period, int signalPeriod)
		{
			return TRIX(InSeries, period, signalPeriod);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TRIX TRIX(ValbeZa.Plugins.IDataSeries input, int period, int signalPeriod)
		{
			// Both values are joined by && in the test, so TRIX(14, 3) and TRIX(14, 9) differ in
			// SignalPeriod and never pass each other's test. The setter writes Period first, then
			// SignalPeriod.
			return CachedCalculationUnits.GetCachedIndicator<TRIX>(input, i => i.Period == period && i.SignalPeriod == signalPeriod, i => { i.Period = period; i.SignalPeriod = signalPeriod; });
		}
		#endregion

		#region TSI
		/// <summary>
		/// The argument order fast, slow is carried through to the series overload.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TSI TSI(int fast, int slow)
		{
			return TSI(InSeries, fast, slow);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TSI TSI(ValbeZa.Plugins.IDataSeries input, int fast, int slow)
		{
			// fast goes to Fast and slow goes to Slow, with no reordering and no check that fast
			// is the smaller. TSI(25, 13) and TSI(13, 25) therefore build different tests.
			return CachedCalculationUnits.GetCachedIndicator<TSI>(input, i => i.Fast == fast && i.Slow == slow, i => { i.Fast = fast; i.Slow = slow; });
		}
		#endregion

		#region UltimateOscillator
		/// <summary>
		/// The three periods keep their order fast, intermediate, slow all the way into the series
		/// overload.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public UltimateOscillator UltimateOscillator(int fast, int intermediate, int slow)
		{
			return UltimateOscillator(InSeries, fast, intermediate, slow);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public UltimateOscillator UltimateOscillator(ValbeZa.Plugins.IDataSeries input, int fast, int intermediate, int slow)
		{
			// All three periods must match. For (7, 14, 28), a candidate with Intermediate 14 but
			// Slow 21 fails the test.
			return CachedCalculationUnits.GetCachedIndicator<UltimateOscillator>(input, i => i.Fast == fast && i.Intermediate == intermediate && i.Slow == slow, i => { i.Fast = fast; i.Intermediate = intermediate; i.Slow = slow; });
		}
		#endregion

    #region OutsideBar

    /// <summary>
    /// A setting-free indicator: the series is the only thing the lookup receives.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public OutsideBar OutsideBar()
    {
        return OutsideBar(InSeries);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public OutsideBar OutsideBar(ValbeZa.Plugins.IDataSeries input)
    {
        // No test or setter is passed, since OutsideBar takes no settings in this shortcut. Any
        // two calls on one series request the same thing.
        return CachedCalculationUnits.GetCachedIndicator<OutsideBar>(input);
    }
    #endregion
		#region VMA
		/// <summary>
		/// Forwards InSeries together with both periods, in the order period, volatilityPeriod.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public VMA VMA(int period, int volatilityPeriod)
		{
			return VMA(InSeries, period, volatilityPeriod);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public VMA VMA(ValbeZa.Plugins.IDataSeries input, int period, int volatilityPeriod)
		{
			// Period and VolatilityPeriod are both part of the test. VMA(9, 9) and VMA(9, 14)
			// therefore build distinct tests.
			return CachedCalculationUnits.GetCachedIndicator<VMA>(input, i => i.Period == period && i.VolatilityPeriod == volatilityPeriod, i => { i.Period = period; i.VolatilityPeriod = volatilityPeriod; });
		}
		#endregion

		#region VOL
		/// <summary>
		/// Setting-free like OutsideBar. The shortcut hands over this indicator's InSeries.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public VOL VOL()
		{
			return VOL(InSeries);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public VOL VOL(ValbeZa.Plugins.IDataSeries input)
		{
			// Only the generic type and the series reach GetCachedIndicator. VOL() on a given
			// series always makes the same request.
			return CachedCalculationUnits.GetCachedIndicator<VOL>(input);
		}
		#endregion

		#region VOLMA
		/// <summary>
		/// Single-period shortcut that forwards InSeries.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public VOLMA VOLMA(int period)
		{
			return VOLMA(InSeries, period);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public VOLMA VOLMA(ValbeZa.Plugins.IDataSeries input, int period)
		{
			// Period is the single compared and set value, so VOLMA(10) and VOLMA(20) on one
			// series are separate requests.
			return CachedCalculationUnits.GetCachedIndicator<VOLMA>(input, i => i.Period == period, i => i.Period = period);
		}
		#endregion

		#region VolumeOscillator
		/// <summary>
		/// Keeps fast before slow when forwarding InSeries.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public VolumeOscillator VolumeOscillator(int fast, int slow)
		{
			return VolumeOscillator(InSeries, fast, slow);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public VolumeOscillator VolumeOscillator(ValbeZa.Plugins.IDataSeries input, int fast, int slow)
		{
			// Both Fast and Slow must equal the arguments. The setter writes them in that order,
			// mirroring the test.
			return CachedCalculationUnits.GetCachedIndicator<VolumeOscillator>(input, i => i.Fast == fast && i.Slow == slow, i => { i.Fast = fast; i.Slow = slow; });
		}
		#endregion

		#region VolumeUpDown
		/// <summary>
		/// Setting-free shortcut on InSeries.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public VolumeUpDown VolumeUpDown()
		{
			return VolumeUpDown(InSeries);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public VolumeUpDown VolumeUpDown(ValbeZa.Plugins.IDataSeries input)
		{
			// Like VOL, only the series identifies the request, because there is no test or
			// setter.
			return CachedCalculationUnits.GetCachedIndicator<VolumeUpDown>(input);
		}
		#endregion
		#region PriceVolume
		/// <summary>
		/// The return type is fully qualified with ValbeZa.Custom.Indicators. This keeps the
		/// PriceVolume type apart from the method of the same name and any other PriceVolume in the
		/// imported namespaces. Keep the qualification if the usings change.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ValbeZa.Custom.Indicators.PriceVolume PriceVolume()
		{
			// Forwards InSeries to the series overload, which uses the same fully qualified type.
			return PriceVolume(InSeries);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ValbeZa.Custom.Indicators.PriceVolume PriceVolume(ValbeZa.Plugins.IDataSeries input)
		{
			// The generic type argument repeats the full namespace. This makes it name the same
			// PriceVolume type as the return type.
			return CachedCalculationUnits.GetCachedIndicator<ValbeZa.Custom.Indicators.PriceVolume>(input);
		}
		#endregion

		#region VROC
		/// <summary>
		/// Forwards InSeries with period and smooth in their declared order.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public VROC VROC(int period, int smooth)
		{
			return VROC(InSeries, period, smooth);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public VROC VROC(ValbeZa.Plugins.IDataSeries input, int period, int smooth)
		{
			// smooth maps to Smooth. VROC(14, 3) requires Period 14 and Smooth 3 together, so a
			// candidate with Smooth 5 fails.
			return CachedCalculationUnits.GetCachedIndicator<VROC>(input, i => i.Period == period && i.Smooth == smooth, i => { i.Period = period; i.Smooth = smooth; });
		}
		#endregion

		#region VWMA
		/// <summary>
		/// Single-period shortcut on InSeries.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public VWMA VWMA(int period)
		{
			return VWMA(InSeries, period);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public VWMA VWMA(ValbeZa.Plugins.IDataSeries input, int period)
		{
			// Period alone is compared. The same series with periods 10 and 20 yields two separate
			// requests.
			return CachedCalculationUnits.GetCachedIndicator<VWMA>(input, i => i.Period == period, i => i.Period = period);
		}
		#endregion

		#region WilliamsR
		/// <summary>
		/// Forwards InSeries; period is the only setting.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public WilliamsR WilliamsR(int period)
		{
			return WilliamsR(InSeries, period);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public WilliamsR WilliamsR(ValbeZa.Plugins.IDataSeries input, int period)
		{
			// Period is the sole key. WilliamsR(14) on one series always builds the same test and
			// setter.
			return CachedCalculationUnits.GetCachedIndicator<WilliamsR>(input, i => i.Period == period, i => i.Period = period);
		}
		#endregion

		#region ZigZag
		/// <summary>
		/// zigZagValue is a double and comes first. ZigZagType is written with its
		/// ValbeZa.Plugins namespace while ZigZagLabel is not. Keep that qualification so the
		/// type resolves the same way among the many usings.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ZigZag ZigZag(double zigZagValue, ValbeZa.Plugins.ZigZagType zigZagType, ZigZagLabel zigZagLabel, bool useHighLow)
		{
			// Passes the four settings through in the same order, with InSeries placed in front.
			return ZigZag(InSeries, zigZagValue, zigZagType, zigZagLabel, useHighLow);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ZigZag ZigZag(ValbeZa.Plugins.IDataSeries input, double zigZagValue, ValbeZa.Plugins.ZigZagType zigZagType, ZigZagLabel zigZagLabel, bool useHighLow)
		{
			// The parameter names differ from the property names: zigZagValue sets DeviationValue,
			// zigZagType sets DeviationType and zigZagLabel sets Label. zigZagValue is a double
			// matched with ==, so the match is exact, and 0.1 + 0.2 does not equal 0.3.
			return CachedCalculationUnits.GetCachedIndicator<ZigZag>(input, i => i.DeviationValue == zigZagValue && i.DeviationType == zigZagType && i.Label == zigZagLabel && i.UseHighLow == useHighLow, i => { i.DeviationValue = zigZagValue; i.DeviationType = zigZagType; i.Label = zigZagLabel; i.UseHighLow = useHighLow; });
		}
		#endregion

		#region DailyQuoteMoves
		/// <summary>
		/// Setting-free shortcut on InSeries.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public DailyQuoteMoves DailyQuoteMoves()
		{
			return DailyQuoteMoves(InSeries);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public DailyQuoteMoves DailyQuoteMoves(ValbeZa.Plugins.IDataSeries input)
		{
			// Only the type and the series are passed, so there is nothing to compare or set.
			return CachedCalculationUnits.GetCachedIndicator<DailyQuoteMoves>(input);
		}
		#endregion

		#region ZLEMA
		/// <summary>
		/// Single-period shortcut that forwards InSeries.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ZLEMA ZLEMA(int period)
		{
			return ZLEMA(InSeries, period);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ZLEMA ZLEMA(ValbeZa.Plugins.IDataSeries input, int period)
		{
			// Period is the only compared value, and the setter writes exactly that one property.
			return CachedCalculationUnits.GetCachedIndicator<ZLEMA>(input, i => i.Period == period, i => i.Period = period);
		}
		#endregion

		#region CandleStickPattern

		/// <summary>
		/// CandleStickPatterns comes from ValbeZa.API, and trendStrength is the only int. The
		/// series overload below repeats this order after the input.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CandleStickPattern CandleStickPattern(ValbeZa.API.CandleStickPatterns candleStickPatterns, int trendStrength)
		{
			// Passes InSeries first, then the pattern set and the trend strength, unchanged.
			return CandleStickPattern(InSeries, candleStickPatterns, trendStrength);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CandleStickPattern CandleStickPattern(ValbeZa.Plugins.IDataSeries input, ValbeZa.API.CandleStickPatterns candleStickPatterns, int trendStrength)
		{
			// candleStickPatterns is stored in StickPatterns, not in a property of the same name.
			// A candidate must match both StickPatterns and TrendStrength.
			return CachedCalculationUnits.GetCachedIndicator<CandleStickPattern>(input, i => i.StickPatterns == candleStickPatterns && i.TrendStrength == trendStrength, i => { i.StickPatterns = candleStickPatterns; i.TrendStrength = trendStrength; });
		}
		#endregion

		#region Hammer

		/// <summary>
		/// Every CandleSticks shortcut from here through UpsideTasukiGap takes a single
		/// trendStrength and keys on TrendStrength alone.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CandleSticksHammer CandleSticksHammer(int trendStrength)
		{
			return CandleSticksHammer(InSeries, trendStrength);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CandleSticksHammer CandleSticksHammer(ValbeZa.Plugins.IDataSeries input, int trendStrength)
		{
			// CandleSticksHammer(4) and CandleSticksHammer(5) build different tests for the same
			// series, because TrendStrength is the only compared value.
			return CachedCalculationUnits.GetCachedIndicator<CandleSticksHammer>(input, i => i.TrendStrength == trendStrength, i => i.TrendStrength = trendStrength);
		}
		#endregion

		#region GreenHammer

		/// <summary>
		/// Same single-setting shape as the Hammer pair, for the green variant type.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CandleSticksGreenHammer CandleSticksGreenHammer(int trendStrength)
		{
			return CandleSticksGreenHammer(InSeries, trendStrength);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CandleSticksGreenHammer CandleSticksGreenHammer(ValbeZa.Plugins.IDataSeries input, int trendStrength)
		{
			// The generic type argument differs from the Hammer call. Equal trendStrength values
			// therefore still produce separate requests for the two patterns.
			return CachedCalculationUnits.GetCachedIndicator<CandleSticksGreenHammer>(input, i => i.TrendStrength == trendStrength, i => i.TrendStrength = trendStrength);
		}
		#endregion

		#region ReversalBarLong

		/// <summary>
		/// Forwards InSeries with trendStrength unchanged.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CandleSticksReversalBarLong CandleSticksReversalBarLong(int trendStrength)
		{
			return CandleSticksReversalBarLong(InSeries, trendStrength);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CandleSticksReversalBarLong CandleSticksReversalBarLong(ValbeZa.Plugins.IDataSeries input, int trendStrength)
		{
			// TrendStrength is both the test and the only value the setter writes.
			return CachedCalculationUnits.GetCachedIndicator<CandleSticksReversalBarLong>(input, i => i.TrendStrength == trendStrength, i => i.TrendStrength = trendStrength);
		}
		#endregion

		#region ReversalBarShort

		/// <summary>
		/// Short counterpart of ReversalBarLong, with the same single trendStrength argument.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CandleSticksReversalBarShort CandleSticksReversalBarShort(int trendStrength)
		{
			return CandleSticksReversalBarShort(InSeries, trendStrength);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CandleSticksReversalBarShort CandleSticksReversalBarShort(ValbeZa.Plugins.IDataSeries input, int trendStrength)
		{
			// Keyed by type and TrendStrength. A long and a short reversal with equal strength are
			// separate requests.
			return CachedCalculationUnits.GetCachedIndicator<CandleSticksReversalBarShort>(input, i => i.TrendStrength == trendStrength, i => i.TrendStrength = trendStrength);
		}
		#endregion

		#region BearishEngulfing

		/// <summary>
		/// Forwards InSeries; trendStrength is the only setting.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CandleSticksBearishEngulfing CandleSticksBearishEngulfing(int trendStrength)
		{
			return CandleSticksBearishEngulfing(InSeries, trendStrength);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CandleSticksBearishEngulfing CandleSticksBearishEngulfing(ValbeZa.Plugins.IDataSeries input, int trendStrength)
		{
			// TrendStrength is compared with ==. For an int this is exact: strength 3 never
			// matches a candidate holding 2.
			return CachedCalculationUnits.GetCachedIndicator<CandleSticksBearishEngulfing>(input, i => i.TrendStrength == trendStrength, i => i.TrendStrength = trendStrength);
		}
		#endregion

		#region BearishHarami

		/// <summary>
		/// Forwards InSeries with trendStrength.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CandleSticksBearishHarami CandleSticksBearishHarami(int trendStrength)
		{
			return CandleSticksBearishHarami(InSeries, trendStrength);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CandleSticksBearishHarami CandleSticksBearishHarami(ValbeZa.Plugins.IDataSeries input, int trendStrength)
		{
			// Same single-key test and setter as the other pattern shortcuts, applied to the
			// bearish harami type.
			return CachedCalculationUnits.GetCachedIndicator<CandleSticksBearishHarami>(input, i => i.TrendStrength == trendStrength, i => i.TrendStrength = trendStrength);
		}
		#endregion

		#region BullishEngulfing

		/// <summary>
		/// Forwards InSeries; bullish counterpart of the bearish engulfing pair.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CandleSticksBullishEngulfing CandleSticksBullishEngulfing(int trendStrength)
		{
			return CandleSticksBullishEngulfing(InSeries, trendStrength);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CandleSticksBullishEngulfing CandleSticksBullishEngulfing(ValbeZa.Plugins.IDataSeries input, int trendStrength)
		{
			// Only TrendStrength is compared, so the bullish and bearish engulfing requests differ
			// only by their generic type.
			return CachedCalculationUnits.GetCachedIndicator<CandleSticksBullishEngulfing>(input, i => i.TrendStrength == trendStrength, i => i.TrendStrength = trendStrength);
		}
		#endregion

		#region BullishHarami

		/// <summary>
		/// Forwards InSeries with trendStrength.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CandleSticksBullishHarami CandleSticksBullishHarami(int trendStrength)
		{
			return CandleSticksBullishHarami(InSeries, trendStrength);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CandleSticksBullishHarami CandleSticksBullishHarami(ValbeZa.Plugins.IDataSeries input, int trendStrength)
		{
			// Single TrendStrength key for the bullish harami type.
			return CachedCalculationUnits.GetCachedIndicator<CandleSticksBullishHarami>(input, i => i.TrendStrength == trendStrength, i => i.TrendStrength = trendStrength);
		}
		#endregion

		#region DarkCloudCover

		/// <summary>
		/// Forwards InSeries; trendStrength is passed unchanged.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CandleSticksDarkCloudCover CandleSticksDarkCloudCover(int trendStrength)
		{
			return CandleSticksDarkCloudCover(InSeries, trendStrength);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CandleSticksDarkCloudCover CandleSticksDarkCloudCover(ValbeZa.Plugins.IDataSeries input, int trendStrength)
		{
			// TrendStrength is tested and then written by the setter, in that pairing.
			return CachedCalculationUnits.GetCachedIndicator<CandleSticksDarkCloudCover>(input, i => i.TrendStrength == trendStrength, i => i.TrendStrength = trendStrength);
		}
		#endregion

		#region Doji

		/// <summary>
		/// Forwards InSeries with trendStrength.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CandleSticksDoji CandleSticksDoji(int trendStrength)
		{
			return CandleSticksDoji(InSeries, trendStrength);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CandleSticksDoji CandleSticksDoji(ValbeZa.Plugins.IDataSeries input, int trendStrength)
		{
			// CandleSticksDoji(3) and CandleSticksHangingMan(3) use the same test shape, but they
			// are separate requests because the type argument differs.
			return CachedCalculationUnits.GetCachedIndicator<CandleSticksDoji>(input, i => i.TrendStrength == trendStrength, i => i.TrendStrength = trendStrength);
		}
		#endregion

		#region EveningStar

		/// <summary>
		/// Forwards InSeries with trendStrength.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CandleSticksEveningStar CandleSticksEveningStar(int trendStrength)
		{
			return CandleSticksEveningStar(InSeries, trendStrength);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CandleSticksEveningStar CandleSticksEveningStar(ValbeZa.Plugins.IDataSeries input, int trendStrength)
		{
			// Single TrendStrength key for the evening star type.
			return CachedCalculationUnits.GetCachedIndicator<CandleSticksEveningStar>(input, i => i.TrendStrength == trendStrength, i => i.TrendStrength = trendStrength);
		}
		#endregion

		#region HangingMan

		/// <summary>
		/// Forwards InSeries with trendStrength.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CandleSticksHangingMan CandleSticksHangingMan(int trendStrength)
		{
			return CandleSticksHangingMan(InSeries, trendStrength);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CandleSticksHangingMan CandleSticksHangingMan(ValbeZa.Plugins.IDataSeries input, int trendStrength)
		{
			// TrendStrength alone decides the match within the hanging man type.
			return CachedCalculationUnits.GetCachedIndicator<CandleSticksHangingMan>(input, i => i.TrendStrength == trendStrength, i => i.TrendStrength = trendStrength);
		}
		#endregion

		#region InvertedHammer

		/// <summary>
		/// Forwards InSeries with trendStrength.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CandleSticksInvertedHammer CandleSticksInvertedHammer(int trendStrength)
		{
			return CandleSticksInvertedHammer(InSeries, trendStrength);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CandleSticksInvertedHammer CandleSticksInvertedHammer(ValbeZa.Plugins.IDataSeries input, int trendStrength)
		{
			// Single TrendStrength key, distinct from the red variant below by type only.
			return CachedCalculationUnits.GetCachedIndicator<CandleSticksInvertedHammer>(input, i => i.TrendStrength == trendStrength, i => i.TrendStrength = trendStrength);
		}
		#endregion

		#region RedInvertedHammer

		/// <summary>
		/// Red variant of the inverted hammer, with the same argument shape.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CandleSticksRedInvertedHammer CandleSticksRedInvertedHammer(int trendStrength)
		{
			return CandleSticksRedInvertedHammer(InSeries, trendStrength);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CandleSticksRedInvertedHammer CandleSticksRedInvertedHammer(ValbeZa.Plugins.IDataSeries input, int trendStrength)
		{
			// Shares the test and setter shape with CandleSticksInvertedHammer; only the generic
			// type differs.
			return CachedCalculationUnits.GetCachedIndicator<CandleSticksRedInvertedHammer>(input, i => i.TrendStrength == trendStrength, i => i.TrendStrength = trendStrength);
		}
		#endregion

		#region MorningStar

		/// <summary>
		/// Forwards InSeries with trendStrength.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CandleSticksMorningStar CandleSticksMorningStar(int trendStrength)
		{
			return CandleSticksMorningStar(InSeries, trendStrength);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CandleSticksMorningStar CandleSticksMorningStar(ValbeZa.Plugins.IDataSeries input, int trendStrength)
		{
			// Single TrendStrength key for the morning star type.
			return CachedCalculationUnits.GetCachedIndicator<CandleSticksMorningStar>(input, i => i.TrendStrength == trendStrength, i => i.TrendStrength = trendStrength);
		}
		#endregion

		#region ShootingStar

		/// <summary>
		/// Forwards InSeries with trendStrength.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CandleSticksShootingStar CandleSticksShootingStar(int trendStrength)
		{
			return CandleSticksShootingStar(InSeries, trendStrength);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CandleSticksShootingStar CandleSticksShootingStar(ValbeZa.Plugins.IDataSeries input, int trendStrength)
		{
			// TrendStrength is compared and set; nothing else distinguishes requests of this type
			// on one series.
			return CachedCalculationUnits.GetCachedIndicator<CandleSticksShootingStar>(input, i => i.TrendStrength == trendStrength, i => i.TrendStrength = trendStrength);
		}
		#endregion

		#region ThreeBlackCrows

		/// <summary>
		/// Forwards InSeries with trendStrength.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CandleSticksThreeBlackCrows CandleSticksThreeBlackCrows(int trendStrength)
		{
			return CandleSticksThreeBlackCrows(InSeries, trendStrength);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CandleSticksThreeBlackCrows CandleSticksThreeBlackCrows(ValbeZa.Plugins.IDataSeries input, int trendStrength)
		{
			// Single TrendStrength key for the three black crows type.
			return CachedCalculationUnits.GetCachedIndicator<CandleSticksThreeBlackCrows>(input, i => i.TrendStrength == trendStrength, i => i.TrendStrength = trendStrength);
		}
		#endregion

		#region ThreeWhiteSoldiers

		/// <summary>
		/// Forwards InSeries with trendStrength.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CandleSticksThreeWhiteSoldiers CandleSticksThreeWhiteSoldiers(int trendStrength)
		{
			return CandleSticksThreeWhiteSoldiers(InSeries, trendStrength);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CandleSticksThreeWhiteSoldiers CandleSticksThreeWhiteSoldiers(ValbeZa.Plugins.IDataSeries input, int trendStrength)
		{
			// Single TrendStrength key for the three white soldiers type.
			return CachedCalculationUnits.GetCachedIndicator<CandleSticksThreeWhiteSoldiers>(input, i => i.TrendStrength == trendStrength, i => i.TrendStrength = trendStrength);
		}
		#endregion

		#region UpsideGapTwoCrows

		/// <summary>
		/// Forwards InSeries with trendStrength.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CandleSticksUpsideGapTwoCrows CandleSticksUpsideGapTwoCrows(int trendStrength)
		{
			return CandleSticksUpsideGapTwoCrows(InSeries, trendStrength);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CandleSticksUpsideGapTwoCrows CandleSticksUpsideGapTwoCrows(ValbeZa.Plugins.IDataSeries input, int trendStrength)
		{
			// Single TrendStrength key for the upside gap two crows type.
			return CachedCalculationUnits.GetCachedIndicator<CandleSticksUpsideGapTwoCrows>(input, i => i.TrendStrength == trendStrength, i => i.TrendStrength = trendStrength);
		}
		#endregion

		#region UpsideTasukiGap

		/// <summary>
		/// Last of the single-trendStrength pattern shortcuts. It forwards InSeries.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CandleSticksUpsideTasukiGap CandleSticksUpsideTasukiGap(int trendStrength)
		{
			return CandleSticksUpsideTasukiGap(InSeries, trendStrength);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CandleSticksUpsideTasukiGap CandleSticksUpsideTasukiGap(ValbeZa.Plugins.IDataSeries input, int trendStrength)
		{
			// TrendStrength is the only compared and set value for this type.
			return CachedCalculationUnits.GetCachedIndicator<CandleSticksUpsideTasukiGap>(input, i => i.TrendStrength == trendStrength, i => i.TrendStrength = trendStrength);
		}
		#endregion

		#region HighestHighIndex

		/// <summary>
		/// barsBack is the only argument and is passed through unchanged with InSeries.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public HighestHighIndex HighestHighIndex(int barsBack)
		{
			return HighestHighIndex(InSeries, barsBack);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public HighestHighIndex HighestHighIndex(ValbeZa.Plugins.IDataSeries input, int barsBack)
		{
			// barsBack maps to BarsBack. HighestHighIndex(20) and HighestHighIndex(50) on one
			// series build different tests.
			return CachedCalculationUnits.GetCachedIndicator<HighestHighIndex>(input, i => i.BarsBack == barsBack, i => i.BarsBack = barsBack);
		}
		#endregion

		#region PivotPoints

		/// <summary>
		/// range defaults to PivotPointsRange.Day, so PivotPoints(mode) forwards Day as the range.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public PivotPoints PivotPoints(PivotPointsMode mode, PivotPointsRange range = PivotPointsRange.Day)
		{
			return PivotPoints(InSeries, mode, range);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public PivotPoints PivotPoints(ValbeZa.Plugins.IDataSeries input, PivotPointsMode mode, PivotPointsRange range = PivotPointsRange.Day)
		{
			// Mode and Range are both compared. A call relying on the default requires Range to
			// equal Day, so an instance set to another range fails the test.
			return CachedCalculationUnits.GetCachedIndicator<PivotPoints>(input, i => i.Mode == mode && i.Range == range, i => { i.Mode = mode; i.Range = range; });
		}
		#endregion

		#region HighestHigh

		/// <summary>
		/// Forwards InSeries; barsBack is the only setting.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public HighestHighPrice HighestHighPrice(int barsBack)
		{
			return HighestHighPrice(InSeries, barsBack);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public HighestHighPrice HighestHighPrice(ValbeZa.Plugins.IDataSeries input, int barsBack)
		{
			// Same BarsBack key as HighestHighIndex, but for the price type. The two are separate
			// requests even with equal barsBack.
			return CachedCalculationUnits.GetCachedIndicator<HighestHighPrice>(input, i => i.BarsBack == barsBack, i => i.BarsBack = barsBack);
		}
		#endregion

		#region LowestLowIndex

		/// <summary>
		/// Forwards InSeries with barsBack.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public LowestLowIndex LowestLowIndex(int barsBack)
		{
			return LowestLowIndex(InSeries, barsBack);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public LowestLowIndex LowestLowIndex(ValbeZa.Plugins.IDataSeries input, int barsBack)
		{
			// BarsBack is the sole compared and set value.
			return CachedCalculationUnits.GetCachedIndicator<LowestLowIndex>(input, i => i.BarsBack == barsBack, i => i.BarsBack = barsBack);
		}
		#endregion

		#region LowestLow

		/// <summary>
		/// Forwards InSeries with barsBack.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public LowestLowPrice LowestLowPrice(int barsBack)
		{
			return LowestLowPrice(InSeries, barsBack);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public LowestLowPrice LowestLowPrice(ValbeZa.Plugins.IDataSeries input, int barsBack)
		{
			// Same BarsBack key as LowestLowIndex, but under the price type.
			return CachedCalculationUnits.GetCachedIndicator<LowestLowPrice>(input, i => i.BarsBack == barsBack, i => i.BarsBack = barsBack);
		}
		#endregion

		#region BBWidth

		/// <summary>
		/// The two-setting form passes numStdDev and period into the series overload whose
		/// parameters are named stdDev and periods.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public BBWidth BBWidth(double numStdDev, int period)
		{
			return BBWidth(InSeries, numStdDev, period);
		}

		/// <summary>
		/// The four-setting form forwards to the five-parameter series overload, not to the
		/// two-setting one.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public BBWidth BBWidth(double numStdDev, int period, int average, double divider)
		{
			return BBWidth(InSeries, numStdDev, period, average, divider);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public BBWidth BBWidth(ValbeZa.Plugins.IDataSeries input, double stdDev, int periods)
		{
			// Tests and sets StdDeviation and Periods only. Average and Divider are neither
			// compared nor written, so whatever a candidate holds there does not affect this test.
			return CachedCalculationUnits.GetCachedIndicator<BBWidth>(input, i => i.StdDeviation == stdDev && i.Periods == periods, i => { i.StdDeviation = stdDev; i.Periods = periods; });
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public BBWidth BBWidth(ValbeZa.Plugins.IDataSeries input, double stdDev, int periods, int average, double divider)
		{
			// All four values are compared. stdDev and divider are doubles matched with ==, so
			// BBWidth(2.0, 20, 5, 100.0) needs StdDeviation exactly 2.0 and Divider exactly 100.0.
			return CachedCalculationUnits.GetCachedIndicator<BBWidth>(input, i => i.StdDeviation == stdDev && i.Periods == periods && i.Average == average && i.Divider == divider, i => { i.StdDeviation = stdDev; i.Periods = periods; i.Average = average; i.Divider = divider; });
		}
		#endregion

		#region BollingerPercentB

		/// <summary>
		/// Forwards InSeries, keeping numStdDev before period.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public BollingerPercentB BollingerPercentB(double numStdDev, int period)
		{
			return BollingerPercentB(InSeries, numStdDev, period);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public BollingerPercentB BollingerPercentB(ValbeZa.Plugins.IDataSeries input, double stdDev, int periods)
		{
			// stdDev is written to StandardDev and periods to Period. These property names differ
			// from BBWidth's StdDeviation and Periods, so each lambda must keep its own spelling.
			return CachedCalculationUnits.GetCachedIndicator<BollingerPercentB>(input, i => i.StandardDev == stdDev && i.Period == periods, i => { i.StandardDev = stdDev; i.Period = periods; });
		}
		#endregion

		#region DoubleStochastics

		/// <summary>
		/// The four-setting shortcut forwards InSeries to the series overload below. The
		/// one-setting and three-setting forms instead call GetCachedIndicator themselves.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public DoubleStochastics DoubleStochastics(int period, DoubleStochasticsMode mode, int eMAPeriod1, int eMAPeriod2)
		{
			return DoubleStochastics(InSeries, period, mode, eMAPeriod1, eMAPeriod2);
		}
		/// <summary>
		/// Compares and sets Period only on InSeries. Mode, EMAPeriod1 and EMAPeriod2 play no part
		/// in the test.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public DoubleStochastics DoubleStochastics(int period)
		{
			return CachedCalculationUnits.GetCachedIndicator<DoubleStochastics>(InSeries, i => i.Period == period, i => i.Period = period);
		}
		/// <summary>
		/// Compares and sets Period, Mode and EMAPeriod1 on InSeries. EMAPeriod2 is left out, so
		/// DoubleStochastics(10, mode, 5) ignores whatever EMAPeriod2 a candidate holds.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public DoubleStochastics DoubleStochastics(int period, DoubleStochasticsMode mode, int eMAPeriod1)
		{
			return CachedCalculationUnits.GetCachedIndicator<DoubleStochastics>(InSeries, i => i.Period == period && i.Mode == mode && i.EMAPeriod1 == eMAPeriod1, i => { i.Period = period; i.Mode = mode; i.EMAPeriod1 = eMAPeriod1; });
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public DoubleStochastics DoubleStochastics(ValbeZa.Plugins.IDataSeries input, int period, DoubleStochasticsMode mode, int eMAPeriod1, int eMAPeriod2)
		{
			// Full form: all four settings appear in both the test and the setter, on the given
			// series.
			return CachedCalculationUnits.GetCachedIndicator<DoubleStochastics>(input, i => i.Period == period && i.Mode == mode && i.EMAPeriod1 == eMAPeriod1 && i.EMAPeriod2 == eMAPeriod2, i => { i.Period = period; i.Mode = mode; i.EMAPeriod1 = eMAPeriod1; i.EMAPeriod2 = eMAPeriod2; });
		}
		#endregion

		#region RSL

		/// <summary>
		/// Single-period shortcut that forwards InSeries.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public RSL RSL(int period)
		{
			return RSL(InSeries, period);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public RSL RSL(ValbeZa.Plugins.IDataSeries input, int period)
		{
			// Period alone is compared and set.
			return CachedCalculationUnits.GetCachedIndicator<RSL>(input, i => i.Period == period, i => i.Period = period);
		}
		#endregion
		#region PriorDayOHLCext

		/// <summary>
		/// Forwards InSeries with the weekend flag.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public PriorDayOHLCext PriorDayOHLCext(bool includeWeekend)
		{
			return PriorDayOHLCext(InSeries, includeWeekend);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public PriorDayOHLCext PriorDayOHLCext(ValbeZa.Plugins.IDataSeries input, bool includeWeekend)
		{
			// The bool key allows at most two distinct tests per series: includeWeekend true or
			// includeWeekend false.
			return CachedCalculationUnits.GetCachedIndicator<PriorDayOHLCext>(input, i => i.IncludeWeekend == includeWeekend, i => i.IncludeWeekend = includeWeekend);
		}
		#endregion

		#region DayLinesAdv

		/// <summary>
		/// Setting-free shortcut on InSeries.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public DayLinesAdv DayLinesAdv()
		{
			return DayLinesAdv(InSeries);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public DayLinesAdv DayLinesAdv(ValbeZa.Plugins.IDataSeries input)
		{
			// Only the type and the series are passed.
			return CachedCalculationUnits.GetCachedIndicator<DayLinesAdv>(input);
		}
		#endregion

		#region DailyPerformance

		/// <summary>
		/// Passes reference, mode and daysAgo through in that order, after InSeries.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public DailyPerformance DailyPerformance(DailyPerformanceReference reference, DailyPerformanceCalculationMode mode, int daysAgo)
		{
			return DailyPerformance(InSeries, reference, mode, daysAgo);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public DailyPerformance DailyPerformance(ValbeZa.Plugins.IDataSeries input, DailyPerformanceReference reference, DailyPerformanceCalculationMode mode, int daysAgo)
		{
			// The arguments map to Reference, Mode and DaysAgo. daysAgo is an int compared
			// exactly, so values 1 and 2 give separate tests.
			return CachedCalculationUnits.GetCachedIndicator<DailyPerformance>(input, i => i.Reference == reference && i.Mode == mode && i.DaysAgo == daysAgo, i => { i.Reference = reference; i.Mode = mode; i.DaysAgo = daysAgo; });
		}
		#endregion

		#region ChaikinVolatility

		/// <summary>
		/// Single-period shortcut that forwards InSeries.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ChaikinVolatility ChaikinVolatility(int period)
		{
			return ChaikinVolatility(InSeries, period);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ChaikinVolatility ChaikinVolatility(ValbeZa.Plugins.IDataSeries input, int period)
		{
			// Period is the only compared and set value.
			return CachedCalculationUnits.GetCachedIndicator<ChaikinVolatility>(input, i => i.Period == period, i => i.Period = period);
		}
		#endregion

		#region DEMA

		/// <summary>
		/// Single-period shortcut that forwards InSeries.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public DEMA DEMA(int period)
		{
			return DEMA(InSeries, period);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public DEMA DEMA(ValbeZa.Plugins.IDataSeries input, int period)
		{
			// Period alone keys the request. DEMA(20) and TEMA(20) differ only by generic type.
			return CachedCalculationUnits.GetCachedIndicator<DEMA>(input, i => i.Period == period, i => i.Period = period);
		}
		#endregion

		#region HilbertTransform

		/// <summary>
		/// wMAPeriods is the only setting and is forwarded unchanged.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public HilbertTransform HilbertTransform(int wMAPeriods)
		{
			return HilbertTransform(InSeries, wMAPeriods);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public HilbertTransform HilbertTransform(ValbeZa.Plugins.IDataSeries input, int wMAPeriods)
		{
			// wMAPeriods maps to the WMAPeriods property in both lambdas.
			return CachedCalculationUnits.GetCachedIndicator<HilbertTransform>(input, i => i.WMAPeriods == wMAPeriods, i => i.WMAPeriods = wMAPeriods);
		}
		#endregion

		#region HomodyneDiscriminator

		/// <summary>
		/// Setting-free shortcut on InSeries.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public HomodyneDiscriminator HomodyneDiscriminator()
		{
			return HomodyneDiscriminator(InSeries);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public HomodyneDiscriminator HomodyneDiscriminator(ValbeZa.Plugins.IDataSeries input)
		{
			// Only the type and the series reach GetCachedIndicator.
			return CachedCalculationUnits.GetCachedIndicator<HomodyneDiscriminator>(input);
		}
		#endregion

		#region LinRegIntercept

		/// <summary>
		/// Single-period shortcut that forwards InSeries.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public LinRegIntercept LinRegIntercept(int period)
		{
			return LinRegIntercept(InSeries, period);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public LinRegIntercept LinRegIntercept(ValbeZa.Plugins.IDataSeries input, int period)
		{
			// Period is compared and set. The slope and RSquared shortcuts below use the same
			// shape under their own types.
			return CachedCalculationUnits.GetCachedIndicator<LinRegIntercept>(input, i => i.Period == period, i => i.Period = period);
		}
		#endregion

		#region LinRegSlope

		/// <summary>
		/// Single-period shortcut that forwards InSeries.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public LinRegSlope LinRegSlope(int period)
		{
			return LinRegSlope(InSeries, period);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public LinRegSlope LinRegSlope(ValbeZa.Plugins.IDataSeries input, int period)
		{
			// Period alone keys the request, so LinRegSlope(14) and LinRegIntercept(14) are
			// separate requests only because their types differ.
			return CachedCalculationUnits.GetCachedIndicator<LinRegSlope>(input, i => i.Period == period, i => i.Period = period);
		}
		#endregion

		#region RSquared

		/// <summary>
		/// Single-period shortcut that forwards InSeries.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public RSquared RSquared(int period)
		{
			return RSquared(InSeries, period);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public RSquared RSquared(ValbeZa.Plugins.IDataSeries input, int period)
		{
			// Period is the sole compared and set value.
			return CachedCalculationUnits.GetCachedIndicator<RSquared>(input, i => i.Period == period, i => i.Period = period);
		}
		#endregion

		#region SMMA

		/// <summary>
		/// Single-period shortcut that forwards InSeries.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public SMMA SMMA(int period)
		{
			return SMMA(InSeries, period);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public SMMA SMMA(ValbeZa.Plugins.IDataSeries input, int period)
		{
			// Period alone keys the request.
			return CachedCalculationUnits.GetCachedIndicator<SMMA>(input, i => i.Period == period, i => i.Period = period);
		}
		#endregion

		#region SuperTrend

		/// <summary>
		/// Passes the five settings in the order maType, stMode, length, multiplier, smooth, after
		/// InSeries.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public SuperTrend SuperTrend(SuperTrendMAType maType, SuperTrendMode stMode, int length, double multiplier, int smooth)
		{
			return SuperTrend(InSeries, maType, stMode, length, multiplier, smooth);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public SuperTrend SuperTrend(ValbeZa.Plugins.IDataSeries input, SuperTrendMAType maType, SuperTrendMode stMode, int length, double multiplier, int smooth)
		{
			// All five settings must match, in the properties MaType, StMode, Length, Multiplier
			// and Smooth. multiplier is a double compared with ==, so 3.0 matches only an exact
			// 3.0.
			return CachedCalculationUnits.GetCachedIndicator<SuperTrend>(input, i => i.MaType == maType && i.StMode == stMode && i.Length == length && i.Multiplier == multiplier && i.Smooth == smooth, i => { i.MaType = maType; i.StMode = stMode; i.Length = length; i.Multiplier = multiplier; i.Smooth = smooth; });
		}
		#endregion

		#region T3

		/// <summary>
		/// Passes period, tCount and vFactor in that order after InSeries.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public T3 T3(int period, int tCount, double vFactor)
		{
			return T3(InSeries, period, tCount, vFactor);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public T3 T3(ValbeZa.Plugins.IDataSeries input, int period, int tCount, double vFactor)
		{
			// tCount maps to TCount and vFactor to VFactor. vFactor is a double matched exactly,
			// so T3(5, 3, 0.7) needs a VFactor equal to 0.7 as stored in a double.
			return CachedCalculationUnits.GetCachedIndicator<T3>(input, i => i.Period == period && i.TCount == tCount && i.VFactor == vFactor, i => { i.Period = period; i.TCount = tCount; i.VFactor = vFactor; });
		}
		#endregion
}
}
