using System.Runtime.CompilerServices;
using System.Windows.Forms;
using ValbeZa.API;
using ValbeZa.Custom;
using ValbeZa.Custom.Indicators;
using ValbeZa.Plugins;
using ValbeZa.Helper;
using ValbeZa.Plugins.Broker;
using ValbeZa.UserCode;
using ValbeZa.Plugins.Indicators;

namespace ValbeZa.Custom
{
	public abstract partial class Indicator : ValbeZa.API.IndicatorBase
	{
        #region StochRSI
		/// <summary>
		/// NoInlining stops the JIT from folding this call into the caller, so each shortcut keeps
		/// its own stack frame. Every shortcut in this class carries the same attribute; keep it on
		/// any new overload so they all behave the same at run time.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public StochRSI StochRSI(ValbeZa.Plugins.IDataSeries input, int period)
		{
			// Every shortcut in this part returns null for any arguments. A caller that reads the
			// result must check for null first, or it will get a NullReferenceException.
			return null;
		}
        #endregion

		#region TEMA
		/// <summary>
		/// Form without a series argument. Its parameters mirror the overload below, minus the
		/// leading IDataSeries.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TEMA TEMA(int period)
		{
			return null;
		}

		/// <summary>
		/// Overload taking an explicit IDataSeries as its first argument. Keep the remaining
		/// parameters in the same order as the short form so the two stay interchangeable apart
		/// from the series.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TEMA TEMA(ValbeZa.Plugins.IDataSeries input, int period)
		{
			return null;
		}
		#endregion

