/*
 * An abstract chart column type that offers one set of indicator shortcut methods, each with an
 * overload taking an explicit input series. Range, Momentum and BBBreakOutSpeed in both forms, and
 * PivotPoints without an input series, pass their arguments to the Column base and return its
 * result; every other shortcut returns null whatever it is given. The class also keeps a protected
 * SmaMTF field for derived columns and reports itself as a ValmeTor column through an overridden
 * flag.
 */
namespace ValmeTor.Gold.AnalyzerEscort
{
    #region Using Declarations
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using ValbeZa.Custom;
    using ValbeZa.Plugins;
    using Base.Indicators;
    #endregion

    public abstract class ValmeTorColumn : Column
    {
        /// <summary>
        /// Shared with derived classes, which must assign it themselves; the SmaMTF shortcuts below
        /// return null and do not read it.
        /// </summary>
        protected SmaMTF _valmeTorIndicator;
        #region Indicator Methods

        /// <summary>
        /// The shortcuts that the Column base offers hand on to it; the others return null, so
        /// callers must check for null before using the result. NoInlining stops the JIT from
        /// folding these bodies into their callers, so each call remains a real call to this
        /// method.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Range Range() { return base.Range(); }

        /// <summary>
        /// Same as the parameterless form, but the base computes the range over the given series
        /// instead of the column's default input.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Range Range(IDataSeries input) { return base.Range(input); }

        /// <summary>
        /// Forwarded unchanged, so any check on the period is left to the base implementation.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Momentum Momentum(int period) { return base.Momentum(period); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Momentum Momentum(IDataSeries input, int period) { return base.Momentum(input, period); }

        /// <summary>
        /// Both MarketPressure overloads ignore all five settings and give null, so a caller cannot
        /// tell a bad argument from an unsupported indicator.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MarketPressure MarketPressure(int period, double deviation, int rangePercentage, int momentumPeriod, int lookBackPeriod) { return null; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MarketPressure MarketPressure(IDataSeries input, int period, double deviation, int rangePercentage, int momentumPeriod, int lookBackPeriod) { return null; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TodaysPerformance TodaysPerformance() { return null; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TodaysPerformance TodaysPerformance(IDataSeries input) { return null; }

        /// <summary>
        /// Returns null for every timeframe, period and deviation.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BollingerMTF BollingerMTF(int mTFMinutes, int period, double numStdDev) { return null; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public BollingerMTF BollingerMTF(IDataSeries input, int mTFMinutes, int period, double numStdDev) { return null; }

        /// <summary>
        /// Gives null rather than the shared field above, so code that wants the stored SmaMTF must
        /// use the field directly.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SmaMTF SmaMTF(int mTFMinutes, int period, string seriesType) { return null; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SmaMTF SmaMTF(IDataSeries input, int mTFMinutes, int period, string seriesType) { return null; }

        /// <summary>
        /// Only this PivotPoints form reaches the base; the overload that takes an input series
        /// returns null, so adding a series changes the result from an indicator to null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PivotPoints PivotPoints(PivotPointsMode mode) { return base.PivotPoints(mode); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PivotPoints PivotPoints(IDataSeries input, PivotPointsMode mode) { return null; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public EmaMTF EmaMTF(int mTFMinutes, int period, string seriesType) { return null; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public EmaMTF EmaMTF(IDataSeries input, int mTFMinutes, int period, string seriesType) { return null; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DayLines DayLines(int period, bool showYesterdaysHigh, bool showYesterdaysLow, bool showYesterdaysClose, bool showTodaysOpen) { return null; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DayLines DayLines(IDataSeries input, int period, bool showYesterdaysHigh, bool showYesterdaysLow, bool showYesterdaysClose, bool showTodaysOpen) { return null; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ClimacticDistance ClimacticDistance(int sMAPeriod, int thresholdPercent, Color climacticColor) { return null; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ClimacticDistance ClimacticDistance(IDataSeries input, int sMAPeriod, int thresholdPercent, Color climacticColor) { return null; }

        /// <summary>
        /// The two ClimacticDistance forms without a colour return null as well, so no version of
        /// this indicator is produced.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ClimacticDistance ClimacticDistance(int sMAPeriod, int thresholdPercent) { return null; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ClimacticDistance ClimacticDistance(IDataSeries input, int sMAPeriod, int thresholdPercent) { return null; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public GapSMA GapSMA(int period) { return null; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public GapSMA GapSMA(IDataSeries input, int sMAPeriod) { return null; }

        /// <summary>
        /// Both BBBreakOutSpeed overloads pass all three band settings through to the base.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BBBreakOutSpeed BBBreakOutSpeed(double bandsDeviation, int bandsPeriod, int signalSize) { return base.BBBreakOutSpeed(bandsDeviation, bandsPeriod, signalSize); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public BBBreakOutSpeed BBBreakOutSpeed(IDataSeries input, double bandsDeviation, int bandsPeriod, int signalSize) { return base.BBBreakOutSpeed(input, bandsDeviation, bandsPeriod, signalSize); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SwingHandler SwingHandler(int sensibility, int barsRequired) { return null; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SwingHandler SwingHandler(IDataSeries input, int sensibility, int barsRequired) { return null; }

        #endregion

        /// <summary>
        /// Browsable(false) keeps this flag out of property grids, so users cannot see or edit it
        /// in the designer.
        /// </summary>
        [Browsable(false)]
        public override bool IsValmeTor
        {
            // The getter always returns true, which marks every derived column as ValmeTor to code
            // that reads the base property.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return true; }
        }
    }
}
