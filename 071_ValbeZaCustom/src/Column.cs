/*
 * Gives every derived column a flat set of shortcut methods that return ready indicator objects,
 * with one or more overloads per indicator or pattern. Nearly every method passes its arguments
 * unchanged to the same-named method of one lead indicator, which is held in emptyIndicator and
 * reached through CachedIndicator. That lead indicator is built over InSeries on its first use and
 * kept afterwards. Overloads without an IDataSeries argument leave the choice of series to the
 * lead indicator; overloads with one pass that series on. A few overloads skip the lead indicator
 * and ask CachedCalculationUnits directly, passing a property match test and a property setup
 * action.
 */
namespace ValbeZa.Custom
{
    using ValbeZa.API;
    using ValbeZa.CommonResources;
    using ValbeZa.Custom.Indicators;
    using ValbeZa.Helper;
    using ValbeZa.Plugins;
    using System;
    using System.CodeDom;
    using System.CodeDom.Compiler;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Runtime.CompilerServices;
    using System.Timers;
    using ValmeTor.Base.Indicators;

    /// <summary>
    /// Base class for instrument-list columns: one overload pair per indicator or pattern, with and
    /// without an explicit IDataSeries input. Every member hands the call on to the cached lead
    /// indicator, which creates or reuses the indicator over the column's input.
    /// </summary>
    public abstract class Column : ColumnBase
    {
        /// <summary>
        /// The lead indicator, created on first use by CachedIndicator.
        /// </summary>
        private EmptyIndicator emptyIndicator;

        /// <summary>
        /// The lead indicator over the column's input, through which the shortcuts below create and
        /// cache their indicators.
        /// </summary>
        private EmptyIndicator CachedIndicator
        {
            // NoInlining keeps the getter as its own call frame.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // The ?? calls GetCachedIndicator only while the field is null and then stores the
                // result. InSeries is therefore read at the first access only, and a later change
                // to InSeries does not reach the lead indicator. If GetCachedIndicator returned
                // null, the field would stay null and the lookup would run again on the next read.
                return emptyIndicator ?? (emptyIndicator = CachedCalculationUnits.GetCachedIndicator<EmptyIndicator>(InSeries));
            }
        }

        /// <summary>
        /// The constructor is protected because the class is abstract; only derived columns can
        /// call it. The lead indicator is created on first use.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected Column()
        {
        }

        /// <summary>
        /// The override body is empty: it makes no base call and does not clear emptyIndicator. A
        /// shortcut called after Dispose still reaches the same lead indicator.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Dispose()
        {
        }

        /// <summary>
        /// Standard deviation over period bars of the column's input.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public StdDev StdDev(int period)
        {
            // Reading CachedIndicator here means the first shortcut call of any kind creates the
            // lead indicator. period is passed on as given, with no check for zero or negative
            // values.
            return CachedIndicator.StdDev(period);
        }

        /// <summary>
        /// Standard deviation over period bars of the given input.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public StdDev StdDev(IDataSeries input, int period)
        {
            // Even with an explicit input, the call still goes through CachedIndicator, so it
            // creates the lead indicator over InSeries if that has not happened yet. input itself
            // is handed on untested, null included.
            return CachedIndicator.StdDev(input, period);
        }

        /// <summary>
        /// Bollinger bands of numStdDev deviations over period bars.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Bollinger Bollinger(double numStdDev, int period)
        {
            // numStdDev comes before period. Bollinger(20, 2) still compiles because the int 20
            // converts to double, and it forwards 20.0 as numStdDev and 2 as period.
            return CachedIndicator.Bollinger(numStdDev, period);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Bollinger Bollinger(IDataSeries input, double numStdDev, int period)
        {
            // Same order with input in front: Bollinger(series, 2.0, 20) forwards 2.0 as numStdDev
            // and 20 as period.
            return CachedIndicator.Bollinger(input, numStdDev, period);
        }

        /// <summary>
        /// The default is written with the full namespace because, inside this class, the bare name
        /// PriorDayOHLC in an expression finds this method group and not the type. Like any C#
        /// default, Eod is compiled into each calling site.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PriorDayOHLC PriorDayOHLC(PriorDayOHLC.CalcMode calculationMode = ValbeZa.Custom.PriorDayOHLC.CalcMode.Eod)
        {
            return CachedIndicator.PriorDayOHLC(calculationMode);
        }

        /// <summary>
        /// A caller that omits calculationMode forwards Eod together with the given input, just as
        /// the form above does for the column's own series.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PriorDayOHLC PriorDayOHLC(IDataSeries input, PriorDayOHLC.CalcMode calculationMode = ValbeZa.Custom.PriorDayOHLC.CalcMode.Eod)
        {
            return CachedIndicator.PriorDayOHLC(input, calculationMode);
        }

        /// <summary>
        /// No parameters, so every call forwards the same empty argument list to the lead
        /// indicator.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CurrentDayOHL CurrentDayOHL()
        {
            return CachedIndicator.CurrentDayOHL();
        }

        /// <summary>
        /// The series is the only setting; a null input is passed on, because this method does not
        /// test it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CurrentDayOHL CurrentDayOHL(IDataSeries input)
        {
            return CachedIndicator.CurrentDayOHL(input);
        }

        /// <summary>
        /// period reaches the lead indicator untouched, so 0 or a negative value is not stopped
        /// here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ATR ATR(int period)
        {
            return CachedIndicator.ATR(period);
        }

        /// <summary>
        /// Both arguments pass through in their declared order, input first and period second.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ATR ATR(IDataSeries input, int period)
        {
            return CachedIndicator.ATR(input, period);
        }

        /// <summary>
        /// Only period is forwarded. The series is whatever the lead indicator was built over,
        /// which is InSeries as read at the first CachedIndicator access.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SMA SMA(int period)
        {
            return CachedIndicator.SMA(period);
        }

        /// <summary>
        /// input applies to this call only. This method does not reassign emptyIndicator, so the
        /// lead indicator stays over InSeries.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SMA SMA(IDataSeries input, int period)
        {
            return CachedIndicator.SMA(input, period);
        }

        /// <summary>
        /// period goes straight to the lead indicator; no rounding or clamping happens in this
        /// class.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public EMA EMA(int period)
        {
            return CachedIndicator.EMA(period);
        }

        /// <summary>
        /// The given series and period are forwarded in that order; nothing is cached in this class
        /// beyond the lead indicator.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public EMA EMA(IDataSeries input, int period)
        {
            return CachedIndicator.EMA(input, period);
        }

        /// <summary>
        /// strength is the only setting and is passed on as an unchecked int.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Swing Swing(int strength)
        {
            return CachedIndicator.Swing(strength);
        }

        /// <summary>
        /// Same forwarding as the form above, with the caller's series placed first.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Swing Swing(IDataSeries input, int strength)
        {
            return CachedIndicator.Swing(input, strength);
        }

        /// <summary>
        /// period is handed on unchanged; any limits on it are not enforced here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ADX ADX(int period)
        {
            return CachedIndicator.ADX(period);
        }

        /// <summary>
        /// The explicit series and period go through together, with no extra step.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ADX ADX(IDataSeries input, int period)
        {
            return CachedIndicator.ADX(input, period);
        }

        /// <summary>
        /// maType defaults to KeltnerChannelMaType.SMA. This default needs no namespace prefix
        /// because no member of this class is named KeltnerChannelMaType.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public KeltnerChannel KeltnerChannel(double offsetMultiplier, int period, KeltnerChannelMaType maType = KeltnerChannelMaType.SMA)
        {
            return CachedIndicator.KeltnerChannel(offsetMultiplier, period, maType);
        }

        /// <summary>
        /// The optional maType stays last after input, so KeltnerChannel(series, 1.5, 20) forwards
        /// KeltnerChannelMaType.SMA as maType.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public KeltnerChannel KeltnerChannel(
            IDataSeries input,
            double offsetMultiplier,
            int period,
            KeltnerChannelMaType maType = KeltnerChannelMaType.SMA
        )
        {
            return CachedIndicator.KeltnerChannel(input, offsetMultiplier, period, maType);
        }

        /// <summary>
        /// period is the sole argument and is passed on as given.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public LinReg LinReg(int period)
        {
            return CachedIndicator.LinReg(period);
        }

        /// <summary>
        /// Forwards the caller's series and period in declared order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public LinReg LinReg(IDataSeries input, int period)
        {
            return CachedIndicator.LinReg(input, period);
        }

        /// <summary>
        /// The ints go in the order period then smooth: RSI(14, 3) forwards 14 as period and 3 as
        /// smooth. Swapping them still compiles.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public RSI RSI(int period, int smooth)
        {
            return CachedIndicator.RSI(period, smooth);
        }

        /// <summary>
        /// Same order with input in front; smooth is not checked against period.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public RSI RSI(IDataSeries input, int period, int smooth)
        {
            return CachedIndicator.RSI(input, period, smooth);
        }

        /// <summary>
        /// periodD precedes periodK, so Stochastics(3, 14, 7) passes 3 as periodD, 14 as periodK
        /// and 7 as smooth.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Stochastics Stochastics(int periodD, int periodK, int smooth)
        {
            return CachedIndicator.Stochastics(periodD, periodK, smooth);
        }

        /// <summary>
        /// input comes first, followed by the same three ints in the same order as above.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Stochastics Stochastics(IDataSeries input, int periodD, int periodK, int smooth)
        {
            return CachedIndicator.Stochastics(input, periodD, periodK, smooth);
        }

        /// <summary>
        /// Takes no settings, so the result depends only on the lead indicator's series.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Darvas Darvas()
        {
            return CachedIndicator.Darvas();
        }

        /// <summary>
        /// The given series is the one argument passed on.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Darvas Darvas(IDataSeries input)
        {
            return CachedIndicator.Darvas(input);
        }

        /// <summary>
        /// Parameterless; the call simply reaches the lead indicator's Range method.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Range Range()
        {
            return CachedIndicator.Range();
        }

        /// <summary>
        /// Forwards the explicit series and nothing else.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Range Range(IDataSeries input)
        {
            return CachedIndicator.Range(input);
        }

        /// <summary>
        /// period is passed unchanged; a zero value is not screened here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Momentum Momentum(int period)
        {
            return CachedIndicator.Momentum(period);
        }