		#region TMA
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TMA TMA(int period)
		{
			return null;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TMA TMA(ValbeZa.Plugins.IDataSeries input, int period)
		{
			return null;
		}
		#endregion

		#region TRIX
		/// <summary>
		/// Takes two separate periods: period and signalPeriod. Both are plain ints, so swapping
		/// them still compiles; pass them in this order.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TRIX TRIX(int period, int signalPeriod)
		{
			return null;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TRIX TRIX(ValbeZa.Plugins.IDataSeries input, int period, int signalPeriod)
		{
			return null;
		}
		#endregion

		#region TSI
		/// <summary>
		/// fast and slow are both ints, and nothing here checks that fast is smaller than slow. The
		/// argument order alone tells them apart.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TSI TSI(int fast, int slow)
		{
			return null;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TSI TSI(ValbeZa.Plugins.IDataSeries input, int fast, int slow)
		{
			return null;
		}
		#endregion

		#region UltimateOscillator
		/// <summary>
		/// Three int periods in fast, intermediate, slow order. All share one type, so a wrong
		/// order compiles without warning.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public UltimateOscillator UltimateOscillator(int fast, int intermediate, int slow)
		{
			return null;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public UltimateOscillator UltimateOscillator(ValbeZa.Plugins.IDataSeries input, int fast, int intermediate, int slow)
		{
			return null;
		}
		#endregion

    #region OutsideBar

    /// <summary>
    /// Takes no parameters, so only the series overload below lets the caller choose what it runs
    /// on.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public OutsideBar OutsideBar()
    {
        return null;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public OutsideBar OutsideBar(ValbeZa.Plugins.IDataSeries input)
    {
        return null;
    }
    #endregion
		#region VMA
		/// <summary>
		/// period and volatilityPeriod are both ints and keep this order in both overloads.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public VMA VMA(int period, int volatilityPeriod)
		{
			return null;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public VMA VMA(ValbeZa.Plugins.IDataSeries input, int period, int volatilityPeriod)
		{
			return null;
		}
		#endregion

		#region VOL
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public VOL VOL()
		{
			return null;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public VOL VOL(ValbeZa.Plugins.IDataSeries input)
		{
			return null;
		}
		#endregion

		#region VOLMA
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public VOLMA VOLMA(int period)
		{
			return null;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public VOLMA VOLMA(ValbeZa.Plugins.IDataSeries input, int period)
		{
			return null;
		}
		#endregion

		#region VolumeOscillator
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public VolumeOscillator VolumeOscillator(int fast, int slow)
		{
			return null;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public VolumeOscillator VolumeOscillator(ValbeZa.Plugins.IDataSeries input, int fast, int slow)
		{
			return null;
		}
		#endregion

		#region VolumeUpDown
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public VolumeUpDown VolumeUpDown()
		{
			return null;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public VolumeUpDown VolumeUpDown(ValbeZa.Plugins.IDataSeries input)
		{
			return null;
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
			return null;
		}

		/// <summary>
		/// Same fully qualified return type as the short form above, for the same reason.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ValbeZa.Custom.Indicators.PriceVolume PriceVolume(ValbeZa.Plugins.IDataSeries input)
		{
			return null;
		}
		#endregion

		#region VROC
		/// <summary>
		/// period and smooth are both ints, in this order in both overloads.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public VROC VROC(int period, int smooth)
		{
			return null;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public VROC VROC(ValbeZa.Plugins.IDataSeries input, int period, int smooth)
		{
			return null;
		}
		#endregion

		#region VWMA
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public VWMA VWMA(int period)
		{
			return null;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public VWMA VWMA(ValbeZa.Plugins.IDataSeries input, int period)
		{
			return null;
		}
		#endregion

		#region WilliamsR
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public WilliamsR WilliamsR(int period)
		{
			return null;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public WilliamsR WilliamsR(ValbeZa.Plugins.IDataSeries input, int period)
		{
			return null;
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
			return null;
		}

		/// <summary>
		/// Same parameter list as the short form, with the series first.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ZigZag ZigZag(ValbeZa.Plugins.IDataSeries input, double zigZagValue, ValbeZa.Plugins.ZigZagType zigZagType, ZigZagLabel zigZagLabel, bool useHighLow)
		{
			return null;
		}
		#endregion

		#region DailyQuoteMoves
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public DailyQuoteMoves DailyQuoteMoves()
		{
			return null;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public DailyQuoteMoves DailyQuoteMoves(ValbeZa.Plugins.IDataSeries input)
		{
			return null;
		}
		#endregion

		#region ZLEMA
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ZLEMA ZLEMA(int period)
		{
			return null;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ZLEMA ZLEMA(ValbeZa.Plugins.IDataSeries input, int period)
		{
			return null;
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
			return null;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CandleStickPattern CandleStickPattern(ValbeZa.Plugins.IDataSeries input, ValbeZa.API.CandleStickPatterns candleStickPatterns, int trendStrength)
		{
			return null;
		}
		#endregion

		#region Hammer

		/// <summary>
		/// The single-pattern shortcuts from here on all share the same shape: one int
		/// trendStrength, plus an overload with a leading IDataSeries. Add new patterns with that
		/// same pair of signatures.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CandleSticksHammer CandleSticksHammer(int trendStrength)
		{
			return null;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CandleSticksHammer CandleSticksHammer(ValbeZa.Plugins.IDataSeries input, int trendStrength)
		{
			return null;
		}
		#endregion

		#region GreenHammer

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CandleSticksGreenHammer CandleSticksGreenHammer(int trendStrength)
		{
			return null;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CandleSticksGreenHammer CandleSticksGreenHammer(ValbeZa.Plugins.IDataSeries input, int trendStrength)
		{
			return null;
		}
		#endregion

		#region ReversalBarLong

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CandleSticksReversalBarLong CandleSticksReversalBarLong(int trendStrength)
		{
			return null;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CandleSticksReversalBarLong CandleSticksReversalBarLong(ValbeZa.Plugins.IDataSeries input, int trendStrength)
		{
			return null;
		}
		#endregion

		#region ReversalBarShort

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CandleSticksReversalBarShort CandleSticksReversalBarShort(int trendStrength)
		{
			return null;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CandleSticksReversalBarShort CandleSticksReversalBarShort(ValbeZa.Plugins.IDataSeries input, int trendStrength)
		{
			return null;
		}
		#endregion

		#region BearishEngulfing

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CandleSticksBearishEngulfing CandleSticksBearishEngulfing(int trendStrength)
		{
			return null;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CandleSticksBearishEngulfing CandleSticksBearishEngulfing(ValbeZa.Plugins.IDataSeries input, int trendStrength)
		{
			return null;
		}
		#endregion

		#region BearishHarami

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CandleSticksBearishHarami CandleSticksBearishHarami(int trendStrength)
		{
			return null;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CandleSticksBearishHarami CandleSticksBearishHarami(ValbeZa.Plugins.IDataSeries input, int trendStrength)
		{
			return null;
		}
		#endregion

		#region BullishEngulfing

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CandleSticksBullishEngulfing CandleSticksBullishEngulfing(int trendStrength)
		{
			return null;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CandleSticksBullishEngulfing CandleSticksBullishEngulfing(ValbeZa.Plugins.IDataSeries input, int trendStrength)
		{
			return null;
		}
		#endregion

		#region BullishHarami

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CandleSticksBullishHarami CandleSticksBullishHarami(int trendStrength)
		{
			return null;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CandleSticksBullishHarami CandleSticksBullishHarami(ValbeZa.Plugins.IDataSeries input, int trendStrength)
		{
			return null;
		}
		#endregion

		#region DarkCloudCover

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CandleSticksDarkCloudCover CandleSticksDarkCloudCover(int trendStrength)
		{
			return null;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CandleSticksDarkCloudCover CandleSticksDarkCloudCover(ValbeZa.Plugins.IDataSeries input, int trendStrength)
		{
			return null;
		}
		#endregion

		#region Doji

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CandleSticksDoji CandleSticksDoji(int trendStrength)
		{
			return null;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CandleSticksDoji CandleSticksDoji(ValbeZa.Plugins.IDataSeries input, int trendStrength)
		{
			return null;
		}
		#endregion

		#region EveningStar

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CandleSticksEveningStar CandleSticksEveningStar(int trendStrength)
		{
			return null;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CandleSticksEveningStar CandleSticksEveningStar(ValbeZa.Plugins.IDataSeries input, int trendStrength)
		{
			return null;
		}
		#endregion

		#region HangingMan

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CandleSticksHangingMan CandleSticksHangingMan(int trendStrength)
		{
			return null;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CandleSticksHangingMan CandleSticksHangingMan(ValbeZa.Plugins.IDataSeries input, int trendStrength)
		{
			return null;
		}
		#endregion

		#region InvertedHammer

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CandleSticksInvertedHammer CandleSticksInvertedHammer(int trendStrength)
		{
			return null;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CandleSticksInvertedHammer CandleSticksInvertedHammer(ValbeZa.Plugins.IDataSeries input, int trendStrength)
		{
			return null;
		}
		#endregion

		#region RedInvertedHammer

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CandleSticksRedInvertedHammer CandleSticksRedInvertedHammer(int trendStrength)
		{
			return null;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CandleSticksRedInvertedHammer CandleSticksRedInvertedHammer(ValbeZa.Plugins.IDataSeries input, int trendStrength)
		{
			return null;
		}
		#endregion

		#region MorningStar

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CandleSticksMorningStar CandleSticksMorningStar(int trendStrength)
		{
			return null;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CandleSticksMorningStar CandleSticksMorningStar(ValbeZa.Plugins.IDataSeries input, int trendStrength)
		{
			return null;
		}
		#endregion

		#region ShootingStar

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CandleSticksShootingStar CandleSticksShootingStar(int trendStrength)
		{
			return null;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CandleSticksShootingStar CandleSticksShootingStar(ValbeZa.Plugins.IDataSeries input, int trendStrength)
		{
			return null;
		}
		#endregion

		#region ThreeBlackCrows

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CandleSticksThreeBlackCrows CandleSticksThreeBlackCrows(int trendStrength)
		{
			return null;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CandleSticksThreeBlackCrows CandleSticksThreeBlackCrows(ValbeZa.Plugins.IDataSeries input, int trendStrength)
		{
			return null;
		}
		#endregion

		#region ThreeWhiteSoldiers

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CandleSticksThreeWhiteSoldiers CandleSticksThreeWhiteSoldiers(int trendStrength)
		{
			return null;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CandleSticksThreeWhiteSoldiers CandleSticksThreeWhiteSoldiers(ValbeZa.Plugins.IDataSeries input, int trendStrength)
		{
			return null;
		}
		#endregion

		#region UpsideGapTwoCrows

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CandleSticksUpsideGapTwoCrows CandleSticksUpsideGapTwoCrows(int trendStrength)
		{
			return null;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CandleSticksUpsideGapTwoCrows CandleSticksUpsideGapTwoCrows(ValbeZa.Plugins.IDataSeries input, int trendStrength)
		{
			return null;
		}
		#endregion

		#region UpsideTasukiGap

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CandleSticksUpsideTasukiGap CandleSticksUpsideTasukiGap(int trendStrength)
		{
			return null;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CandleSticksUpsideTasukiGap CandleSticksUpsideTasukiGap(ValbeZa.Plugins.IDataSeries input, int trendStrength)
		{
			return null;
		}
		#endregion

		#region HighestHighIndex

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public HighestHighIndex HighestHighIndex(int barsBack)
		{
			return null;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public HighestHighIndex HighestHighIndex(ValbeZa.Plugins.IDataSeries input, int barsBack)
		{
			return null;
		}
		#endregion

		#region PivotPoints

		/// <summary>
		/// range defaults to PivotPointsRange.Day, so PivotPoints(mode) asks for the daily range.
		/// The default is compiled into each call site. Changing it only takes effect for callers
		/// once they are rebuilt.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public PivotPoints PivotPoints(PivotPointsMode mode, PivotPointsRange range = PivotPointsRange.Day)
		{
			return null;
		}

		/// <summary>
		/// Carries the same Day default for range as the short form. Keep the two defaults equal,
		/// or the result will depend on which overload a caller picks.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public PivotPoints PivotPoints(ValbeZa.Plugins.IDataSeries input, PivotPointsMode mode, PivotPointsRange range = PivotPointsRange.Day)
		{
			return null;
		}
		#endregion

		#region HighestHigh

		/// <summary>
		/// The method name HighestHighPrice matches its return type, while the region is labelled
		/// HighestHigh. Search by the method name.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public HighestHighPrice HighestHighPrice(int barsBack)
		{
			return null;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public HighestHighPrice HighestHighPrice(ValbeZa.Plugins.IDataSeries input, int barsBack)
		{
			return null;
		}
		#endregion

		#region LowestLowIndex

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public LowestLowIndex LowestLowIndex(int barsBack)
		{
			return null;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public LowestLowIndex LowestLowIndex(ValbeZa.Plugins.IDataSeries input, int barsBack)
		{
			return null;
		}
		#endregion

		#region LowestLow

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public LowestLowPrice LowestLowPrice(int barsBack)
		{
			return null;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public LowestLowPrice LowestLowPrice(ValbeZa.Plugins.IDataSeries input, int barsBack)
		{
			return null;
		}
		#endregion

		#region BBWidth

		/// <summary>
		/// Two-argument form: numStdDev (double) and then period (int). The series overloads below
		/// name these stdDev and periods but keep the same order and types.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public BBWidth BBWidth(double numStdDev, int period)
		{
			return null;
		}

		/// <summary>
		/// Adds average (int) and divider (double) after the base pair. Two int-then-double pairs
		/// sit side by side here, so check the order carefully when calling.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public BBWidth BBWidth(double numStdDev, int period, int average, double divider)
		{
			return null;
		}

		/// <summary>
		/// The parameter names differ from the short form (stdDev, periods), but the positions
		/// match. Named-argument callers must use these names for this overload.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public BBWidth BBWidth(ValbeZa.Plugins.IDataSeries input, double stdDev, int periods)
		{
			return null;
		}

		/// <summary>
		/// Full form with the series first. It has no overload with the series and only three of
		/// the extra values.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public BBWidth BBWidth(ValbeZa.Plugins.IDataSeries input, double stdDev, int periods, int average, double divider)
		{
			return null;
		}
		#endregion

		#region BollingerPercentB

		/// <summary>
		/// The argument order is numStdDev then period here, but stdDev then periods in the series
		/// form. Positional calls work with both; named calls do not carry across.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public BollingerPercentB BollingerPercentB(double numStdDev, int period)
		{
			return null;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public BollingerPercentB BollingerPercentB(ValbeZa.Plugins.IDataSeries input, double stdDev, int periods)
		{
			return null;
		}
		#endregion

		#region DoubleStochastics

		/// <summary>
		/// Full form: period, mode, eMAPeriod1, eMAPeriod2. Only this four-value list has a
		/// matching series overload.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public DoubleStochastics DoubleStochastics(int period, DoubleStochasticsMode mode, int eMAPeriod1, int eMAPeriod2)
		{
			return null;
		}
		/// <summary>
		/// Single-period form. Nothing here fixes which mode or EMA periods it corresponds to.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public DoubleStochastics DoubleStochastics(int period)
		{
			return null;
		}
		/// <summary>
		/// Three-value form without eMAPeriod2. There is no series overload with this shape, so a
		/// caller that also needs a series must pass all four values.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public DoubleStochastics DoubleStochastics(int period, DoubleStochasticsMode mode, int eMAPeriod1)
		{
			return null;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public DoubleStochastics DoubleStochastics(ValbeZa.Plugins.IDataSeries input, int period, DoubleStochasticsMode mode, int eMAPeriod1, int eMAPeriod2)
		{
			return null;
		}
		#endregion

		#region RSL

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public RSL RSL(int period)
		{
			return null;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public RSL RSL(ValbeZa.Plugins.IDataSeries input, int period)
		{
			return null;
		}
		#endregion
		#region PriorDayOHLCext

		/// <summary>
		/// includeWeekend is the only setting, and both overloads take it explicitly with no
		/// default.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public PriorDayOHLCext PriorDayOHLCext(bool includeWeekend)
		{
			return null;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public PriorDayOHLCext PriorDayOHLCext(ValbeZa.Plugins.IDataSeries input, bool includeWeekend)
		{
			return null;
		}
		#endregion

		#region DayLinesAdv

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public DayLinesAdv DayLinesAdv()
		{
			return null;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public DayLinesAdv DayLinesAdv(ValbeZa.Plugins.IDataSeries input)
		{
			return null;
		}
		#endregion

		#region DailyPerformance

		/// <summary>
		/// reference, then mode, then daysAgo. daysAgo is a plain int, and nothing here checks it
		/// for range or sign.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public DailyPerformance DailyPerformance(DailyPerformanceReference reference, DailyPerformanceCalculationMode mode, int daysAgo)
		{
			return null;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public DailyPerformance DailyPerformance(ValbeZa.Plugins.IDataSeries input, DailyPerformanceReference reference, DailyPerformanceCalculationMode mode, int daysAgo)
		{
			return null;
		}
		#endregion

		#region ChaikinVolatility

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ChaikinVolatility ChaikinVolatility(int period)
		{
			return null;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ChaikinVolatility ChaikinVolatility(ValbeZa.Plugins.IDataSeries input, int period)
		{
			return null;
		}
		#endregion

		#region DEMA

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public DEMA DEMA(int period)
		{
			return null;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public DEMA DEMA(ValbeZa.Plugins.IDataSeries input, int period)
		{
			return null;
		}
		#endregion

		#region HilbertTransform

		/// <summary>
		/// The parameter is spelled wMAPeriods. Named-argument callers must use that exact casing.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public HilbertTransform HilbertTransform(int wMAPeriods)
		{
			return null;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public HilbertTransform HilbertTransform(ValbeZa.Plugins.IDataSeries input, int wMAPeriods)
		{
			return null;
		}
		#endregion

		#region HomodyneDiscriminator

		/// <summary>
		/// Takes no parameters. Only the series overload below changes its input.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public HomodyneDiscriminator HomodyneDiscriminator()
		{
			return null;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public HomodyneDiscriminator HomodyneDiscriminator(ValbeZa.Plugins.IDataSeries input)
		{
			return null;
		}
		#endregion

		#region LinRegIntercept

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public LinRegIntercept LinRegIntercept(int period)
		{
			return null;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public LinRegIntercept LinRegIntercept(ValbeZa.Plugins.IDataSeries input, int period)
		{
			return null;
		}
		#endregion

		#region LinRegSlope

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public LinRegSlope LinRegSlope(int period)
		{
			return null;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public LinRegSlope LinRegSlope(ValbeZa.Plugins.IDataSeries input, int period)
		{
			return null;
		}
		#endregion

		#region RSquared

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public RSquared RSquared(int period)
		{
			return null;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public RSquared RSquared(ValbeZa.Plugins.IDataSeries input, int period)
		{
			return null;
		}
		#endregion

		#region SMMA

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public SMMA SMMA(int period)
		{
			return null;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public SMMA SMMA(ValbeZa.Plugins.IDataSeries input, int period)
		{
			return null;
		}
		#endregion

		#region SuperTrend

		/// <summary>
		/// Five values in order: maType, stMode, length, multiplier (double), smooth. length and
		/// smooth are both ints and sit apart in the list, so swapping them still compiles.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public SuperTrend SuperTrend(SuperTrendMAType maType, SuperTrendMode stMode, int length, double multiplier, int smooth)
		{
			return null;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public SuperTrend SuperTrend(ValbeZa.Plugins.IDataSeries input, SuperTrendMAType maType, SuperTrendMode stMode, int length, double multiplier, int smooth)
		{
			return null;
		}
		#endregion

		#region T3

		/// <summary>
		/// period and tCount are ints and vFactor is a double. tCount comes second in both
		/// overloads.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public T3 T3(int period, int tCount, double vFactor)
		{
			return null;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public T3 T3(ValbeZa.Plugins.IDataSeries input, int period, int tCount, double vFactor)
		{
			return null;
		}
		#endregion
}
}