        /// <summary>
        /// Explicit-series form, with arguments in declared order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Momentum Momentum(IDataSeries input, int period)
        {
            return CachedIndicator.Momentum(input, period);
        }

        /// <summary>
        /// No settings are taken, so the same empty argument list is forwarded each time.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ADL ADL()
        {
            return CachedIndicator.ADL();
        }

        /// <summary>
        /// The caller's series is the only value passed on.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ADL ADL(IDataSeries input)
        {
            return CachedIndicator.ADL(input);
        }

        /// <summary>
        /// interval comes first and period second: ADXR(10, 14) forwards 10 as interval and 14 as
        /// period.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ADXR ADXR(int interval, int period)
        {
            return CachedIndicator.ADXR(interval, period);
        }

        /// <summary>
        /// input is prepended; interval and period keep their order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ADXR ADXR(IDataSeries input, int interval, int period)
        {
            return CachedIndicator.ADXR(input, interval, period);
        }

        /// <summary>
        /// bandPct is a double placed ahead of the int period, so APZ(2, 20) compiles with 2
        /// converted to 2.0 for bandPct.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public APZ APZ(double bandPct, int period)
        {
            return CachedIndicator.APZ(bandPct, period);
        }

        /// <summary>
        /// Same conversion rules apply after the series argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public APZ APZ(IDataSeries input, double bandPct, int period)
        {
            return CachedIndicator.APZ(input, bandPct, period);
        }

        /// <summary>
        /// period is forwarded as given.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Aroon Aroon(int period)
        {
            return CachedIndicator.Aroon(period);
        }

        /// <summary>
        /// Explicit-series form of the call above.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Aroon Aroon(IDataSeries input, int period)
        {
            return CachedIndicator.Aroon(input, period);
        }

        /// <summary>
        /// Takes period only; it is passed on without checks.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public AroonOscillator AroonOscillator(int period)
        {
            return CachedIndicator.AroonOscillator(period);
        }

        /// <summary>
        /// Forwards series then period.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public AroonOscillator AroonOscillator(IDataSeries input, int period)
        {
            return CachedIndicator.AroonOscillator(input, period);
        }

        /// <summary>
        /// The single int is named smooth, not period, and is passed unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BOP BOP(int smooth)
        {
            return CachedIndicator.BOP(smooth);
        }

        /// <summary>
        /// input first, then smooth, with no change.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BOP BOP(IDataSeries input, int smooth)
        {
            return CachedIndicator.BOP(input, smooth);
        }

        /// <summary>
        /// No arguments; the lead indicator's series decides the data used.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BuySellPressure BuySellPressure()
        {
            return CachedIndicator.BuySellPressure();
        }

        /// <summary>
        /// Only the series is forwarded.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BuySellPressure BuySellPressure(IDataSeries input)
        {
            return CachedIndicator.BuySellPressure(input);
        }

        /// <summary>
        /// Parameterless call through the lead indicator.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BuySellVolume BuySellVolume()
        {
            return CachedIndicator.BuySellVolume();
        }

        /// <summary>
        /// The given series is handed on unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BuySellVolume BuySellVolume(IDataSeries input)
        {
            return CachedIndicator.BuySellVolume(input);
        }

        /// <summary>
        /// period goes through as given.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CCI CCI(int period)
        {
            return CachedIndicator.CCI(period);
        }

        /// <summary>
        /// Explicit-series form with period second.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CCI CCI(IDataSeries input, int period)
        {
            return CachedIndicator.CCI(input, period);
        }

        /// <summary>
        /// period is the only setting and is not validated here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ChaikinMoneyFlow ChaikinMoneyFlow(int period)
        {
            return CachedIndicator.ChaikinMoneyFlow(period);
        }

        /// <summary>
        /// Forwards the caller's series and period.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ChaikinMoneyFlow ChaikinMoneyFlow(IDataSeries input, int period)
        {
            return CachedIndicator.ChaikinMoneyFlow(input, period);
        }

        /// <summary>
        /// fast precedes slow. Nothing here enforces fast below slow, so ChaikinOscillator(10, 3)
        /// is forwarded as written.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ChaikinOscillator ChaikinOscillator(int fast, int slow)
        {
            return CachedIndicator.ChaikinOscillator(fast, slow);
        }

        /// <summary>
        /// input first, then fast and slow in the same order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ChaikinOscillator ChaikinOscillator(IDataSeries input, int fast, int slow)
        {
            return CachedIndicator.ChaikinOscillator(input, fast, slow);
        }

        /// <summary>
        /// period is passed on unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CMO CMO(int period)
        {
            return CachedIndicator.CMO(period);
        }

        /// <summary>
        /// Series and period are forwarded in declared order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CMO CMO(IDataSeries input, int period)
        {
            return CachedIndicator.CMO(input, period);
        }

        /// <summary>
        /// Four constant lines at the given values.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ConstantLines ConstantLines(double line1Value, double line2Value, double line3Value, double line4Value)
        {
            // This method has no overload with fewer values, so all four doubles are always
            // forwarded, in order.
            return CachedIndicator.ConstantLines(line1Value, line2Value, line3Value, line4Value);
        }

        /// <summary>
        /// input is placed ahead of the four line values, which keep their order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ConstantLines ConstantLines(
            IDataSeries input,
            double line1Value,
            double line2Value,
            double line3Value,
            double line4Value
        )
        {
            return CachedIndicator.ConstantLines(input, line1Value, line2Value, line3Value, line4Value);
        }

        /// <summary>
        /// period is forwarded unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DM DM(int period)
        {
            return CachedIndicator.DM(period);
        }

        /// <summary>
        /// Explicit-series form.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DM DM(IDataSeries input, int period)
        {
            return CachedIndicator.DM(input, period);
        }

        /// <summary>
        /// Single period argument, passed as given.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DMI DMI(int period)
        {
            return CachedIndicator.DMI(period);
        }

        /// <summary>
        /// Forwards input then period.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DMI DMI(IDataSeries input, int period)
        {
            return CachedIndicator.DMI(input, period);
        }

        /// <summary>
        /// The int is smooth and goes through unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DMIndex DMIndex(int smooth)
        {
            return CachedIndicator.DMIndex(smooth);
        }

        /// <summary>
        /// input first, then smooth.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DMIndex DMIndex(IDataSeries input, int smooth)
        {
            return CachedIndicator.DMIndex(input, smooth);
        }

        /// <summary>
        /// Only period is forwarded; no mode can be given without an explicit series.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DonchianChannel DonchianChannel(int period)
        {
            return CachedIndicator.DonchianChannel(period);
        }

        /// <summary>
        /// Series and period, with no mode argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DonchianChannel DonchianChannel(IDataSeries input, int period)
        {
            return CachedIndicator.DonchianChannel(input, period);
        }

        /// <summary>
        /// The only DonchianChannel form that takes a mode, and it requires a series. To set a mode
        /// over the column's data, a caller passes that series explicitly.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DonchianChannel DonchianChannel(IDataSeries input, int period, DonchianChannelMode mode)
        {
            return CachedIndicator.DonchianChannel(input, period, mode);
        }

        /// <summary>
        /// smoothing comes first and volumeDivisor second. A volumeDivisor of 0 is not screened by
        /// this method.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public EaseOfMovement EaseOfMovement(int smoothing, int volumeDivisor)
        {
            return CachedIndicator.EaseOfMovement(smoothing, volumeDivisor);
        }

        /// <summary>
        /// input is prepended; the two ints keep their order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public EaseOfMovement EaseOfMovement(IDataSeries input, int smoothing, int volumeDivisor)
        {
            return CachedIndicator.EaseOfMovement(input, smoothing, volumeDivisor);
        }

        /// <summary>
        /// period reaches the lead indicator as given.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public FisherTransform FisherTransform(int period)
        {
            return CachedIndicator.FisherTransform(period);
        }

        /// <summary>
        /// Explicit-series form.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public FisherTransform FisherTransform(IDataSeries input, int period)
        {
            return CachedIndicator.FisherTransform(input, period);
        }

        /// <summary>
        /// forecast comes before period: TSF(3, 14) forwards 3 as forecast and 14 as period.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TSF TSF(int forecast, int period)
        {
            return CachedIndicator.TSF(forecast, period);
        }

        /// <summary>
        /// Same order after input.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TSF TSF(IDataSeries input, int forecast, int period)
        {
            return CachedIndicator.TSF(input, forecast, period);
        }

        /// <summary>
        /// period is passed unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public FOSC FOSC(int period)
        {
            return CachedIndicator.FOSC(period);
        }

        /// <summary>
        /// Forwards series then period.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public FOSC FOSC(IDataSeries input, int period)
        {
            return CachedIndicator.FOSC(input, period);
        }

        /// <summary>
        /// Takes period alone and passes it on.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public WMA WMA(int period)
        {
            return CachedIndicator.WMA(period);
        }

        /// <summary>
        /// Explicit-series form.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public WMA WMA(IDataSeries input, int period)
        {
            return CachedIndicator.WMA(input, period);
        }

        /// <summary>
        /// period goes through unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HMA HMA(int period)
        {
            return CachedIndicator.HMA(period);
        }

        /// <summary>
        /// input first, then period.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HMA HMA(IDataSeries input, int period)
        {
            return CachedIndicator.HMA(input, period);
        }

        /// <summary>
        /// period sits between fast and slow, so KAMA(2, 10, 30) forwards 2 as fast, 10 as period
        /// and 30 as slow.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public KAMA KAMA(int fast, int period, int slow)
        {
            return CachedIndicator.KAMA(fast, period, slow);
        }

        /// <summary>
        /// Same three ints after the series, in the same order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public KAMA KAMA(IDataSeries input, int fast, int period, int slow)
        {
            return CachedIndicator.KAMA(input, fast, period, slow);
        }

        /// <summary>
        /// Only period is forwarded.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public KeyReversalDown KeyReversalDown(int period)
        {
            return CachedIndicator.KeyReversalDown(period);
        }

        /// <summary>
        /// Series then period.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public KeyReversalDown KeyReversalDown(IDataSeries input, int period)
        {
            return CachedIndicator.KeyReversalDown(input, period);
        }

        /// <summary>
        /// period and emaPeriod are both ints, so swapping them at a call site compiles without
        /// warning.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public KeyReversalDownAtEMA KeyReversalDownAtEMA(int period, int emaPeriod)
        {
            return CachedIndicator.KeyReversalDownAtEMA(period, emaPeriod);
        }

        /// <summary>
        /// input is prepended; period and emaPeriod keep their order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public KeyReversalDownAtEMA KeyReversalDownAtEMA(IDataSeries input, int period, int emaPeriod)
        {
            return CachedIndicator.KeyReversalDownAtEMA(input, period, emaPeriod);
        }

        /// <summary>
        /// The parameter is named emaPeriod even though the method is the SMA variant; it sets the
        /// SMA period.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public KeyReversalDownAtSMA KeyReversalDownAtSMA(int period, int emaPeriod)
        {
            return CachedIndicator.KeyReversalDownAtSMA(period, emaPeriod);
        }

        /// <summary>
        /// Series-first form; the third argument still carries the emaPeriod name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public KeyReversalDownAtSMA KeyReversalDownAtSMA(IDataSeries input, int period, int emaPeriod)
        {
            return CachedIndicator.KeyReversalDownAtSMA(input, period, emaPeriod);
        }

        /// <summary>
        /// period is passed on unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public KeyReversalUp KeyReversalUp(int period)
        {
            return CachedIndicator.KeyReversalUp(period);
        }

        /// <summary>
        /// Explicit-series form.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public KeyReversalUp KeyReversalUp(IDataSeries input, int period)
        {
            return CachedIndicator.KeyReversalUp(input, period);
        }

        /// <summary>
        /// Two ints in the order period, emaPeriod, forwarded as given.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public KeyReversalUpAtEMA KeyReversalUpAtEMA(int period, int emaPeriod)
        {
            return CachedIndicator.KeyReversalUpAtEMA(period, emaPeriod);
        }

        /// <summary>
        /// input first, then the same two ints.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public KeyReversalUpAtEMA KeyReversalUpAtEMA(IDataSeries input, int period, int emaPeriod)
        {
            return CachedIndicator.KeyReversalUpAtEMA(input, period, emaPeriod);
        }

        /// <summary>
        /// Same as the SMA down variant: the name emaPeriod is kept and sets the SMA period.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public KeyReversalUpAtSMA KeyReversalUpAtSMA(int period, int emaPeriod)
        {
            return CachedIndicator.KeyReversalUpAtSMA(period, emaPeriod);
        }

        /// <summary>
        /// Explicit-series form; the value named emaPeriod is forwarded in third place.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public KeyReversalUpAtSMA KeyReversalUpAtSMA(IDataSeries input, int period, int emaPeriod)
        {
            return CachedIndicator.KeyReversalUpAtSMA(input, period, emaPeriod);
        }

        /// <summary>
        /// fast, slow and smooth are forwarded in that order, with no check that fast is below
        /// slow.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MACD MACD(int fast, int slow, int smooth)
        {
            return CachedIndicator.MACD(fast, slow, smooth);
        }

        /// <summary>
        /// input is added in front of the three ints.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MACD MACD(IDataSeries input, int fast, int slow, int smooth)
        {
            return CachedIndicator.MACD(input, fast, slow, smooth);
        }

        /// <summary>
        /// fastLimit and slowLimit are doubles passed unchanged; their relation is not checked
        /// here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MAMA MAMA(double fastLimit, double slowLimit)
        {
            return CachedIndicator.MAMA(fastLimit, slowLimit);
        }

        /// <summary>
        /// Series first, then the two limits.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MAMA MAMA(IDataSeries input, double fastLimit, double slowLimit)
        {
            return CachedIndicator.MAMA(input, fastLimit, slowLimit);
        }

        /// <summary>
        /// period goes through as given.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MFI MFI(int period)
        {
            return CachedIndicator.MFI(period);
        }

        /// <summary>
        /// Forwards series then period.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MFI MFI(IDataSeries input, int period)
        {
            return CachedIndicator.MFI(input, period);
        }

        /// <summary>
        /// Three bools follow barCount in the order barDown, lowerHigh, lowerLow. The compiler
        /// cannot catch a swapped pair, so callers must keep this order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public NBarsDown NBarsDown(int barCount, bool barDown, bool lowerHigh, bool lowerLow)
        {
            return CachedIndicator.NBarsDown(barCount, barDown, lowerHigh, lowerLow);
        }

        /// <summary>
        /// Same four settings after the series, in the same order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public NBarsDown NBarsDown(IDataSeries input, int barCount, bool barDown, bool lowerHigh, bool lowerLow)
        {
            return CachedIndicator.NBarsDown(input, barCount, barDown, lowerHigh, lowerLow);
        }

        /// <summary>
        /// Mirror of NBarsDown: barUp, higherHigh and higherLow follow barCount in that order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public NBarsUp NBarsUp(int barCount, bool barUp, bool higherHigh, bool higherLow)
        {
            return CachedIndicator.NBarsUp(barCount, barUp, higherHigh, higherLow);
        }

        /// <summary>
        /// input first, then barCount and the three bools.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public NBarsUp NBarsUp(IDataSeries input, int barCount, bool barUp, bool higherHigh, bool higherLow)
        {
            return CachedIndicator.NBarsUp(input, barCount, barUp, higherHigh, higherLow);
        }

        /// <summary>
        /// No settings are forwarded.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public OBV OBV()
        {
            return CachedIndicator.OBV();
        }

        /// <summary>
        /// Only the series is passed on.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public OBV OBV(IDataSeries input)
        {
            return CachedIndicator.OBV(input);
        }

        /// <summary>
        /// The three doubles go in the order acceleration, accelerationMax, accelerationStep. Their
        /// relative sizes are not checked in this class.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ParabolicSAR ParabolicSAR(double acceleration, double accelerationMax, double accelerationStep)
        {
            return CachedIndicator.ParabolicSAR(acceleration, accelerationMax, accelerationStep);
        }

        /// <summary>
        /// Series-first form with the same three doubles in order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ParabolicSAR ParabolicSAR(
            IDataSeries input,
            double acceleration,
            double accelerationMax,
            double accelerationStep
        )
        {
            return CachedIndicator.ParabolicSAR(input, acceleration, accelerationMax, accelerationStep);
        }

        /// <summary>
        /// fast, slow and smooth are forwarded unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PPO PPO(int fast, int slow, int smooth)
        {
            return CachedIndicator.PPO(fast, slow, smooth);
        }

        /// <summary>
        /// input prepended to the same three ints.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PPO PPO(IDataSeries input, int fast, int slow, int smooth)
        {
            return CachedIndicator.PPO(input, fast, slow, smooth);
        }

        /// <summary>
        /// price and showTriggerLine are passed on as given.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PriceAlert PriceAlert(double price, bool showTriggerLine)
        {
            return CachedIndicator.PriceAlert(price, showTriggerLine);
        }

        /// <summary>
        /// Series first, then price and the bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PriceAlert PriceAlert(IDataSeries input, double price, bool showTriggerLine)
        {
            return CachedIndicator.PriceAlert(input, price, showTriggerLine);
        }

        /// <summary>
        /// Same fast, slow, smooth order as PPO, forwarded unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PriceOscillator PriceOscillator(int fast, int slow, int smooth)
        {
            return CachedIndicator.PriceOscillator(fast, slow, smooth);
        }

        /// <summary>
        /// Explicit-series form.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PriceOscillator PriceOscillator(IDataSeries input, int fast, int slow, int smooth)
        {
            return CachedIndicator.PriceOscillator(input, fast, slow, smooth);
        }

        /// <summary>
        /// periodQ comes before smooth; both pass through.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public RIND RIND(int periodQ, int smooth)
        {
            return CachedIndicator.RIND(periodQ, smooth);
        }

        /// <summary>
        /// input first, then periodQ and smooth.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public RIND RIND(IDataSeries input, int periodQ, int smooth)
        {
            return CachedIndicator.RIND(input, periodQ, smooth);
        }

        /// <summary>
        /// period is handed on unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ROC ROC(int period)
        {
            return CachedIndicator.ROC(period);
        }

        /// <summary>
        /// Series then period.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ROC ROC(IDataSeries input, int period)
        {
            return CachedIndicator.ROC(input, period);
        }

        /// <summary>
        /// eMA1, eMA2 and length are forwarded in that order, with no check among them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public RSS RSS(int eMA1, int eMA2, int length)
        {
            return CachedIndicator.RSS(eMA1, eMA2, length);
        }

        /// <summary>
        /// input prepended; the three ints keep their order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public RSS RSS(IDataSeries input, int eMA1, int eMA2, int length)
        {
            return CachedIndicator.RSS(input, eMA1, eMA2, length);
        }

        /// <summary>
        /// period is passed as given.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public RVI RVI(int period)
        {
            return CachedIndicator.RVI(period);
        }

        /// <summary>
        /// Explicit-series form.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public RVI RVI(IDataSeries input, int period)
        {
            return CachedIndicator.RVI(input, period);
        }

        /// <summary>
        /// period reaches the lead indicator unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public StdError StdError(int period)
        {
            return CachedIndicator.StdError(period);
        }

        /// <summary>
        /// Forwards series then period.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public StdError StdError(IDataSeries input, int period)
        {
            return CachedIndicator.StdError(input, period);
        }

        /// <summary>
        /// Unlike Stochastics, this form has no smooth argument; periodD precedes periodK.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public StochasticsFast StochasticsFast(int periodD, int periodK)
        {
            return CachedIndicator.StochasticsFast(periodD, periodK);
        }

        /// <summary>
        /// input first, then periodD and periodK.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public StochasticsFast StochasticsFast(IDataSeries input, int periodD, int periodK)
        {
            return CachedIndicator.StochasticsFast(input, periodD, periodK);
        }

        /// <summary>
        /// Only period is forwarded.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public StochRSI StochRSI(int period)
        {
            return CachedIndicator.StochRSI(period);
        }

        /// <summary>
        /// Explicit-series form.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public StochRSI StochRSI(IDataSeries input, int period)
        {
            return CachedIndicator.StochRSI(input, period);
        }

        /// <summary>
        /// period goes through unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TEMA TEMA(int period)
        {
            return CachedIndicator.TEMA(period);
        }

        /// <summary>
        /// Series then period.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TEMA TEMA(IDataSeries input, int period)
        {
            return CachedIndicator.TEMA(input, period);
        }

        /// <summary>
        /// period is forwarded as given.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TMA TMA(int period)
        {
            return CachedIndicator.TMA(period);
        }

        /// <summary>
        /// Explicit-series form.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TMA TMA(IDataSeries input, int period)
        {
            return CachedIndicator.TMA(input, period);
        }

        /// <summary>
        /// period precedes signalPeriod; both are passed unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TRIX TRIX(int period, int signalPeriod)
        {
            return CachedIndicator.TRIX(period, signalPeriod);
        }

        /// <summary>
        /// input first, then the two ints in the same order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TRIX TRIX(IDataSeries input, int period, int signalPeriod)
        {
            return CachedIndicator.TRIX(input, period, signalPeriod);
        }

        /// <summary>
        /// fast then slow, forwarded as written.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TSI TSI(int fast, int slow)
        {
            return CachedIndicator.TSI(fast, slow);
        }

        /// <summary>
        /// Series-first form.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TSI TSI(IDataSeries input, int fast, int slow)
        {
            return CachedIndicator.TSI(input, fast, slow);
        }

        /// <summary>
        /// The three ints go in the order fast, intermediate, slow; their ordering is not enforced
        /// here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public UltimateOscillator UltimateOscillator(int fast, int intermediate, int slow)
        {
            return CachedIndicator.UltimateOscillator(fast, intermediate, slow);
        }

        /// <summary>
        /// input prepended to the same three ints.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public UltimateOscillator UltimateOscillator(IDataSeries input, int fast, int intermediate, int slow)
        {
            return CachedIndicator.UltimateOscillator(input, fast, intermediate, slow);
        }

        /// <summary>
        /// period precedes volatilityPeriod, and both pass on unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public VMA VMA(int period, int volatilityPeriod)
        {
            return CachedIndicator.VMA(period, volatilityPeriod);
        }

        /// <summary>
        /// Explicit-series form.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public VMA VMA(IDataSeries input, int period, int volatilityPeriod)
        {
            return CachedIndicator.VMA(input, period, volatilityPeriod);
        }

        /// <summary>
        /// Takes no settings.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public VOL VOL()
        {
            return CachedIndicator.VOL();
        }

        /// <summary>
        /// Only the series is forwarded.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public VOL VOL(IDataSeries input)
        {
            return CachedIndicator.VOL(input);
        }

        /// <summary>
        /// period goes through as given.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public VOLMA VOLMA(int period)
        {
            return CachedIndicator.VOLMA(period);
        }

        /// <summary>
        /// Series then period.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public VOLMA VOLMA(IDataSeries input, int period)
        {
            return CachedIndicator.VOLMA(input, period);
        }

        /// <summary>
        /// fast then slow; the method does not compare them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public VolumeOscillator VolumeOscillator(int fast, int slow)
        {
            return CachedIndicator.VolumeOscillator(fast, slow);
        }

        /// <summary>
        /// Explicit-series form.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public VolumeOscillator VolumeOscillator(IDataSeries input, int fast, int slow)
        {
            return CachedIndicator.VolumeOscillator(input, fast, slow);
        }

        /// <summary>
        /// Parameterless call through the lead indicator.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public VolumeUpDown VolumeUpDown()
        {
            return CachedIndicator.VolumeUpDown();
        }

        /// <summary>
        /// Forwards only the series.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public VolumeUpDown VolumeUpDown(IDataSeries input)
        {
            return CachedIndicator.VolumeUpDown(input);
        }

        /// <summary>
        /// The return type is fully qualified with ValbeZa.Custom.Indicators, so PriceVolume
        /// binds to that namespace and not to a same-named type in another imported namespace.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ValbeZa.Custom.Indicators.PriceVolume PriceVolume()
        {
            return CachedIndicator.PriceVolume();
        }

        /// <summary>
        /// Uses the same qualified return type as the parameterless form; input is the only
        /// argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ValbeZa.Custom.Indicators.PriceVolume PriceVolume(IDataSeries input)
        {
            return CachedIndicator.PriceVolume(input);
        }

        /// <summary>
        /// period precedes smooth; both pass unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public VROC VROC(int period, int smooth)
        {
            return CachedIndicator.VROC(period, smooth);
        }

        /// <summary>
        /// input first, then the two ints.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public VROC VROC(IDataSeries input, int period, int smooth)
        {
            return CachedIndicator.VROC(input, period, smooth);
        }

        /// <summary>
        /// period is forwarded as given.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public VWMA VWMA(int period)
        {
            return CachedIndicator.VWMA(period);
        }

        /// <summary>
        /// Explicit-series form.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public VWMA VWMA(IDataSeries input, int period)
        {
            return CachedIndicator.VWMA(input, period);
        }

        /// <summary>
        /// period goes through unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public WilliamsR WilliamsR(int period)
        {
            return CachedIndicator.WilliamsR(period);
        }

        /// <summary>
        /// Series then period.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public WilliamsR WilliamsR(IDataSeries input, int period)
        {
            return CachedIndicator.WilliamsR(input, period);
        }

        /// <summary>
        /// The parameter type is qualified as ValbeZa.API.CandleStickPatterns to keep it apart
        /// from the CandleStickPattern method and return type in this class.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CandleStickPattern CandleStickPattern(ValbeZa.API.CandleStickPatterns candleStickPatterns, int trendStrength)
        {
            // The pattern choice and trendStrength are forwarded in order, without checking.
            return CachedIndicator.CandleStickPattern(candleStickPatterns, trendStrength);
        }

        /// <summary>
        /// input is placed ahead of the same two values.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CandleStickPattern CandleStickPattern(
            IDataSeries input,
            ValbeZa.API.CandleStickPatterns candleStickPatterns,
            int trendStrength
        )
        {
            return CachedIndicator.CandleStickPattern(input, candleStickPatterns, trendStrength);
        }

        /// <summary>
        /// trendStrength is the only setting, passed as an unchecked int; each CandleSticks
        /// shortcut below follows this shape.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CandleSticksHammer CandleSticksHammer(int trendStrength)
        {
            return CachedIndicator.CandleSticksHammer(trendStrength);
        }

        /// <summary>
        /// Explicit-series form, with trendStrength second.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CandleSticksHammer CandleSticksHammer(IDataSeries input, int trendStrength)
        {
            return CachedIndicator.CandleSticksHammer(input, trendStrength);
        }

        /// <summary>
        /// trendStrength goes through unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CandleSticksGreenHammer CandleSticksGreenHammer(int trendStrength)
        {
            return CachedIndicator.CandleSticksGreenHammer(trendStrength);
        }

        /// <summary>
        /// Series then trendStrength.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CandleSticksGreenHammer CandleSticksGreenHammer(IDataSeries input, int trendStrength)
        {
            return CachedIndicator.CandleSticksGreenHammer(input, trendStrength);
        }

        /// <summary>
        /// Single int forwarded as given.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CandleSticksReversalBarLong CandleSticksReversalBarLong(int trendStrength)
        {
            return CachedIndicator.CandleSticksReversalBarLong(trendStrength);
        }

        /// <summary>
        /// Explicit-series form.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CandleSticksReversalBarLong CandleSticksReversalBarLong(IDataSeries input, int trendStrength)
        {
            return CachedIndicator.CandleSticksReversalBarLong(input, trendStrength);
        }

        /// <summary>
        /// trendStrength is passed on unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CandleSticksReversalBarShort CandleSticksReversalBarShort(int trendStrength)
        {
            return CachedIndicator.CandleSticksReversalBarShort(trendStrength);
        }

        /// <summary>
        /// input first, then trendStrength.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CandleSticksReversalBarShort CandleSticksReversalBarShort(IDataSeries input, int trendStrength)
        {
            return CachedIndicator.CandleSticksReversalBarShort(input, trendStrength);
        }

        /// <summary>
        /// Forwards trendStrength alone.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CandleSticksBearishEngulfing CandleSticksBearishEngulfing(int trendStrength)
        {
            return CachedIndicator.CandleSticksBearishEngulfing(trendStrength);
        }

        /// <summary>
        /// Explicit-series form.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CandleSticksBearishEngulfing CandleSticksBearishEngulfing(IDataSeries input, int trendStrength)
        {
            return CachedIndicator.CandleSticksBearishEngulfing(input, trendStrength);
        }

        /// <summary>
        /// trendStrength is handed on as given.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CandleSticksBearishHarami CandleSticksBearishHarami(int trendStrength)
        {
            return CachedIndicator.CandleSticksBearishHarami(trendStrength);
        }

        /// <summary>
        /// Series then trendStrength.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CandleSticksBearishHarami CandleSticksBearishHarami(IDataSeries input, int trendStrength)
        {
            return CachedIndicator.CandleSticksBearishHarami(input, trendStrength);
        }

        /// <summary>
        /// Only trendStrength is forwarded.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CandleSticksBullishEngulfing CandleSticksBullishEngulfing(int trendStrength)
        {
            return CachedIndicator.CandleSticksBullishEngulfing(trendStrength);
        }

        /// <summary>
        /// Explicit-series form.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CandleSticksBullishEngulfing CandleSticksBullishEngulfing(IDataSeries input, int trendStrength)
        {
            return CachedIndicator.CandleSticksBullishEngulfing(input, trendStrength);
        }

        /// <summary>
        /// trendStrength passes through unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CandleSticksBullishHarami CandleSticksBullishHarami(int trendStrength)
        {
            return CachedIndicator.CandleSticksBullishHarami(trendStrength);
        }

        /// <summary>
        /// input first, then trendStrength.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CandleSticksBullishHarami CandleSticksBullishHarami(IDataSeries input, int trendStrength)
        {
            return CachedIndicator.CandleSticksBullishHarami(input, trendStrength);
        }

        /// <summary>
        /// Single int forwarded.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CandleSticksDarkCloudCover CandleSticksDarkCloudCover(int trendStrength)
        {
            return CachedIndicator.CandleSticksDarkCloudCover(trendStrength);
        }

        /// <summary>
        /// Explicit-series form.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CandleSticksDarkCloudCover CandleSticksDarkCloudCover(IDataSeries input, int trendStrength)
        {
            return CachedIndicator.CandleSticksDarkCloudCover(input, trendStrength);
        }

        /// <summary>
        /// trendStrength goes through as given.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CandleSticksDoji CandleSticksDoji(int trendStrength)
        {
            return CachedIndicator.CandleSticksDoji(trendStrength);
        }

        /// <summary>
        /// Series then trendStrength.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CandleSticksDoji CandleSticksDoji(IDataSeries input, int trendStrength)
        {
            return CachedIndicator.CandleSticksDoji(input, trendStrength);
        }

        /// <summary>
        /// Forwards trendStrength alone.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CandleSticksEveningStar CandleSticksEveningStar(int trendStrength)
        {
            return CachedIndicator.CandleSticksEveningStar(trendStrength);
        }

        /// <summary>
        /// Explicit-series form.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CandleSticksEveningStar CandleSticksEveningStar(IDataSeries input, int trendStrength)
        {
            return CachedIndicator.CandleSticksEveningStar(input, trendStrength);
        }

        /// <summary>
        /// trendStrength is passed unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CandleSticksHangingMan CandleSticksHangingMan(int trendStrength)
        {
            return CachedIndicator.CandleSticksHangingMan(trendStrength);
        }

        /// <summary>
        /// input first, then trendStrength.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CandleSticksHangingMan CandleSticksHangingMan(IDataSeries input, int trendStrength)
        {
            return CachedIndicator.CandleSticksHangingMan(input, trendStrength);
        }

        /// <summary>
        /// Single int forwarded as given.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CandleSticksInvertedHammer CandleSticksInvertedHammer(int trendStrength)
        {
            return CachedIndicator.CandleSticksInvertedHammer(trendStrength);
        }

        /// <summary>
        /// Explicit-series form.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CandleSticksInvertedHammer CandleSticksInvertedHammer(IDataSeries input, int trendStrength)
        {
            return CachedIndicator.CandleSticksInvertedHammer(input, trendStrength);
        }

        /// <summary>
        /// trendStrength goes through unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CandleSticksRedInvertedHammer CandleSticksRedInvertedHammer(int trendStrength)
        {
            return CachedIndicator.CandleSticksRedInvertedHammer(trendStrength);
        }

        /// <summary>
        /// Series then trendStrength.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CandleSticksRedInvertedHammer CandleSticksRedInvertedHammer(IDataSeries input, int trendStrength)
        {
            return CachedIndicator.CandleSticksRedInvertedHammer(input, trendStrength);
        }

        /// <summary>
        /// Forwards trendStrength alone.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CandleSticksMorningStar CandleSticksMorningStar(int trendStrength)
        {
            return CachedIndicator.CandleSticksMorningStar(trendStrength);
        }

        /// <summary>
        /// Explicit-series form.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CandleSticksMorningStar CandleSticksMorningStar(IDataSeries input, int trendStrength)
        {
            return CachedIndicator.CandleSticksMorningStar(input, trendStrength);
        }

        /// <summary>
        /// trendStrength is handed on as given.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CandleSticksShootingStar CandleSticksShootingStar(int trendStrength)
        {
            return CachedIndicator.CandleSticksShootingStar(trendStrength);
        }

        /// <summary>
        /// input first, then trendStrength.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CandleSticksShootingStar CandleSticksShootingStar(IDataSeries input, int trendStrength)
        {
            return CachedIndicator.CandleSticksShootingStar(input, trendStrength);
        }

        /// <summary>
        /// Only trendStrength is forwarded.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CandleSticksThreeBlackCrows CandleSticksThreeBlackCrows(int trendStrength)
        {
            return CachedIndicator.CandleSticksThreeBlackCrows(trendStrength);
        }

        /// <summary>
        /// Explicit-series form.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CandleSticksThreeBlackCrows CandleSticksThreeBlackCrows(IDataSeries input, int trendStrength)
        {
            return CachedIndicator.CandleSticksThreeBlackCrows(input, trendStrength);
        }

        /// <summary>
        /// trendStrength passes through unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CandleSticksThreeWhiteSoldiers CandleSticksThreeWhiteSoldiers(int trendStrength)
        {
            return CachedIndicator.CandleSticksThreeWhiteSoldiers(trendStrength);
        }

        /// <summary>
        /// Series then trendStrength.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CandleSticksThreeWhiteSoldiers CandleSticksThreeWhiteSoldiers(IDataSeries input, int trendStrength)
        {
            return CachedIndicator.CandleSticksThreeWhiteSoldiers(input, trendStrength);
        }

        /// <summary>
        /// Single int forwarded.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CandleSticksUpsideGapTwoCrows CandleSticksUpsideGapTwoCrows(int trendStrength)
        {
            return CachedIndicator.CandleSticksUpsideGapTwoCrows(trendStrength);
        }

        /// <summary>
        /// Explicit-series form.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CandleSticksUpsideGapTwoCrows CandleSticksUpsideGapTwoCrows(IDataSeries input, int trendStrength)
        {
            return CachedIndicator.CandleSticksUpsideGapTwoCrows(input, trendStrength);
        }

        /// <summary>
        /// trendStrength goes through as given; this is the last CandleSticks pair.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CandleSticksUpsideTasukiGap CandleSticksUpsideTasukiGap(int trendStrength)
        {
            return CachedIndicator.CandleSticksUpsideTasukiGap(trendStrength);
        }

        /// <summary>
        /// input first, then trendStrength.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CandleSticksUpsideTasukiGap CandleSticksUpsideTasukiGap(IDataSeries input, int trendStrength)
        {
            return CachedIndicator.CandleSticksUpsideTasukiGap(input, trendStrength);
        }

        /// <summary>
        /// barsBack is forwarded unchanged; 0 or a negative value is not stopped here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HighestHighIndex HighestHighIndex(int barsBack)
        {
            return CachedIndicator.HighestHighIndex(barsBack);
        }

        /// <summary>
        /// Series then barsBack.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HighestHighIndex HighestHighIndex(IDataSeries input, int barsBack)
        {
            return CachedIndicator.HighestHighIndex(input, barsBack);
        }

        /// <summary>
        /// Same barsBack forwarding as HighestHighIndex.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public LowestLowIndex LowestLowIndex(int barsBack)
        {
            return CachedIndicator.LowestLowIndex(barsBack);
        }

        /// <summary>
        /// Explicit-series form.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public LowestLowIndex LowestLowIndex(IDataSeries input, int barsBack)
        {
            return CachedIndicator.LowestLowIndex(input, barsBack);
        }

        /// <summary>
        /// barsBack goes through as given.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HighestHighPrice HighestHighPrice(int barsBack)
        {
            return CachedIndicator.HighestHighPrice(barsBack);
        }

        /// <summary>
        /// input first, then barsBack.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HighestHighPrice HighestHighPrice(IDataSeries input, int barsBack)
        {
            return CachedIndicator.HighestHighPrice(input, barsBack);
        }

        /// <summary>
        /// barsBack is passed unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public LowestLowPrice LowestLowPrice(int barsBack)
        {
            return CachedIndicator.LowestLowPrice(barsBack);
        }

        /// <summary>
        /// Explicit-series form.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public LowestLowPrice LowestLowPrice(IDataSeries input, int barsBack)
        {
            return CachedIndicator.LowestLowPrice(input, barsBack);
        }

        /// <summary>
        /// range defaults to PivotPointsRange.Day and is compiled into callers that omit it; mode
        /// has no default.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PivotPoints PivotPoints(PivotPointsMode mode, PivotPointsRange range = PivotPointsRange.Day)
        {
            return CachedIndicator.PivotPoints(mode, range);
        }

        /// <summary>
        /// input is placed ahead of mode, and range keeps its Day default in last place.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PivotPoints PivotPoints(
            IDataSeries input,
            PivotPointsMode mode,
            PivotPointsRange range = PivotPointsRange.Day
        )
        {
            return CachedIndicator.PivotPoints(input, mode, range);
        }

        /// <summary>
        /// Short form of BBWidth, with stdDev as a double followed by period.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BBWidth BBWidth(double stdDev, int period)
        {
            return CachedIndicator.BBWidth(stdDev, period);
        }

        /// <summary>
        /// Long form: average and divider follow numStdDev and period. The divider is passed on
        /// even when it is 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BBWidth BBWidth(double numStdDev, int period, int average, double divider)
        {
            return CachedIndicator.BBWidth(numStdDev, period, average, divider);
        }

        /// <summary>
        /// Explicit-series version of the short form.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BBWidth BBWidth(IDataSeries input, double stdDev, int period)
        {
            return CachedIndicator.BBWidth(input, stdDev, period);
        }

        /// <summary>
        /// Explicit-series version of the long form, with all five values in order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BBWidth BBWidth(IDataSeries input, double numStdDev, int period, int average, double divider)
        {
            return CachedIndicator.BBWidth(input, numStdDev, period, average, divider);
        }

        /// <summary>
        /// stdDev precedes period; both are forwarded unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BollingerPercentB BollingerPercentB(double stdDev, int period)
        {
            return CachedIndicator.BollingerPercentB(stdDev, period);
        }

        /// <summary>
        /// input first, then stdDev and period.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BollingerPercentB BollingerPercentB(IDataSeries input, double stdDev, int period)
        {
            return CachedIndicator.BollingerPercentB(input, stdDev, period);
        }

        /// <summary>
        /// bandsDeviation, bandsPeriod and signalSize are forwarded in that order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BBBreakOutSpeed BBBreakOutSpeed(double bandsDeviation, int bandsPeriod, int signalSize)
        {
            return CachedIndicator.BBBreakOutSpeed(bandsDeviation, bandsPeriod, signalSize);
        }

        /// <summary>
        /// Series-first form with the same three values.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BBBreakOutSpeed BBBreakOutSpeed(IDataSeries input, double bandsDeviation, int bandsPeriod, int signalSize)
        {
            return CachedIndicator.BBBreakOutSpeed(input, bandsDeviation, bandsPeriod, signalSize);
        }

        /// <summary>
        /// Takes no settings.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public OutsideBar OutsideBar()
        {
            return CachedIndicator.OutsideBar();
        }

        /// <summary>
        /// Only the series is forwarded.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public OutsideBar OutsideBar(IDataSeries input)
        {
            return CachedIndicator.OutsideBar(input);
        }

        /// <summary>
        /// The full no-series form, with all four settings forwarded in order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DoubleStochastics DoubleStochastics(
            int period,
            DoubleStochasticsMode mode,
            int eMAPeriod1,
            int eMAPeriod2
        )
        {
            return CachedIndicator.DoubleStochastics(period, mode, eMAPeriod1, eMAPeriod2);
        }

        /// <summary>
        /// The shortest form passes period alone and leaves mode and both eMA periods unset at this
        /// level.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DoubleStochastics DoubleStochastics(int period)
        {
            return CachedIndicator.DoubleStochastics(period);
        }

        /// <summary>
        /// This form passes period, mode and eMAPeriod1, but no eMAPeriod2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DoubleStochastics DoubleStochastics(int period, DoubleStochasticsMode mode, int eMAPeriod1)
        {
            return CachedIndicator.DoubleStochastics(period, mode, eMAPeriod1);
        }

        /// <summary>
        /// The only DoubleStochastics form that takes a series, and it needs all four settings.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DoubleStochastics DoubleStochastics(
            IDataSeries input,
            int period,
            DoubleStochasticsMode mode,
            int eMAPeriod1,
            int eMAPeriod2
        )
        {
            return CachedIndicator.DoubleStochastics(input, period, mode, eMAPeriod1, eMAPeriod2);
        }

        /// <summary>
        /// period is forwarded as given.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public RSL RSL(int period)
        {
            return CachedIndicator.RSL(period);
        }

        /// <summary>
        /// Explicit-series form.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public RSL RSL(IDataSeries input, int period)
        {
            return CachedIndicator.RSL(input, period);
        }

        /// <summary>
        /// includeWeekend is the only setting, passed unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PriorDayOHLCext PriorDayOHLCext(bool includeWeekend)
        {
            return CachedIndicator.PriorDayOHLCext(includeWeekend);
        }

        /// <summary>
        /// input first, then includeWeekend.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PriorDayOHLCext PriorDayOHLCext(IDataSeries input, bool includeWeekend)
        {
            return CachedIndicator.PriorDayOHLCext(input, includeWeekend);
        }

        /// <summary>
        /// reference, mode and daysAgo are forwarded in order. A negative daysAgo is not screened
        /// here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DailyPerformance DailyPerformance(
            DailyPerformanceReference reference,
            DailyPerformanceCalculationMode mode,
            int daysAgo
        )
        {
            return CachedIndicator.DailyPerformance(reference, mode, daysAgo);
        }

        /// <summary>
        /// Series-first form with the same three settings.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DailyPerformance DailyPerformance(
            IDataSeries input,
            DailyPerformanceReference reference,
            DailyPerformanceCalculationMode mode,
            int daysAgo
        )
        {
            return CachedIndicator.DailyPerformance(input, reference, mode, daysAgo);
        }

        /// <summary>
        /// period goes through unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ChaikinVolatility ChaikinVolatility(int period)
        {
            return CachedIndicator.ChaikinVolatility(period);
        }

        /// <summary>
        /// Explicit-series form.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ChaikinVolatility ChaikinVolatility(IDataSeries input, int period)
        {
            return CachedIndicator.ChaikinVolatility(input, period);
        }

        /// <summary>
        /// period is forwarded as given.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DEMA DEMA(int period)
        {
            return CachedIndicator.DEMA(period);
        }

        /// <summary>
        /// Series then period.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DEMA DEMA(IDataSeries input, int period)
        {
            return CachedIndicator.DEMA(input, period);
        }

        /// <summary>
        /// wMAPeriods is the only setting and passes unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HilbertTransform HilbertTransform(int wMAPeriods)
        {
            return CachedIndicator.HilbertTransform(wMAPeriods);
        }

        /// <summary>
        /// input first, then wMAPeriods.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HilbertTransform HilbertTransform(IDataSeries input, int wMAPeriods)
        {
            return CachedIndicator.HilbertTransform(input, wMAPeriods);
        }

        /// <summary>
        /// Parameterless call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HomodyneDiscriminator HomodyneDiscriminator()
        {
            return CachedIndicator.HomodyneDiscriminator();
        }

        /// <summary>
        /// Only the series is forwarded.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HomodyneDiscriminator HomodyneDiscriminator(IDataSeries input)
        {
            return CachedIndicator.HomodyneDiscriminator(input);
        }

        /// <summary>
        /// period goes through as given.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public LinRegIntercept LinRegIntercept(int period)
        {
            return CachedIndicator.LinRegIntercept(period);
        }

        /// <summary>
        /// Explicit-series form.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public LinRegIntercept LinRegIntercept(IDataSeries input, int period)
        {
            return CachedIndicator.LinRegIntercept(input, period);
        }

        /// <summary>
        /// period is forwarded unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public LinRegSlope LinRegSlope(int period)
        {
            return CachedIndicator.LinRegSlope(period);
        }

        /// <summary>
        /// Series then period.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public LinRegSlope LinRegSlope(IDataSeries input, int period)
        {
            return CachedIndicator.LinRegSlope(input, period);
        }

        /// <summary>
        /// period is passed as given.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public RSquared RSquared(int period)
        {
            return CachedIndicator.RSquared(period);
        }

        /// <summary>
        /// Explicit-series form.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public RSquared RSquared(IDataSeries input, int period)
        {
            return CachedIndicator.RSquared(input, period);
        }

        /// <summary>
        /// period goes through unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SMMA SMMA(int period)
        {
            return CachedIndicator.SMMA(period);
        }

        /// <summary>
        /// input first, then period.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SMMA SMMA(IDataSeries input, int period)
        {
            return CachedIndicator.SMMA(input, period);
        }

        /// <summary>
        /// Five settings are forwarded in the order maType, stMode, length, multiplier, smooth,
        /// with none checked here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SuperTrend SuperTrend(
            SuperTrendMAType maType,
            SuperTrendMode stMode,
            int length,
            double multiplier,
            int smooth
        )
        {
            return CachedIndicator.SuperTrend(maType, stMode, length, multiplier, smooth);
        }

        /// <summary>
        /// input is prepended; the five settings keep their order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SuperTrend SuperTrend(
            IDataSeries input,
            SuperTrendMAType maType,
            SuperTrendMode stMode,
            int length,
            double multiplier,
            int smooth
        )
        {
            return CachedIndicator.SuperTrend(input, maType, stMode, length, multiplier, smooth);
        }

        /// <summary>
        /// period, tCount and vFactor are forwarded unchanged; vFactor is the only double.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public T3 T3(int period, int tCount, double vFactor)
        {
            return CachedIndicator.T3(period, tCount, vFactor);
        }

        /// <summary>
        /// Explicit-series form.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public T3 T3(IDataSeries input, int period, int tCount, double vFactor)
        {
            return CachedIndicator.T3(input, period, tCount, vFactor);
        }

        /// <summary>
        /// The three periods go in the order fast, medium, slow; their ordering is not enforced.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IchimokuCloud IchimokuCloud(int periodFast, int periodMedium, int periodSlow)
        {
            return CachedIndicator.IchimokuCloud(periodFast, periodMedium, periodSlow);
        }

        /// <summary>
        /// input first, then the three periods.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IchimokuCloud IchimokuCloud(IDataSeries input, int periodFast, int periodMedium, int periodSlow)
        {
            return CachedIndicator.IchimokuCloud(input, periodFast, periodMedium, periodSlow);
        }

        /// <summary>
        /// mAType, period and envelopePercentage are forwarded in order; the percentage is not
        /// range-checked.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MAEnvelopes MAEnvelopes(
            MAEnvelopesMAType mAType,
            int period,
            double envelopePercentage
        )
        {
            return CachedIndicator.MAEnvelopes(mAType, period, envelopePercentage);
        }

        /// <summary>
        /// Series-first form with the same three settings.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MAEnvelopes MAEnvelopes(
            IDataSeries input,
            MAEnvelopesMAType mAType,
            int period,
            double envelopePercentage
        )
        {
            return CachedIndicator.MAEnvelopes(input, mAType, period, envelopePercentage);
        }

        /// <summary>
        /// daysAgo is passed unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public GetDayBar GetDayBar(int daysAgo)
        {
            return CachedIndicator.GetDayBar(daysAgo);
        }

        /// <summary>
        /// input first, then daysAgo.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public GetDayBar GetDayBar(IDataSeries input, int daysAgo)
        {
            return CachedIndicator.GetDayBar(input, daysAgo);
        }

        /// <summary>
        /// textFont is passed on by reference; this method neither copies nor disposes it.
        /// textColor is a struct and is passed by value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TickCounter TickCounter(
            TickCounterUpDown upDown,
            TickCounterAbsPercent absPercent,
            Font textFont,
            Color textColor
        )
        {
            return CachedIndicator.TickCounter(upDown, absPercent, textFont, textColor);
        }

        /// <summary>
        /// Series-first form; the font reference and color value are forwarded the same way.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TickCounter TickCounter(
            IDataSeries input,
            TickCounterUpDown upDown,
            TickCounterAbsPercent absPercent,
            Font textFont,
            Color textColor
        )
        {
            return CachedIndicator.TickCounter(input, upDown, absPercent, textFont, textColor);
        }

        /// <summary>
        /// ZigZagType is qualified with ValbeZa.Plugins to choose that enum among the imported
        /// namespaces.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ZigZag ZigZag(
            double zigZagValue,
            ValbeZa.Plugins.ZigZagType zigZagType,
            ZigZagLabel zigZagLabel,
            bool useHighLow
        )
        {
            return CachedIndicator.ZigZag(zigZagValue, zigZagType, zigZagLabel, useHighLow);
        }

        /// <summary>
        /// input is placed ahead of the same four settings, and the ZigZagType qualification is
        /// kept.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ZigZag ZigZag(
            IDataSeries input,
            double zigZagValue,
            ValbeZa.Plugins.ZigZagType zigZagType,
            ZigZagLabel zigZagLabel,
            bool useHighLow
        )
        {
            return CachedIndicator.ZigZag(input, zigZagValue, zigZagType, zigZagLabel, useHighLow);
        }

        /// <summary>
        /// Takes no settings.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DailyQuoteMoves DailyQuoteMoves()
        {
            return CachedIndicator.DailyQuoteMoves();
        }

        /// <summary>
        /// Only the series is forwarded.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DailyQuoteMoves DailyQuoteMoves(IDataSeries input)
        {
            return CachedIndicator.DailyQuoteMoves(input);
        }

        /// <summary>
        /// This is the only InsideBarsMT form that goes through the lead indicator; the two
        /// tolerance forms below do not.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public InsideBarsMT InsideBarsMT()
        {
            return CachedIndicator.InsideBarsMT();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public InsideBarsMT InsideBarsMT(InsideBarsMTToleranceUnit toleranceUnit, int toleranceValue)
        {
            // Skips the lead indicator and asks CachedCalculationUnits directly over InSeries, so
            // it neither creates nor needs emptyIndicator. The first lambda tests that an
            // instance's ToleranceUnit and ToleranceValue both equal the arguments; the second
            // assigns both.
            return CachedCalculationUnits.GetCachedIndicator<InsideBarsMT>(InSeries, i => i.ToleranceUnit == toleranceUnit && i.ToleranceValue == toleranceValue, i => { i.ToleranceUnit = toleranceUnit; i.ToleranceValue = toleranceValue; });
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public InsideBarsMT InsideBarsMT(IDataSeries input, InsideBarsMTToleranceUnit toleranceUnit, int toleranceValue)
        {
            // Same lookup over the given input instead of InSeries. When input is InSeries and the
            // tolerance pair matches, both tolerance overloads pass equal arguments to
            // GetCachedIndicator.
            return CachedCalculationUnits.GetCachedIndicator<InsideBarsMT>(input, i => i.ToleranceUnit == toleranceUnit && i.ToleranceValue == toleranceValue, i => { i.ToleranceUnit = toleranceUnit; i.ToleranceValue = toleranceValue; });
        }

        /// <summary>
        /// trendSize is forwarded unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public P123 P123(int trendSize)
        {
            return CachedIndicator.P123(trendSize);
        }

        /// <summary>
        /// input first, then trendSize.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public P123 P123(IDataSeries input, int trendSize)
        {
            return CachedIndicator.P123(input, trendSize);
        }

        /// <summary>
        /// trendSize goes through as given.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public P123Adv P123Adv(int trendSize)
        {
            return CachedIndicator.P123Adv(trendSize);
        }

        /// <summary>
        /// Explicit-series form.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public P123Adv P123Adv(IDataSeries input, int trendSize)
        {
            return CachedIndicator.P123Adv(input, trendSize);
        }

        /// <summary>
        /// The P123Pro overloads differ in which of validationMethod, necessaryDataSeries,
        /// breakTheTrendByCS and the two CalculateOn values they take.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public P123Pro P123Pro(
            int trendSize,
            int breakageP2,
            P123ProInfo extInfo,
            double p2Distance,
            double p3Distance,
            double p3BreakageDistance
        )
        {
            // This form forwards six values and passes no validationMethod, necessaryDataSeries,
            // breakTheTrendByCS or CalculateOn argument.
            return CachedIndicator.P123Pro(trendSize, breakageP2, extInfo, p2Distance, p3Distance, p3BreakageDistance);
        }

        /// <summary>
        /// Series-first version of the six-value form.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public P123Pro P123Pro(
            IDataSeries input,
            int trendSize,
            int breakageP2,
            P123ProInfo extInfo,
            double p2Distance,
            double p3Distance,
            double p3BreakageDistance
        )
        {
            return CachedIndicator.P123Pro(input, trendSize, breakageP2, extInfo, p2Distance, p3Distance, p3BreakageDistance);
        }

        /// <summary>
        /// Adds validationMethod after extInfo and breakTheTrendByCS at the end.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public P123Pro P123Pro(
            int trendSize,
            int breakageP2,
            P123ProInfo extInfo,
            P123ProValidationMethod validationMethod,
            double p2Distance,
            double p3Distance,
            double p3BreakageDistance,
            bool breakTheTrendByCS
        )
        {
            // All eight values are forwarded in declared order.
            return CachedIndicator.P123Pro(trendSize, breakageP2, extInfo, validationMethod, p2Distance, p3Distance, p3BreakageDistance, breakTheTrendByCS);
        }

        /// <summary>
        /// necessaryDataSeries sits between trendSize and breakageP2, and its type is the type
        /// nested in P123Pro.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public P123Pro P123Pro(
            int trendSize,
            P123Pro.P123ProNecessaryDataSeries necessaryDataSeries,
            int breakageP2,
            P123ProInfo extInfo,
            P123ProValidationMethod validationMethod,
            double p2Distance,
            double p3Distance,
            double p3BreakageDistance,
            bool breakTheTrendByCS
        )
        {
            return CachedIndicator.P123Pro(trendSize, necessaryDataSeries, breakageP2, extInfo, validationMethod, p2Distance, p3Distance, p3BreakageDistance, breakTheTrendByCS);
        }

        /// <summary>
        /// Series-first form with both CalculateOn values but no necessaryDataSeries. No no-series
        /// form has this exact list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public P123Pro P123Pro(
            IDataSeries input,
            int trendSize,
            int breakageP2,
            P123ProInfo extInfo,
            P123ProValidationMethod validationMethod,
            double p2Distance,
            double p3Distance,
            double p3BreakageDistance,
            bool breakTheTrendByCS,
            P123ProCalculateOn p123ProCalculateOn,
            P123ProCalculateOn breakOutCalculateOn
        )
        {
            return CachedIndicator.P123Pro(input, trendSize, breakageP2, extInfo, validationMethod, p2Distance, p3Distance, p3BreakageDistance, breakTheTrendByCS, p123ProCalculateOn, breakOutCalculateOn);
        }

        /// <summary>
        /// Series-first form with necessaryDataSeries but without the CalculateOn pair.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public P123Pro P123Pro(
            IDataSeries input,
            int trendSize,
            P123Pro.P123ProNecessaryDataSeries necessaryDataSeries,
            int breakageP2,
            P123ProInfo extInfo,
            P123ProValidationMethod validationMethod,
            double p2Distance,
            double p3Distance,
            double p3BreakageDistance,
            bool breakTheTrendByCS
        )
        {
            return CachedIndicator.P123Pro(input, trendSize, necessaryDataSeries, breakageP2, extInfo, validationMethod, p2Distance, p3Distance, p3BreakageDistance, breakTheTrendByCS);
        }

        /// <summary>
        /// No-series form carrying every setting, the two CalculateOn values last.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public P123Pro P123Pro(
            int trendSize,
            P123Pro.P123ProNecessaryDataSeries necessaryDataSeries,
            int breakageP2,
            P123ProInfo extInfo,
            P123ProValidationMethod validationMethod,
            double p2Distance,
            double p3Distance,
            double p3BreakageDistance,
            bool breakTheTrendByCS,
            P123ProCalculateOn p123ProCalculateOn,
            P123ProCalculateOn breakOutCalculateOn
        )
        {
            return CachedIndicator.P123Pro(trendSize, necessaryDataSeries, breakageP2, extInfo, validationMethod, p2Distance, p3Distance, p3BreakageDistance, breakTheTrendByCS, p123ProCalculateOn, breakOutCalculateOn);
        }

        /// <summary>
        /// The longest form: the series plus every setting, all forwarded in declared order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public P123Pro P123Pro(
            IDataSeries input,
            int trendSize,
            P123Pro.P123ProNecessaryDataSeries necessaryDataSeries,
            int breakageP2,
            P123ProInfo extInfo,
            P123ProValidationMethod validationMethod,
            double p2Distance,
            double p3Distance,
            double p3BreakageDistance,
            bool breakTheTrendByCS,
            P123ProCalculateOn p123ProCalculateOn,
            P123ProCalculateOn breakOutCalculateOn
        )
        {
            return CachedIndicator.P123Pro(input, trendSize, necessaryDataSeries, breakageP2, extInfo, validationMethod, p2Distance, p3Distance, p3BreakageDistance, breakTheTrendByCS, p123ProCalculateOn, breakOutCalculateOn);
        }

        /// <summary>
        /// Series-first form matching the eight-value no-series form above.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public P123Pro P123Pro(
            IDataSeries input,
            int trendSize,
            int breakageP2,
            P123ProInfo extInfo,
            P123ProValidationMethod validationMethod,
            double p2Distance,
            double p3Distance,
            double p3BreakageDistance,
            bool breakTheTrendByCS
        )
        {
            return CachedIndicator.P123Pro(input, trendSize, breakageP2, extInfo, validationMethod, p2Distance, p3Distance, p3BreakageDistance, breakTheTrendByCS);
        }

        /// <summary>
        /// Takes no settings.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ReversalBars ReversalBars()
        {
            return CachedIndicator.ReversalBars();
        }

        /// <summary>
        /// Only the series is forwarded.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ReversalBars ReversalBars(IDataSeries input)
        {
            return CachedIndicator.ReversalBars(input);
        }

        /// <summary>
        /// period is passed unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MIN MIN(int period)
        {
            return CachedIndicator.MIN(period);
        }

        /// <summary>
        /// Explicit-series form.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MIN MIN(IDataSeries input, int period)
        {
            return CachedIndicator.MIN(input, period);
        }

        /// <summary>
        /// period goes through as given.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MAX MAX(int period)
        {
            return CachedIndicator.MAX(period);
        }

        /// <summary>
        /// Series then period.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MAX MAX(IDataSeries input, int period)
        {
            return CachedIndicator.MAX(input, period);
        }

        /// <summary>
        /// trendSize is forwarded unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MarketPhases MarketPhases(int trendSize)
        {
            return CachedIndicator.MarketPhases(trendSize);
        }

        /// <summary>
        /// input first, then trendSize.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MarketPhases MarketPhases(IDataSeries input, int trendSize)
        {
            return CachedIndicator.MarketPhases(input, trendSize);
        }

        /// <summary>
        /// Passes trendSize only, with no phase levels.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MarketPhasesAdv MarketPhasesAdv(int trendSize)
        {
            return CachedIndicator.MarketPhasesAdv(trendSize);
        }

        /// <summary>
        /// Adds phase4Level and phase5Level as doubles after trendSize.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MarketPhasesAdv MarketPhasesAdv(int trendSize, double phase4Level, double phase5Level)
        {
            return CachedIndicator.MarketPhasesAdv(trendSize, phase4Level, phase5Level);
        }

        /// <summary>
        /// Series-first form without phase levels.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MarketPhasesAdv MarketPhasesAdv(IDataSeries input, int trendSize)
        {
            return CachedIndicator.MarketPhasesAdv(input, trendSize);
        }

        /// <summary>
        /// Series-first form with both phase levels, forwarded in order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MarketPhasesAdv MarketPhasesAdv(
            IDataSeries input,
            int trendSize,
            double phase4Level,
            double phase5Level
        )
        {
            return CachedIndicator.MarketPhasesAdv(input, trendSize, phase4Level, phase5Level);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MarketPhasesPro MarketPhasesPro(
            int trendSize,
            double phase4Level,
            double phase5Level,
            P123ProValidationMethod validationMethod,
            double p2Distance,
            double p3Distance,
            double p3BreakageDistance,
            bool breakTheTrendByCS,
            P123ProCalculateOn p123CalculateOn
        )
        {
            // This is the only MarketPhasesPro form that goes straight to CachedCalculationUnits
            // over InSeries. The test compares nine settings, doubles with ==, so a p2Distance of
            // 0.1 + 0.2 (0.30000000000000004) does not equal a stored 0.3. The setup action writes
            // the same nine properties, validationMethod into P2ValidationMethod.
            return CachedCalculationUnits.GetCachedIndicator<MarketPhasesPro>(InSeries, i => i.TrendSize == trendSize && i.Phase4Level == phase4Level && i.Phase5Level == phase5Level && i.P2ValidationMethod == validationMethod && i.P2Distance == p2Distance && i.P3Distance == p3Distance && i.P3BreakageDistance == p3BreakageDistance && i.BreakTheTrendByCS == breakTheTrendByCS && i.P123CalculateOn == p123CalculateOn, i => { i.TrendSize = trendSize; i.Phase4Level = phase4Level; i.Phase5Level = phase5Level; i.P2ValidationMethod = validationMethod; i.P2Distance = p2Distance; i.P3Distance = p3Distance; i.P3BreakageDistance = p3BreakageDistance; i.BreakTheTrendByCS = breakTheTrendByCS; i.P123CalculateOn = p123CalculateOn; });
        }

        /// <summary>
        /// Shorter form through the lead indicator: no phase levels and no p123CalculateOn.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MarketPhasesPro MarketPhasesPro(
            int trendSize,
            P123ProValidationMethod validationMethod,
            double p2Distance,
            double p3Distance,
            double p3BreakageDistance,
            bool breakTheTrendByCS
        )
        {
            return CachedIndicator.MarketPhasesPro(trendSize, validationMethod, p2Distance, p3Distance, p3BreakageDistance, breakTheTrendByCS);
        }

        /// <summary>
        /// Series-first version of the shorter form.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MarketPhasesPro MarketPhasesPro(
            IDataSeries input,
            int trendSize,
            P123ProValidationMethod validationMethod,
            double p2Distance,
            double p3Distance,
            double p3BreakageDistance,
            bool breakTheTrendByCS
        )
        {
            return CachedIndicator.MarketPhasesPro(input, trendSize, validationMethod, p2Distance, p3Distance, p3BreakageDistance, breakTheTrendByCS);
        }

        /// <summary>
        /// Series-first form with every setting, forwarded through the lead indicator rather than
        /// by direct lookup.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MarketPhasesPro MarketPhasesPro(
            IDataSeries input,
            int trendSize,
            double phase4Level,
            double phase5Level,
            P123ProValidationMethod validationMethod,
            double p2Distance,
            double p3Distance,
            double p3BreakageDistance,
            bool breakTheTrendByCS,
            P123ProCalculateOn p123CalculateOn
        )
        {
            return CachedIndicator.MarketPhasesPro(input, trendSize, phase4Level, phase5Level, validationMethod, p2Distance, p3Distance, p3BreakageDistance, breakTheTrendByCS, p123CalculateOn);
        }

        /// <summary>
        /// percent is passed unchanged; it is not range-checked here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PercentEnvelopes PercentEnvelopes(double percent)
        {
            return CachedIndicator.PercentEnvelopes(percent);
        }

        /// <summary>
        /// input first, then percent.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PercentEnvelopes PercentEnvelopes(IDataSeries input, double percent)
        {
            return CachedIndicator.PercentEnvelopes(input, percent);
        }

        /// <summary>
        /// Takes no settings.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BarsSerie BarsSerie()
        {
            return CachedIndicator.BarsSerie();
        }

        /// <summary>
        /// Only the series is forwarded.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BarsSerie BarsSerie(IDataSeries input)
        {
            return CachedIndicator.BarsSerie(input);
        }

        /// <summary>
        /// lowerPeriod, higherPeriod and period are forwarded in order, with no comparison between
        /// them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public AcceleratorOscillator AcceleratorOscillator(int lowerPeriod, int higherPeriod, int period)
        {
            return CachedIndicator.AcceleratorOscillator(lowerPeriod, higherPeriod, period);
        }

        /// <summary>
        /// Explicit-series form.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public AcceleratorOscillator AcceleratorOscillator(IDataSeries input, int lowerPeriod, int higherPeriod, int period)
        {
            return CachedIndicator.AcceleratorOscillator(input, lowerPeriod, higherPeriod, period);
        }

        /// <summary>
        /// The method name FreeRide differs from its return type LocationPointFreeRide. direction
        /// uses the enum nested in that type, and the five settings pass in order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public LocationPointFreeRide FreeRide(LocationPointFreeRide.FreeRideDirection direction, double rangeMultiplier, int tfNumber, bool checkBBWidth, int tfsAboveCurrent)
        {
            return CachedIndicator.FreeRide(direction, rangeMultiplier, tfNumber, checkBBWidth, tfsAboveCurrent);
        }

        /// <summary>
        /// Series-first form with the same five settings.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public LocationPointFreeRide FreeRide(IDataSeries input, LocationPointFreeRide.FreeRideDirection direction, double rangeMultiplier, int tfNumber, bool checkBBWidth, int tfsAboveCurrent)
        {
            return CachedIndicator.FreeRide(input, direction, rangeMultiplier, tfNumber, checkBBWidth, tfsAboveCurrent);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public LocationPointHeatmap LP_Heatmap(int barsLookBack, bool isExponential)
        {
            // Direct lookup over InSeries that bypasses the lead indicator. The test matches
            // BarsLookBack and IsExponential, and the setup action assigns both.
            return CachedCalculationUnits.GetCachedIndicator<LocationPointHeatmap>(InSeries, i => i.BarsLookBack == barsLookBack && i.IsExponential == isExponential, i => { i.BarsLookBack = barsLookBack; i.IsExponential = isExponential; });
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public LocationPointHeatmap LP_Heatmap(IDataSeries input, int barsLookBack, bool isExponential)
        {
            // Same direct lookup over the given input instead of InSeries.
            return CachedCalculationUnits.GetCachedIndicator<LocationPointHeatmap>(input, i => i.BarsLookBack == barsLookBack && i.IsExponential == isExponential, i => { i.BarsLookBack = barsLookBack; i.IsExponential = isExponential; });
        }

        /// <summary>
        /// The return type is qualified with ValmeTor.Base.Indicators to bind to that namespace's
        /// SupportResistanceAreas. opacity and the four colors are not range-checked.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ValmeTor.Base.Indicators.SupportResistanceAreas SupportResistanceAreas(int sensibilityFactor, double ATRRangeFactor, int levels, Color colorHigherHigh, Color colorHigherLow, Color colorLowerHigh, Color colorLowerLow, int opacity)
        {
            return CachedIndicator.SupportResistanceAreas(sensibilityFactor, ATRRangeFactor, levels, colorHigherHigh, colorHigherLow, colorLowerHigh, colorLowerLow, opacity);
        }

        /// <summary>
        /// input is placed ahead of the eight settings, which keep their order and qualified return
        /// type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ValmeTor.Base.Indicators.SupportResistanceAreas SupportResistanceAreas(IDataSeries input, int sensibilityFactor, double ATRRangeFactor, int levels, Color colorHigherHigh, Color colorHigherLow, Color colorLowerHigh, Color colorLowerLow, int opacity)
        {
            return CachedIndicator.SupportResistanceAreas(input, sensibilityFactor, ATRRangeFactor, levels, colorHigherHigh, colorHigherLow, colorLowerHigh, colorLowerLow, opacity);
        }

        /// <summary>
        /// The series-first overload is declared before the period-only one; declaration order has
        /// no effect on which overload the compiler picks.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HNDProbability HNDProbability(IDataSeries input, int period)
        {
            return CachedIndicator.HNDProbability(input, period);
        }

        /// <summary>
        /// period alone is forwarded.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HNDProbability HNDProbability(int period)
        {
            return CachedIndicator.HNDProbability(period);
        }

        /// <summary>
        /// period precedes showProbability after the series.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HoldNDays HoldNDays(IDataSeries input, int period, bool showProbability)
        {
            return CachedIndicator.HoldNDays(input, period, showProbability);
        }

        /// <summary>
        /// No-series form of the call above.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HoldNDays HoldNDays(int period, bool showProbability)
        {
            return CachedIndicator.HoldNDays(period, showProbability);
        }

        /// <summary>
        /// period is passed unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public RangeIndicator RangeIndicator(int period)
        {
            return CachedIndicator.RangeIndicator(period);
        }

        /// <summary>
        /// Series then period.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public RangeIndicator RangeIndicator(IDataSeries input, int period)
        {
            return CachedIndicator.RangeIndicator(input, period);
        }

        /// <summary>
        /// Relative performance against relativeInstrument.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public RelativePerformance RelativePerformance(IInstrument relativeInstrument)
        {
            return CachedIndicator.RelativePerformance(relativeInstrument);
        }

        /// <summary>
        /// input comes before relativeInstrument. A null instrument is not tested here and is
        /// passed on.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public RelativePerformance RelativePerformance(IDataSeries input, IInstrument relativeInstrument)
        {
            return CachedIndicator.RelativePerformance(input, relativeInstrument);
        }
    }
}
