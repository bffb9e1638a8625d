/*
 * Gives a scripted condition a set of indicator factory methods, each taking one indicator's
 * settings and returning that indicator object. Most methods pass their arguments unchanged to one
 * lead indicator, which GetEmptyIndicator fetches from CachedCalculationUnits over InSeries on
 * first use and then keeps in EmptyIndicatorInternal, so later calls reuse it. A few methods skip
 * the lead indicator and call CachedCalculationUnits.GetCachedIndicator directly. Those calls pass
 * two lambdas: a test that compares a candidate's properties with the requested values, and an
 * action that assigns those values. Most indicators have one overload without a series and one
 * that takes an IDataSeries input as its first argument.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Custom;
using ValbeZa.Plugins;
using ValbeZa.Helper;

namespace ValbeZa.Custom
{
    /// <summary>
    /// This is the base class for ScriptedConditions.
    /// </summary>
    public abstract class ScriptedCondition : ScriptedConditionBase
    {

        #region Indicator functions
        /// <summary>
        /// NoInlining keeps each entry point as its own call frame instead of letting the JIT fold
        /// it into the caller. Keep the attribute on every member of this class so they all behave
        /// the same way. Every entry point hands the call on to the lead indicator.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public RangeIndicator RangeIndicator(int period)
        {
            // With no series argument, the request goes through the lead indicator, which was
            // fetched over InSeries. The first call to any such method in this object's life also
            // triggers that fetch.
            return GetEmptyIndicator().RangeIndicator(period);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public RangeIndicator RangeIndicator(IDataSeries input, int period)
        {
            // The explicit input is handed over as given. Nothing here checks it for null, and
            // both overloads share the same lead indicator object.
            return GetEmptyIndicator().RangeIndicator(input, period);
        }

        /// <summary>
        /// The second instrument is passed as an IInstrument, so no price series stands in for it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public RelativePerformance RelativePerformance(IInstrument relativeInstrument)
        {
            // relativeInstrument is forwarded untouched. It is not checked here, so whatever the
            // caller passes, null included, reaches the lead indicator as is.
            return GetEmptyIndicator().RelativePerformance(relativeInstrument);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public RelativePerformance RelativePerformance(IDataSeries input, IInstrument relativeInstrument)
        {
            // The two arguments play different roles: input chooses the series this indicator runs
            // over, while relativeInstrument names the other instrument it is measured against.
            return GetEmptyIndicator().RelativePerformance(input, relativeInstrument);
        }
        #endregion
        /// <summary>
        /// The lead indicator, created on first use by GetEmptyIndicator.
        /// </summary>
        private EmptyIndicator EmptyIndicatorInternal;

        /// <summary>
        /// The lead indicator over the condition's input, through which the indicator functions
        /// create and cache their indicators.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private EmptyIndicator GetEmptyIndicator()
        {
            // The null-coalescing assignment fetches only while the field is still null and stores
            // the result, so later calls return the stored object without going back to
            // CachedCalculationUnits. InSeries is read only on that first fetch. If the fetch
            // returns null, the field stays null and the next call tries again.
            return EmptyIndicatorInternal ?? (EmptyIndicatorInternal = CachedCalculationUnits.GetCachedIndicator<EmptyIndicator>(InSeries));
        }

        #region Properties
        private ConditionPriority priorityInternal;

        public ConditionPriority Priority
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return priorityInternal;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                
            }
        }
        #endregion




        /// <summary>
        /// Called in strategy dispose stage
        /// All resources which are allocated in strategy set_up stage
        /// should be released in this function
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void Dispose()
        {
            
        }



        #region Indicator functions
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public StdDev StdDev(int period)
        {
            // period goes to the lead indicator unchanged. No range check happens here, so zero or
            // a negative period is passed on exactly as written.
            return GetEmptyIndicator().StdDev(period);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public StdDev StdDev(IDataSeries input, int period)
        {
            // The explicit input lets the same period run over a series other than the one the
            // lead indicator was fetched on.
            return GetEmptyIndicator().StdDev(input, period);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Bollinger Bollinger(double numStdDev, int period)
        {
            // numStdDev comes before period. Because an int widens to double, Bollinger(2, 20)
            // gives multiplier 2.0 and period 20, but Bollinger(20, 2) also compiles and gives
            // multiplier 20.0 and period 2.
            return GetEmptyIndicator().Bollinger(numStdDev, period);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Bollinger Bollinger(IDataSeries input, double numStdDev, int period)
        {
            // input only adds a leading argument. numStdDev and period keep the same relative
            // order as in the overload above.
            return GetEmptyIndicator().Bollinger(input, numStdDev, period);
        }

        /// <summary>
        /// The default value is written with its full namespace because, inside this class, the
        /// bare name PriorDayOHLC would resolve to this method rather than to the indicator type.
        /// C# bakes optional defaults into each call site when it compiles, so a new default
        /// reaches only callers that are recompiled.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PriorDayOHLC PriorDayOHLC(PriorDayOHLC.CalcMode calculationMode = ValbeZa.Custom.PriorDayOHLC.CalcMode.Eod)
        {
            // When calculationMode is omitted it is Eod, so PriorDayOHLC() and
            // PriorDayOHLC(CalcMode.Eod) send the lead indicator the same request.
            return GetEmptyIndicator().PriorDayOHLC(calculationMode);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PriorDayOHLC PriorDayOHLC(IDataSeries input, PriorDayOHLC.CalcMode calculationMode = ValbeZa.Custom.PriorDayOHLC.CalcMode.Eod)
        {
            // The same Eod default applies when an explicit input is given, so
            // PriorDayOHLC(series) uses Eod over that series.
            return GetEmptyIndicator().PriorDayOHLC(input, calculationMode);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CurrentDayOHL CurrentDayOHL()
        {
            // This overload takes no settings at all, so every call to it makes the same request
            // of the lead indicator, and the result depends only on the lead's series.
            return GetEmptyIndicator().CurrentDayOHL();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CurrentDayOHL CurrentDayOHL(IDataSeries input)
        {
            // The input series is the only thing that varies between calls to this overload, and
            // it is forwarded without any check.
            return GetEmptyIndicator().CurrentDayOHL(input);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ATR ATR(int period)
        {
            // The int period is passed through as given. The method does no rounding, clamping or
            // validation.
            return GetEmptyIndicator().ATR(period);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ATR ATR(IDataSeries input, int period)
        {
            // This is the same request as the overload above, but with input naming the series
            // instead of the lead indicator's own.
            return GetEmptyIndicator().ATR(input, period);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public SMA SMA(int period)
        {
            // period reaches the lead indicator unchanged. For example, SMA(20) asks for a 20-bar
            // setting over the lead indicator's series.
            return GetEmptyIndicator().SMA(period);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public SMA SMA(IDataSeries input, int period)
        {
            // With an explicit input, SMA(series, 20) asks for the same 20-bar setting over that
            // series instead.
            return GetEmptyIndicator().SMA(input, period);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public EMA EMA(int period)
        {
            // The period is forwarded untouched. No minimum is enforced here, so EMA(0) reaches
            // the lead indicator as 0.
            return GetEmptyIndicator().EMA(period);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public EMA EMA(IDataSeries input, int period)
        {
            // input and period are forwarded in the order given, with input first, as in every
            // explicit-series overload in this class.
            return GetEmptyIndicator().EMA(input, period);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Swing Swing(int strength)
        {
            // strength is an int like the period arguments elsewhere, but it is passed under its
            // own name. It reaches the lead indicator unchanged.
            return GetEmptyIndicator().Swing(strength);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Swing Swing(IDataSeries input, int strength)
        {
            // The explicit-series form of Swing adds input ahead of strength and changes nothing
            // else.
            return GetEmptyIndicator().Swing(input, strength);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ADX ADX(int period)
        {
            // The period passes straight through. This entry point keeps no state of its own apart
            // from the shared lead indicator.
            return GetEmptyIndicator().ADX(period);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ADX ADX(IDataSeries input, int period)
        {
            // input comes first and period second. Passing a series the lead indicator was not
            // fetched on is how a caller targets a different data set.
            return GetEmptyIndicator().ADX(input, period);
        }
        #endregion





        #region Indicator functions
        /// <summary>
        /// maType defaults to KeltnerChannelMaType.SMA. That expression is member access on the
        /// enum type, so it resolves to the enum value even though this class also has a method
        /// named SMA.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public KeltnerChannel KeltnerChannel(double offsetMultiplier, int period, KeltnerChannelMaType maType = KeltnerChannelMaType.SMA)
        {
            // offsetMultiplier is a double and period is an int. KeltnerChannel(1.5, 20) compiles,
            // but KeltnerChannel(20, 1.5) does not, because 1.5 cannot convert to int. An omitted
            // maType is fixed in the caller at compile time.
            return GetEmptyIndicator().KeltnerChannel(offsetMultiplier, period, maType);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public KeltnerChannel KeltnerChannel(IDataSeries input, double offsetMultiplier, int period, KeltnerChannelMaType maType = KeltnerChannelMaType.SMA)
        {
            // The explicit-series form keeps the same parameter order and the same SMA default for
            // maType.
            return GetEmptyIndicator().KeltnerChannel(input, offsetMultiplier, period, maType);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LinReg LinReg(int period)
        {
            // A single int period is forwarded. LinReg(14) asks the lead indicator for a 14-bar
            // setting.
            return GetEmptyIndicator().LinReg(period);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LinReg LinReg(IDataSeries input, int period)
        {
            // The same period is requested over input rather than over the lead indicator's
            // series.
            return GetEmptyIndicator().LinReg(input, period);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public RSI RSI(int period, int smooth)
        {
            // Both arguments are int, so RSI(14, 3) and RSI(3, 14) both compile. The first value
            // is always taken as period and the second as smooth.
            return GetEmptyIndicator().RSI(period, smooth);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public RSI RSI(IDataSeries input, int period, int smooth)
        {
            // input is prepended and the period-then-smooth order is unchanged. RSI(series, 14, 3)
            // gives period 14 and smoothing 3 over that series.
            return GetEmptyIndicator().RSI(input, period, smooth);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public VWAP VWAP()
        {
            // This parameterless form always makes the same request of the lead indicator.
            return GetEmptyIndicator().VWAP();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public VWAP VWAP(IDataSeries input)
        {
            // The only argument is the series to run over, and it is forwarded without checks.
            return GetEmptyIndicator().VWAP(input);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Stochastics Stochastics(int periodD, int periodK, int smooth)
        {
            // periodD comes first, then periodK, then smooth. Stochastics(3, 14, 7) sets D to 3, K
            // to 14 and smooth to 7. All three are int, so a swapped order compiles silently.
            return GetEmptyIndicator().Stochastics(periodD, periodK, smooth);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Stochastics Stochastics(IDataSeries input, int periodD, int periodK, int smooth)
        {
            // The explicit-series form keeps the D, K, smooth order after input.
            return GetEmptyIndicator().Stochastics(input, periodD, periodK, smooth);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Darvas Darvas()
        {
            // Darvas takes no settings, so calls to this overload differ only through the shared
            // lead indicator.
            return GetEmptyIndicator().Darvas();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Darvas Darvas(IDataSeries input)
        {
            // input is the only value forwarded in this overload.
            return GetEmptyIndicator().Darvas(input);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Range Range()
        {
            // This parameterless form sends the same request every time it is called.
            return GetEmptyIndicator().Range();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Range Range(IDataSeries input)
        {
            // The given series is passed through as the only argument.
            return GetEmptyIndicator().Range(input);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Momentum Momentum(int period)
        {
            // period is forwarded unchanged. Momentum(10) asks for a 10-bar setting.
            return GetEmptyIndicator().Momentum(period);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Momentum Momentum(IDataSeries input, int period)
        {
            // This is the same 10-bar style request, but over input instead of the lead
            // indicator's series.
            return GetEmptyIndicator().Momentum(input, period);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ADL ADL()
        {
            // No arguments are passed beyond the implicit choice of the lead indicator's series.
            return GetEmptyIndicator().ADL();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ADL ADL(IDataSeries input)
        {
            // input alone selects what this request runs over.
            return GetEmptyIndicator().ADL(input);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ADXR ADXR(int interval, int period)
        {
            // interval comes before period. ADXR(3, 14) passes interval 3 and period 14. Both are
            // int, so reversing them compiles without complaint.
            return GetEmptyIndicator().ADXR(interval, period);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ADXR ADXR(IDataSeries input, int interval, int period)
        {
            // input is prepended, and interval still precedes period.
            return GetEmptyIndicator().ADXR(input, interval, period);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public APZ APZ(double bandPct, int period)
        {
            // bandPct is a double and comes first, followed by the int period. APZ(2, 20)
            // therefore gives bandPct 2.0 and period 20.
            return GetEmptyIndicator().APZ(bandPct, period);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public APZ APZ(IDataSeries input, double bandPct, int period)
        {
            // The explicit-series form keeps bandPct before period.
            return GetEmptyIndicator().APZ(input, bandPct, period);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Aroon Aroon(int period)
        {
            // The single period is forwarded without change or validation.
            return GetEmptyIndicator().Aroon(period);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Aroon Aroon(IDataSeries input, int period)
        {
            // input and period go to the lead indicator in that order.
            return GetEmptyIndicator().Aroon(input, period);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public AroonOscillator AroonOscillator(int period)
        {
            // period is passed on as given. This method and Aroon above are separate entry points
            // with separate return types.
            return GetEmptyIndicator().AroonOscillator(period);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public AroonOscillator AroonOscillator(IDataSeries input, int period)
        {
            // input comes first, then period, unchanged.
            return GetEmptyIndicator().AroonOscillator(input, period);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public BOP BOP(int smooth)
        {
            // The one setting is named smooth rather than period. It is an int passed straight
            // through.
            return GetEmptyIndicator().BOP(smooth);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public BOP BOP(IDataSeries input, int smooth)
        {
            // input is prepended to the smooth value.
            return GetEmptyIndicator().BOP(input, smooth);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public BuySellPressure BuySellPressure()
        {
            // This overload has no settings, so repeated calls make an identical request.
            return GetEmptyIndicator().BuySellPressure();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public BuySellPressure BuySellPressure(IDataSeries input)
        {
            // Only the series varies in this overload.
            return GetEmptyIndicator().BuySellPressure(input);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public BuySellVolume BuySellVolume()
        {
            // This parameterless request goes to the lead indicator every time.
            return GetEmptyIndicator().BuySellVolume();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public BuySellVolume BuySellVolume(IDataSeries input)
        {
            // input is forwarded as the only argument.
            return GetEmptyIndicator().BuySellVolume(input);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CCI CCI(int period)
        {
            // period passes through unchecked, so CCI(-5) reaches the lead indicator as -5.
            return GetEmptyIndicator().CCI(period);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CCI CCI(IDataSeries input, int period)
        {
            // input and period are forwarded in order.
            return GetEmptyIndicator().CCI(input, period);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ChaikinMoneyFlow ChaikinMoneyFlow(int period)
        {
            // A single int period is handed to the lead indicator.
            return GetEmptyIndicator().ChaikinMoneyFlow(period);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ChaikinMoneyFlow ChaikinMoneyFlow(IDataSeries input, int period)
        {
            // This is the same period request, but over input.
            return GetEmptyIndicator().ChaikinMoneyFlow(input, period);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ChaikinOscillator ChaikinOscillator(int fast, int slow)
        {
            // fast comes before slow. Nothing here checks that fast is smaller, so
            // ChaikinOscillator(10, 3) is passed on exactly as written.
            return GetEmptyIndicator().ChaikinOscillator(fast, slow);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ChaikinOscillator ChaikinOscillator(IDataSeries input, int fast, int slow)
        {
            // The explicit-series form keeps the fast-then-slow order after input.
            return GetEmptyIndicator().ChaikinOscillator(input, fast, slow);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CMO CMO(int period)
        {
            // period is forwarded unchanged.
            return GetEmptyIndicator().CMO(period);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CMO CMO(IDataSeries input, int period)
        {
            // input is first and period second.
            return GetEmptyIndicator().CMO(input, period);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ConstantLines ConstantLines(double line1Value, double line2Value, double line3Value, double line4Value)
        {
            // The four values map to lines by position. ConstantLines(30, 70, 0, 0) sets line1 to
            // 30.0 and line2 to 70.0, with the int literals widened to double.
            return GetEmptyIndicator().ConstantLines(line1Value, line2Value, line3Value, line4Value);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ConstantLines ConstantLines(IDataSeries input, double line1Value, double line2Value, double line3Value, double line4Value)
        {
            // input is prepended, and the four line values keep their positional meaning.
            return GetEmptyIndicator().ConstantLines(input, line1Value, line2Value, line3Value, line4Value);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DM DM(int period)
        {
            return GetEmptyIndicator().DM(period);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DM DM(IDataSeries input, int period)
        {
            return GetEmptyIndicator().DM(input, period);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DMI DMI(int period)
        {
            // period is forwarded as given to the lead indicator.
            return GetEmptyIndicator().DMI(period);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DMI DMI(IDataSeries input, int period)
        {
            // input and period pass through in that order.
            return GetEmptyIndicator().DMI(input, period);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DMIndex DMIndex(int smooth)
        {
            // The single int is named smooth and is handed over untouched.
            return GetEmptyIndicator().DMIndex(smooth);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DMIndex DMIndex(IDataSeries input, int smooth)
        {
            // input precedes smooth.
            return GetEmptyIndicator().DMIndex(input, smooth);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DonchianChannel DonchianChannel(int period)
        {
            // Only a period is given. The channel mode is left to whatever the lead indicator's
            // two-argument form uses.
            return GetEmptyIndicator().DonchianChannel(period);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DonchianChannel DonchianChannel(IDataSeries input, int period)
        {
            // The explicit series is added, and the mode is still not chosen.
            return GetEmptyIndicator().DonchianChannel(input, period);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DonchianChannel DonchianChannel(IDataSeries input, int period, DonchianChannelMode mode)
        {
            // Only the explicit-series overload accepts a DonchianChannelMode, so a caller must
            // supply a series in order to choose a mode.
            return GetEmptyIndicator().DonchianChannel(input, period, mode);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public EaseOfMovement EaseOfMovement(int smoothing, int volumeDivisor)
        {
            // smoothing comes first and volumeDivisor second. Both are int, so EaseOfMovement(14,
            // 10000) means smoothing 14 and divisor 10000.
            return GetEmptyIndicator().EaseOfMovement(smoothing, volumeDivisor);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public EaseOfMovement EaseOfMovement(IDataSeries input, int smoothing, int volumeDivisor)
        {
            // input is prepended to smoothing and volumeDivisor.
            return GetEmptyIndicator().EaseOfMovement(input, smoothing, volumeDivisor);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public FisherTransform FisherTransform(int period)
        {
            // period is passed on without adjustment.
            return GetEmptyIndicator().FisherTransform(period);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public FisherTransform FisherTransform(IDataSeries input, int period)
        {
            // This is the same period request, over input.
            return GetEmptyIndicator().FisherTransform(input, period);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TSF TSF(int forecast, int period)
        {
            // forecast comes before period, the reverse of most methods here, which put period
            // first. TSF(3, 14) means forecast 3 and period 14.
            return GetEmptyIndicator().TSF(forecast, period);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TSF TSF(IDataSeries input, int forecast, int period)
        {
            // The explicit-series form keeps forecast ahead of period.
            return GetEmptyIndicator().TSF(input, forecast, period);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public FOSC FOSC(int period)
        {
            // A single period is forwarded.
            return GetEmptyIndicator().FOSC(period);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public FOSC FOSC(IDataSeries input, int period)
        {
            // input and period are forwarded in order.
            return GetEmptyIndicator().FOSC(input, period);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public WMA WMA(int period)
        {
            // period reaches the lead indicator unchanged. WMA(20) asks for a 20-bar setting.
            return GetEmptyIndicator().WMA(period);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public WMA WMA(IDataSeries input, int period)
        {
            // This is the same setting over input.
            return GetEmptyIndicator().WMA(input, period);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public HMA HMA(int period)
        {
            // The int period passes through with no checks.
            return GetEmptyIndicator().HMA(period);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public HMA HMA(IDataSeries input, int period)
        {
            // input is first and period second.
            return GetEmptyIndicator().HMA(input, period);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public KAMA KAMA(int fast, int period, int slow)
        {
            // period sits between fast and slow. KAMA(2, 10, 30) passes fast 2, period 10 and slow
            // 30. Because all three are int, a reordered call still compiles.
            return GetEmptyIndicator().KAMA(fast, period, slow);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public KAMA KAMA(IDataSeries input, int fast, int period, int slow)
        {
            // input is prepended, and the fast, period, slow order is kept.
            return GetEmptyIndicator().KAMA(input, fast, period, slow);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public KeyReversalDown KeyReversalDown(int period)
        {
            // period is forwarded unchanged.
            return GetEmptyIndicator().KeyReversalDown(period);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public KeyReversalDown KeyReversalDown(IDataSeries input, int period)
        {
            // input precedes period.
            return GetEmptyIndicator().KeyReversalDown(input, period);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public KeyReversalUp KeyReversalUp(int period)
        {
            // This mirrors KeyReversalDown with its own return type. period passes straight
            // through.
            return GetEmptyIndicator().KeyReversalUp(period);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public KeyReversalUp KeyReversalUp(IDataSeries input, int period)
        {
            // input and period are forwarded in order.
            return GetEmptyIndicator().KeyReversalUp(input, period);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MACD MACD(int fast, int slow, int smooth)
        {
            // The order is fast, slow, smooth. MACD(12, 26, 9) gives fast 12, slow 26 and smooth
            // 9, and no ordering between them is enforced here.
            return GetEmptyIndicator().MACD(fast, slow, smooth);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MACD MACD(IDataSeries input, int fast, int slow, int smooth)
        {
            // The explicit-series form keeps fast, slow, smooth after input.
            return GetEmptyIndicator().MACD(input, fast, slow, smooth);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MAMA MAMA(double fastLimit, double slowLimit)
        {
            // Both limits are doubles, fastLimit first. MAMA(0.5, 0.05) sets fastLimit 0.5 and
            // slowLimit 0.05. Swapping them compiles silently.
            return GetEmptyIndicator().MAMA(fastLimit, slowLimit);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MAMA MAMA(IDataSeries input, double fastLimit, double slowLimit)
        {
            // input is prepended to the two limits.
            return GetEmptyIndicator().MAMA(input, fastLimit, slowLimit);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MFI MFI(int period)
        {
            // period is handed to the lead indicator as given.
            return GetEmptyIndicator().MFI(period);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MFI MFI(IDataSeries input, int period)
        {
            // input and period are forwarded.
            return GetEmptyIndicator().MFI(input, period);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public NBarsDown NBarsDown(int barCount, bool barDown, bool lowerHigh, bool lowerLow)
        {
            // Three bools follow barCount. NBarsDown(3, true, false, true) sets barDown true,
            // lowerHigh false and lowerLow true. Named arguments at the call site prevent shifting
            // them by accident.
            return GetEmptyIndicator().NBarsDown(barCount, barDown, lowerHigh, lowerLow);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public NBarsDown NBarsDown(IDataSeries input, int barCount, bool barDown, bool lowerHigh, bool lowerLow)
        {
            // input is prepended, and the three flags keep their order.
            return GetEmptyIndicator().NBarsDown(input, barCount, barDown, lowerHigh, lowerLow);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public NBarsUp NBarsUp(int barCount, bool barUp, bool higherHigh, bool higherLow)
        {
            // The same layout as NBarsDown, with barUp, higherHigh and higherLow as the three
            // flags after barCount.
            return GetEmptyIndicator().NBarsUp(barCount, barUp, higherHigh, higherLow);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public NBarsUp NBarsUp(IDataSeries input, int barCount, bool barUp, bool higherHigh, bool higherLow)
        {
            // input comes first, then barCount and the three flags.
            return GetEmptyIndicator().NBarsUp(input, barCount, barUp, higherHigh, higherLow);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public OBV OBV()
        {
            // This parameterless request is the same on every call.
            return GetEmptyIndicator().OBV();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public OBV OBV(IDataSeries input)
        {
            // input is the only argument forwarded.
            return GetEmptyIndicator().OBV(input);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ParabolicSAR ParabolicSAR(double acceleration, double accelerationMax, double accelerationStep)
        {
            // accelerationMax is second and accelerationStep third. ParabolicSAR(0.02, 0.2, 0.02)
            // passes acceleration 0.02, maximum 0.2 and step 0.02.
            return GetEmptyIndicator().ParabolicSAR(acceleration, accelerationMax, accelerationStep);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ParabolicSAR ParabolicSAR(IDataSeries input, double acceleration, double accelerationMax, double accelerationStep)
        {
            // input is prepended, and the three doubles keep the acceleration, max, step order.
            return GetEmptyIndicator().ParabolicSAR(input, acceleration, accelerationMax, accelerationStep);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PPO PPO(int fast, int slow, int smooth)
        {
            // The order is fast, slow, smooth, all int, and each is passed unchanged.
            return GetEmptyIndicator().PPO(fast, slow, smooth);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PPO PPO(IDataSeries input, int fast, int slow, int smooth)
        {
            // input is added first, and the rest of the order is kept.
            return GetEmptyIndicator().PPO(input, fast, slow, smooth);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PriceAlert PriceAlert(double price, bool showTriggerLine)
        {
            // price is a double and showTriggerLine a bool. Both are forwarded as given, so
            // PriceAlert(1.25, true) asks for price 1.25 with the line shown.
            return GetEmptyIndicator().PriceAlert(price, showTriggerLine);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PriceAlert PriceAlert(IDataSeries input, double price, bool showTriggerLine)
        {
            // input precedes price and the flag.
            return GetEmptyIndicator().PriceAlert(input, price, showTriggerLine);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PriceOscillator PriceOscillator(int fast, int slow, int smooth)
        {
            // fast, slow and smooth are passed through in that order.
            return GetEmptyIndicator().PriceOscillator(fast, slow, smooth);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PriceOscillator PriceOscillator(IDataSeries input, int fast, int slow, int smooth)
        {
            // The explicit-series form keeps the same order after input.
            return GetEmptyIndicator().PriceOscillator(input, fast, slow, smooth);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public RIND RIND(int periodQ, int smooth)
        {
            // periodQ comes first and smooth second. Both are int.
            return GetEmptyIndicator().RIND(periodQ, smooth);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public RIND RIND(IDataSeries input, int periodQ, int smooth)
        {
            // input is prepended to periodQ and smooth.
            return GetEmptyIndicator().RIND(input, periodQ, smooth);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ROC ROC(int period)
        {
            // period is forwarded unchanged.
            return GetEmptyIndicator().ROC(period);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ROC ROC(IDataSeries input, int period)
        {
            // input and period are forwarded in order.
            return GetEmptyIndicator().ROC(input, period);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public RSS RSS(int eMA1, int eMA2, int length)
        {
            // The two smoothing periods come before length. RSS(10, 40, 5) passes eMA1 10, eMA2 40
            // and length 5.
            return GetEmptyIndicator().RSS(eMA1, eMA2, length);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public RSS RSS(IDataSeries input, int eMA1, int eMA2, int length)
        {
            // input is added ahead of eMA1, eMA2 and length.
            return GetEmptyIndicator().RSS(input, eMA1, eMA2, length);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public RVI RVI(int period)
        {
            // The single period passes straight through.
            return GetEmptyIndicator().RVI(period);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public RVI RVI(IDataSeries input, int period)
        {
            // input is first and period second.
            return GetEmptyIndicator().RVI(input, period);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public StdError StdError(int period)
        {
            // period is forwarded without checks.
            return GetEmptyIndicator().StdError(period);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public StdError StdError(IDataSeries input, int period)
        {
            // This is the same period request, over input.
            return GetEmptyIndicator().StdError(input, period);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public StochasticsFast StochasticsFast(int periodD, int periodK)
        {
            // Unlike Stochastics, there is no smooth argument here. StochasticsFast(3, 14) sets D
            // to 3 and K to 14.
            return GetEmptyIndicator().StochasticsFast(periodD, periodK);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public StochasticsFast StochasticsFast(IDataSeries input, int periodD, int periodK)
        {
            // input precedes periodD and periodK.
            return GetEmptyIndicator().StochasticsFast(input, periodD, periodK);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public StochRSI StochRSI(int period)
        {
            // One int period is forwarded.
            return GetEmptyIndicator().StochRSI(period);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public StochRSI StochRSI(IDataSeries input, int period)
        {
            // input and period are passed on in order.
            return GetEmptyIndicator().StochRSI(input, period);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TEMA TEMA(int period)
        {
            // period reaches the lead indicator as given.
            return GetEmptyIndicator().TEMA(period);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TEMA TEMA(IDataSeries input, int period)
        {
            // input is first and period second.
            return GetEmptyIndicator().TEMA(input, period);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TMA TMA(int period)
        {
            // This no-series form goes through the lead indicator, as most entry points do.
            return GetEmptyIndicator().TMA(period);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TMA TMA(IDataSeries input, int period)
        {
            // This overload calls CachedCalculationUnits directly instead of the lead indicator. A
            // candidate passes the test when its Period equals the requested one, and the action
            // assigns Period. TMA(20) and TMA(input, 20) therefore take different paths, and this
            // one never reads or sets EmptyIndicatorInternal.
            return CachedCalculationUnits.GetCachedIndicator<TMA>(input, i => i.Period == period, i => i.Period = period);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TRIX TRIX(int period, int signalPeriod)
        {
            // period comes before signalPeriod. TRIX(14, 9) passes period 14 and signal 9.
            return GetEmptyIndicator().TRIX(period, signalPeriod);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TRIX TRIX(IDataSeries input, int period, int signalPeriod)
        {
            // input is prepended, and period still precedes signalPeriod.
            return GetEmptyIndicator().TRIX(input, period, signalPeriod);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TSI TSI(int fast, int slow)
        {
            // fast comes first and slow second. No relation between them is checked here.
            return GetEmptyIndicator().TSI(fast, slow);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TSI TSI(IDataSeries input, int fast, int slow)
        {
            // The explicit-series form keeps fast before slow.
            return GetEmptyIndicator().TSI(input, fast, slow);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public UltimateOscillator UltimateOscillator(int fast, int intermediate, int slow)
        {
            // The three periods go fast, intermediate, slow. UltimateOscillator(7, 14, 28) passes
            // them in that order without any check.
            return GetEmptyIndicator().UltimateOscillator(fast, intermediate, slow);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public UltimateOscillator UltimateOscillator(IDataSeries input, int fast, int intermediate, int slow)
        {
            // input is prepended to the three periods.
            return GetEmptyIndicator().UltimateOscillator(input, fast, intermediate, slow);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public VMA VMA(int period, int volatilityPeriod)
        {
            // period comes first and volatilityPeriod second. Both are int, so VMA(9, 9) is
            // accepted as is.
            return GetEmptyIndicator().VMA(period, volatilityPeriod);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public VMA VMA(IDataSeries input, int period, int volatilityPeriod)
        {
            // input precedes the two periods.
            return GetEmptyIndicator().VMA(input, period, volatilityPeriod);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public VOL VOL()
        {
            // No settings are taken, so the request is identical on every call.
            return GetEmptyIndicator().VOL();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public VOL VOL(IDataSeries input)
        {
            // input is the only value forwarded.
            return GetEmptyIndicator().VOL(input);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public VOLMA VOLMA(int period)
        {
            // period is handed to the lead indicator as given.
            return GetEmptyIndicator().VOLMA(period);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public VOLMA VOLMA(IDataSeries input, int period)
        {
            // input and period are forwarded in order.
            return GetEmptyIndicator().VOLMA(input, period);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public VolumeOscillator VolumeOscillator(int fast, int slow)
        {
            // fast comes before slow. Both are int and passed unchanged.
            return GetEmptyIndicator().VolumeOscillator(fast, slow);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public VolumeOscillator VolumeOscillator(IDataSeries input, int fast, int slow)
        {
            // input is prepended to fast and slow.
            return GetEmptyIndicator().VolumeOscillator(input, fast, slow);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public VolumeUpDown VolumeUpDown()
        {
            // This parameterless form always sends the same request.
            return GetEmptyIndicator().VolumeUpDown();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public VolumeUpDown VolumeUpDown(IDataSeries input)
        {
            // Only the series varies here.
            return GetEmptyIndicator().VolumeUpDown(input);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public VROC VROC(int period, int smooth)
        {
            // period is first and smooth second. VROC(14, 3) means period 14 and smoothing 3.
            return GetEmptyIndicator().VROC(period, smooth);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public VROC VROC(IDataSeries input, int period, int smooth)
        {
            // input is added ahead of period and smooth.
            return GetEmptyIndicator().VROC(input, period, smooth);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public VWMA VWMA(int period)
        {
            // period passes straight through.
            return GetEmptyIndicator().VWMA(period);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public VWMA VWMA(IDataSeries input, int period)
        {
            // input and period are forwarded.
            return GetEmptyIndicator().VWMA(input, period);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public WilliamsR WilliamsR(int period)
        {
            // The single period is forwarded unchecked.
            return GetEmptyIndicator().WilliamsR(period);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public WilliamsR WilliamsR(IDataSeries input, int period)
        {
            // input is first and period second.
            return GetEmptyIndicator().WilliamsR(input, period);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PivotPoints PivotPoints(PivotPointsMode mode, PivotPointsRange range = PivotPointsRange.Day)
        {
            // mode has no default and range defaults to Day, so PivotPoints(m) makes the same
            // request as PivotPoints(m, PivotPointsRange.Day). The default is fixed at each call
            // site when it is compiled.
            return GetEmptyIndicator().PivotPoints(mode, range);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PivotPoints PivotPoints(IDataSeries input, PivotPointsMode mode, PivotPointsRange range = PivotPointsRange.Day)
        {
            // The explicit-series form has the same Day default for range.
            return GetEmptyIndicator().PivotPoints(input, mode, range);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public BBWidth BBWidth(double stdDev, int period)
        {
            // stdDev is a double and period an int, matching the Bollinger order. BBWidth(2, 20)
            // binds here and gives stdDev 2.0 and period 20.
            return GetEmptyIndicator().BBWidth(stdDev, period);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public BBWidth BBWidth(double numStdDev, int period, int average, double divider)
        {
            // The four-argument form adds average, an int, and divider, a double. BBWidth(2, 20,
            // 10, 100) passes numStdDev 2.0, period 20, average 10 and divider 100.0.
            return GetEmptyIndicator().BBWidth(numStdDev, period, average, divider);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public BBWidth BBWidth(IDataSeries input, double stdDev, int period)
        {
            // input is prepended to the two-value form.
            return GetEmptyIndicator().BBWidth(input, stdDev, period);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public BBWidth BBWidth(IDataSeries input, double numStdDev, int period, int average, double divider)
        {
            // input is prepended to the four-value form, and the order after it is unchanged.
            return GetEmptyIndicator().BBWidth(input, numStdDev, period, average, divider);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public BBBreakOutSpeed BBBreakOutSpeed(double bandsDeviation, int bandsPeriod, int signalSize)
        {
            // bandsDeviation is a double and is followed by two ints, bandsPeriod and signalSize.
            // BBBreakOutSpeed(2, 20, 5) passes deviation 2.0, period 20 and signal size 5.
            return GetEmptyIndicator().BBBreakOutSpeed(bandsDeviation, bandsPeriod, signalSize);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public BBBreakOutSpeed BBBreakOutSpeed(IDataSeries input, double bandsDeviation, int bandsPeriod, int signalSize)
        {
            // input comes first, then the same three values.
            return GetEmptyIndicator().BBBreakOutSpeed(input, bandsDeviation, bandsPeriod, signalSize);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public BollingerPercentB BollingerPercentB(double stdDev, int period)
        {
            // stdDev comes before period, as in Bollinger and BBWidth.
            return GetEmptyIndicator().BollingerPercentB(stdDev, period);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public BollingerPercentB BollingerPercentB(IDataSeries input, double stdDev, int period)
        {
            // input precedes stdDev and period.
            return GetEmptyIndicator().BollingerPercentB(input, stdDev, period);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public OutsideBar OutsideBar()
        {
            // This overload takes no settings and makes the same request each time.
            return GetEmptyIndicator().OutsideBar();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public OutsideBar OutsideBar(IDataSeries input)
        {
            // input is forwarded alone.
            return GetEmptyIndicator().OutsideBar(input);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DoubleStochastics DoubleStochastics(int period, DoubleStochasticsMode mode, int eMAPeriod1, int eMAPeriod2)
        {
            // period comes first, then the mode, then two EMA periods. DoubleStochastics(10, m, 3,
            // 5) passes period 10, mode m, and EMA periods 3 and 5.
            return GetEmptyIndicator().DoubleStochastics(period, mode, eMAPeriod1, eMAPeriod2);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DoubleStochastics DoubleStochastics(int period)
        {
            // Only period is given here. The remaining settings are left to the lead indicator's
            // one-argument form.
            return GetEmptyIndicator().DoubleStochastics(period);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DoubleStochastics DoubleStochastics(int period, DoubleStochasticsMode mode, int eMAPeriod1)
        {
            // This three-argument shape omits eMAPeriod2 and leaves it to the lead indicator's
            // matching overload.
            return GetEmptyIndicator().DoubleStochastics(period, mode, eMAPeriod1);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DoubleStochastics DoubleStochastics(IDataSeries input, int period, DoubleStochasticsMode mode, int eMAPeriod1, int eMAPeriod2)
        {
            // This is the only explicit-series form of DoubleStochastics, and it requires all four
            // settings. No input overload exists for the one- or three-argument shapes.
            return GetEmptyIndicator().DoubleStochastics(input, period, mode, eMAPeriod1, eMAPeriod2);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public RSL RSL(int period)
        {
            // period is forwarded as given.
            return GetEmptyIndicator().RSL(period);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public RSL RSL(IDataSeries input, int period)
        {
            // input and period are passed on in order.
            return GetEmptyIndicator().RSL(input, period);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PriorDayOHLCext PriorDayOHLCext(bool includeWeekend)
        {
            // The single bool is handed over unchanged. PriorDayOHLCext(true) asks for the weekend
            // to be included.
            return GetEmptyIndicator().PriorDayOHLCext(includeWeekend);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PriorDayOHLCext PriorDayOHLCext(IDataSeries input, bool includeWeekend)
        {
            // input precedes includeWeekend.
            return GetEmptyIndicator().PriorDayOHLCext(input, includeWeekend);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DailyPerformance DailyPerformance(DailyPerformanceReference reference, DailyPerformanceCalculationMode mode, int daysAgo)
        {
            // The reference, mode and daysAgo are forwarded in that order. daysAgo is an int, and
            // nothing here rejects zero or a negative value.
            return GetEmptyIndicator().DailyPerformance(reference, mode, daysAgo);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DailyPerformance DailyPerformance(IDataSeries input, DailyPerformanceReference reference, DailyPerformanceCalculationMode mode, int daysAgo)
        {
            // input is prepended, and the rest of the order is kept.
            return GetEmptyIndicator().DailyPerformance(input, reference, mode, daysAgo);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ChaikinVolatility ChaikinVolatility(int period)
        {
            // period passes through without checks.
            return GetEmptyIndicator().ChaikinVolatility(period);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ChaikinVolatility ChaikinVolatility(IDataSeries input, int period)
        {
            // input is first and period second.
            return GetEmptyIndicator().ChaikinVolatility(input, period);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DEMA DEMA(int period)
        {
            // The single period is forwarded.
            return GetEmptyIndicator().DEMA(period);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DEMA DEMA(IDataSeries input, int period)
        {
            // This is the same period request, over input.
            return GetEmptyIndicator().DEMA(input, period);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public HilbertTransform HilbertTransform(int wMAPeriods)
        {
            // wMAPeriods is the only setting and is passed as given.
            return GetEmptyIndicator().HilbertTransform(wMAPeriods);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public HilbertTransform HilbertTransform(IDataSeries input, int wMAPeriods)
        {
            // input precedes wMAPeriods.
            return GetEmptyIndicator().HilbertTransform(input, wMAPeriods);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public HomodyneDiscriminator HomodyneDiscriminator()
        {
            // This parameterless form sends the same request every time.
            return GetEmptyIndicator().HomodyneDiscriminator();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public HomodyneDiscriminator HomodyneDiscriminator(IDataSeries input)
        {
            // input is the only argument.
            return GetEmptyIndicator().HomodyneDiscriminator(input);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LinRegIntercept LinRegIntercept(int period)
        {
            // period reaches the lead indicator unchanged.
            return GetEmptyIndicator().LinRegIntercept(period);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LinRegIntercept LinRegIntercept(IDataSeries input, int period)
        {
            // input and period are forwarded in order.
            return GetEmptyIndicator().LinRegIntercept(input, period);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LinRegSlope LinRegSlope(int period)
        {
            // The single int period passes straight through.
            return GetEmptyIndicator().LinRegSlope(period);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LinRegSlope LinRegSlope(IDataSeries input, int period)
        {
            // input is first and period second.
            return GetEmptyIndicator().LinRegSlope(input, period);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public RSquared RSquared(int period)
        {
            // period is forwarded without adjustment.
            return GetEmptyIndicator().RSquared(period);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public RSquared RSquared(IDataSeries input, int period)
        {
            // This is the same period request, over input.
            return GetEmptyIndicator().RSquared(input, period);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public SMMA SMMA(int period)
        {
            // period is handed over as given.
            return GetEmptyIndicator().SMMA(period);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public SMMA SMMA(IDataSeries input, int period)
        {
            // input precedes period.
            return GetEmptyIndicator().SMMA(input, period);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public SuperTrend SuperTrend(SuperTrendMAType maType, SuperTrendMode stMode, int length, double multiplier, int smooth)
        {
            // The two enums come first, then length, multiplier and smooth. SuperTrend(t, s, 10,
            // 3, 1) passes length 10, multiplier 3.0 and smooth 1.
            return GetEmptyIndicator().SuperTrend(maType, stMode, length, multiplier, smooth);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public SuperTrend SuperTrend(IDataSeries input, SuperTrendMAType maType, SuperTrendMode stMode, int length, double multiplier, int smooth)
        {
            // input is prepended, and the five settings keep their order.
            return GetEmptyIndicator().SuperTrend(input, maType, stMode, length, multiplier, smooth);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public T3 T3(int period, int tCount, double vFactor)
        {
            return GetEmptyIndicator().T3(period, tCount, vFactor);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public T3 T3(IDataSeries input, int period, int tCount, double vFactor)
        {
            return GetEmptyIndicator().T3(input, period, tCount, vFactor);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public IchimokuCloud IchimokuCloud(int periodFast, int periodMedium, int periodSlow)
        {
            // The three periods run fast, medium, slow. IchimokuCloud(9, 26, 52) passes them in
            // that order, and reordering would still compile.
            return GetEmptyIndicator().IchimokuCloud(periodFast, periodMedium, periodSlow);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public IchimokuCloud IchimokuCloud(IDataSeries input, int periodFast, int periodMedium, int periodSlow)
        {
            // input comes first, then the three periods.
            return GetEmptyIndicator().IchimokuCloud(input, periodFast, periodMedium, periodSlow);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MAEnvelopes MAEnvelopes(MAEnvelopesMAType mAType, int period, double envelopePercentage)
        {
            // The moving-average kind comes first, then the int period, then the double
            // envelopePercentage. MAEnvelopes(k, 20, 2.5) passes period 20 and envelope 2.5.
            return GetEmptyIndicator().MAEnvelopes(mAType, period, envelopePercentage);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MAEnvelopes MAEnvelopes(IDataSeries input, MAEnvelopesMAType mAType, int period, double envelopePercentage)
        {
            // input is prepended to the three settings.
            return GetEmptyIndicator().MAEnvelopes(input, mAType, period, envelopePercentage);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public GetDayBar GetDayBar(int daysAgo)
        {
            // daysAgo is an int passed on unchanged. Nothing here rejects a negative value.
            return GetEmptyIndicator().GetDayBar(daysAgo);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public GetDayBar GetDayBar(IDataSeries input, int daysAgo)
        {
            // input precedes daysAgo.
            return GetEmptyIndicator().GetDayBar(input, daysAgo);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TickCounter TickCounter(TickCounterUpDown upDown, TickCounterAbsPercent absPercent, System.Drawing.Font textFont, System.Drawing.Color textColor)
        {
            // This method calls the cache directly on InSeries. A candidate passes only if all
            // four properties equal the arguments, and the action then assigns all four. TextFont
            // is compared with ==, which for System.Drawing.Font compares references, so a new
            // Font with the same family and size fails the test. Color's == compares more than the
            // ARGB channels, so a named colour and an equal ARGB colour differ.
            return CachedCalculationUnits.GetCachedIndicator<TickCounter>(InSeries, i => i.UpDown == upDown && i.AbsPercent == absPercent && i.TextFont == textFont && i.TextColor == textColor, i => { i.UpDown = upDown; i.AbsPercent = absPercent; i.TextFont = textFont; i.TextColor = textColor; });
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TickCounter TickCounter(IDataSeries input, TickCounterUpDown upDown, TickCounterAbsPercent absPercent, System.Drawing.Font textFont, System.Drawing.Color textColor)
        {
            // The matching and assignment are the same as in the overload above, but the cache is
            // asked over input rather than InSeries. The font and colour comparison rules are also
            // the same.
            return CachedCalculationUnits.GetCachedIndicator<TickCounter>(input, i => i.UpDown == upDown && i.AbsPercent == absPercent && i.TextFont == textFont && i.TextColor == textColor, i => { i.UpDown = upDown; i.AbsPercent = absPercent; i.TextFont = textFont; i.TextColor = textColor; });
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public InsideBarsMT InsideBarsMT()
        {
            // This parameterless form goes through the lead indicator and sets no tolerance
            // itself.
            return GetEmptyIndicator().InsideBarsMT();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public InsideBarsMT InsideBarsMT(InsideBarsMTToleranceUnit toleranceUnit, int toleranceValue)
        {
            // This overload calls the cache directly on InSeries, so it takes a different path
            // from InSeries-free InsideBarsMT() above. A candidate set to ToleranceValue 2 fails
            // the test when 3 is requested, because both the unit and the value must match.
            return CachedCalculationUnits.GetCachedIndicator<InsideBarsMT>(InSeries, i => i.ToleranceUnit == toleranceUnit && i.ToleranceValue == toleranceValue, i => { i.ToleranceUnit = toleranceUnit; i.ToleranceValue = toleranceValue; });
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public InsideBarsMT InsideBarsMT(IDataSeries input, InsideBarsMTToleranceUnit toleranceUnit, int toleranceValue)
        {
            // The test and action are the same as in the overload above, but over input. Here too,
            // both ToleranceUnit and ToleranceValue have to match.
            return CachedCalculationUnits.GetCachedIndicator<InsideBarsMT>(input, i => i.ToleranceUnit == toleranceUnit && i.ToleranceValue == toleranceValue, i => { i.ToleranceUnit = toleranceUnit; i.ToleranceValue = toleranceValue; });
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public P123 P123(int trendSize)
        {
            // trendSize is the only setting and passes through unchanged.
            return GetEmptyIndicator().P123(trendSize);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public P123 P123(IDataSeries input, int trendSize)
        {
            // input precedes trendSize.
            return GetEmptyIndicator().P123(input, trendSize);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public P123Adv P123Adv(int trendSize)
        {
            // trendSize is forwarded as given.
            return GetEmptyIndicator().P123Adv(trendSize);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public P123Adv P123Adv(IDataSeries input, int trendSize)
        {
            // input and trendSize are forwarded in order.
            return GetEmptyIndicator().P123Adv(input, trendSize);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public P123Pro P123Pro(int trendSize, int breakageP2, P123ProInfo extInfo, double p2Distance, double p3Distance, double p3BreakageDistance)
        {
            // The three doubles at the end, p2Distance, p3Distance and p3BreakageDistance, are the
            // same type, so the compiler cannot catch a reordering among them.
            return GetEmptyIndicator().P123Pro(trendSize, breakageP2, extInfo, p2Distance, p3Distance, p3BreakageDistance);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public P123Pro P123Pro(IDataSeries input, int trendSize, int breakageP2, P123ProInfo extInfo, double p2Distance, double p3Distance, double p3BreakageDistance)
        {
            // input is prepended to the six-setting form.
            return GetEmptyIndicator().P123Pro(input, trendSize, breakageP2, extInfo, p2Distance, p3Distance, p3BreakageDistance);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public P123Pro P123Pro(int trendSize, int breakageP2, P123ProInfo extInfo, P123ProValidationMethod validationMethod, double p2Distance, double p3Distance, double p3BreakageDistance, bool breakTheTrendByCS)
        {
            // validationMethod is inserted after extInfo, and breakTheTrendByCS is added last. The
            // three distances still sit together as doubles.
            return GetEmptyIndicator().P123Pro(trendSize, breakageP2, extInfo, validationMethod, p2Distance, p3Distance, p3BreakageDistance, breakTheTrendByCS);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public P123Pro P123Pro(IDataSeries input, int trendSize, int breakageP2, P123ProInfo extInfo, P123ProValidationMethod validationMethod, double p2Distance, double p3Distance, double p3BreakageDistance, bool breakTheTrendByCS, P123ProCalculateOn p123ProCalculateOn, P123ProCalculateOn breakOutCalculateOn)
        {
            // This eleven-setting form ends with two P123ProCalculateOn values. The first is
            // p123ProCalculateOn and the second is breakOutCalculateOn, and the shared type lets a
            // swap compile.
            return GetEmptyIndicator().P123Pro(input, trendSize, breakageP2, extInfo, validationMethod, p2Distance, p3Distance, p3BreakageDistance, breakTheTrendByCS, p123ProCalculateOn, breakOutCalculateOn);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public P123Pro P123Pro(IDataSeries input, int trendSize, int breakageP2, P123ProInfo extInfo, P123ProValidationMethod validationMethod, double p2Distance, double p3Distance, double p3BreakageDistance, bool breakTheTrendByCS)
        {
            // This is the explicit-series form of the eight-setting shape, in the same order after
            // input.
            return GetEmptyIndicator().P123Pro(input, trendSize, breakageP2, extInfo, validationMethod, p2Distance, p3Distance, p3BreakageDistance, breakTheTrendByCS);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public P123Pro P123Pro(int trendSize, P123Pro.P123ProNecessaryDataSeries necessaryDataSeries, int breakageP2, P123ProInfo extInfo, P123ProValidationMethod validationMethod, double p2Distance, double p3Distance, double p3BreakageDistance, bool breakTheTrendByCS)
        {
            // necessaryDataSeries comes second, between trendSize and breakageP2. Its type is
            // nested inside P123Pro.
            return GetEmptyIndicator().P123Pro(trendSize, necessaryDataSeries, breakageP2, extInfo, validationMethod, p2Distance, p3Distance, p3BreakageDistance, breakTheTrendByCS);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public P123Pro P123Pro(IDataSeries input, int trendSize, P123Pro.P123ProNecessaryDataSeries necessaryDataSeries, int breakageP2, P123ProInfo extInfo, P123ProValidationMethod validationMethod, double p2Distance, double p3Distance, double p3BreakageDistance, bool breakTheTrendByCS)
        {
            // input is prepended to the form that has necessaryDataSeries.
            return GetEmptyIndicator().P123Pro(input, trendSize, necessaryDataSeries, breakageP2, extInfo, validationMethod, p2Distance, p3Distance, p3BreakageDistance, breakTheTrendByCS);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public P123Pro P123Pro(int trendSize, P123Pro.P123ProNecessaryDataSeries necessaryDataSeries, int breakageP2, P123ProInfo extInfo, P123ProValidationMethod validationMethod, double p2Distance, double p3Distance, double p3BreakageDistance, bool breakTheTrendByCS, P123ProCalculateOn p123ProCalculateOn, P123ProCalculateOn breakOutCalculateOn)
        {
            // This is the fullest no-series shape, with necessaryDataSeries and both calculate-on
            // values. The last two share a type, so their order matters.
            return GetEmptyIndicator().P123Pro(trendSize, necessaryDataSeries, breakageP2, extInfo, validationMethod, p2Distance, p3Distance, p3BreakageDistance, breakTheTrendByCS, p123ProCalculateOn, breakOutCalculateOn);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public P123Pro P123Pro(IDataSeries input, int trendSize, P123Pro.P123ProNecessaryDataSeries necessaryDataSeries, int breakageP2, P123ProInfo extInfo, P123ProValidationMethod validationMethod, double p2Distance, double p3Distance, double p3BreakageDistance, bool breakTheTrendByCS, P123ProCalculateOn p123ProCalculateOn, P123ProCalculateOn breakOutCalculateOn)
        {
            // This is the fullest shape with input first. All twelve values are forwarded in the
            // order they are declared.
            return GetEmptyIndicator().P123Pro(input, trendSize, necessaryDataSeries, breakageP2, extInfo, validationMethod, p2Distance, p3Distance, p3BreakageDistance, breakTheTrendByCS, p123ProCalculateOn, breakOutCalculateOn);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ReversalBars ReversalBars()
        {
            // This parameterless request is the same on every call.
            return GetEmptyIndicator().ReversalBars();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ReversalBars ReversalBars(IDataSeries input)
        {
            // input is forwarded alone.
            return GetEmptyIndicator().ReversalBars(input);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MIN MIN(int period)
        {
            // period is handed to the lead indicator unchanged.
            return GetEmptyIndicator().MIN(period);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MIN MIN(IDataSeries input, int period)
        {
            // input and period are passed on in order.
            return GetEmptyIndicator().MIN(input, period);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MAX MAX(int period)
        {
            // The single period is forwarded without checks.
            return GetEmptyIndicator().MAX(period);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MAX MAX(IDataSeries input, int period)
        {
            // input precedes period.
            return GetEmptyIndicator().MAX(input, period);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MarketPhases MarketPhases(int trendSize)
        {
            // trendSize passes straight through.
            return GetEmptyIndicator().MarketPhases(trendSize);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MarketPhases MarketPhases(IDataSeries input, int trendSize)
        {
            // input is first and trendSize second.
            return GetEmptyIndicator().MarketPhases(input, trendSize);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MarketPhasesAdv MarketPhasesAdv(int trendSize)
        {
            // Only trendSize is given. The phase levels are left to the lead indicator's
            // one-argument form.
            return GetEmptyIndicator().MarketPhasesAdv(trendSize);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MarketPhasesAdv MarketPhasesAdv(int trendSize, double phase4Level, double phase5Level)
        {
            // The two phase levels are doubles after trendSize. MarketPhasesAdv(5, 0.5, 0.8)
            // passes trendSize 5, phase4Level 0.5 and phase5Level 0.8.
            return GetEmptyIndicator().MarketPhasesAdv(trendSize, phase4Level, phase5Level);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MarketPhasesAdv MarketPhasesAdv(IDataSeries input, int trendSize)
        {
            // input is prepended to trendSize.
            return GetEmptyIndicator().MarketPhasesAdv(input, trendSize);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MarketPhasesAdv MarketPhasesAdv(IDataSeries input, int trendSize, double phase4Level, double phase5Level)
        {
            // input is prepended, and trendSize and both levels keep their order.
            return GetEmptyIndicator().MarketPhasesAdv(input, trendSize, phase4Level, phase5Level);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MarketPhasesPro MarketPhasesPro(int trendSize, double phase4Level, double phase5Level, P123ProValidationMethod validationMethod, double p2Distance, double p3Distance, double p3BreakageDistance, bool breakTheTrendByCS, P123ProCalculateOn p123CalculateOn)
        {
            // This no-series form with phase levels calls the cache directly on InSeries. All nine
            // properties must equal their arguments, and the doubles are compared with ==, so 0.5
            // and 0.50000001 fail the test. The argument validationMethod feeds
            // P2ValidationMethod, and p123CalculateOn feeds P123CalculateOn.
            return CachedCalculationUnits.GetCachedIndicator<MarketPhasesPro>(InSeries, i => i.TrendSize == trendSize && i.Phase4Level == phase4Level && i.Phase5Level == phase5Level && i.P2ValidationMethod == validationMethod && i.P2Distance == p2Distance && i.P3Distance == p3Distance && i.P3BreakageDistance == p3BreakageDistance && i.BreakTheTrendByCS == breakTheTrendByCS && i.P123CalculateOn == p123CalculateOn, i => { i.TrendSize = trendSize; i.Phase4Level = phase4Level; i.Phase5Level = phase5Level; i.P2ValidationMethod = validationMethod; i.P2Distance = p2Distance; i.P3Distance = p3Distance; i.P3BreakageDistance = p3BreakageDistance; i.BreakTheTrendByCS = breakTheTrendByCS; i.P123CalculateOn = p123CalculateOn; });
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MarketPhasesPro MarketPhasesPro(int trendSize, P123ProValidationMethod validationMethod, double p2Distance, double p3Distance, double p3BreakageDistance, bool breakTheTrendByCS)
        {
            // This shape has no phase levels and no calculate-on value. Unlike the overload above,
            // it goes through the lead indicator.
            return GetEmptyIndicator().MarketPhasesPro(trendSize, validationMethod, p2Distance, p3Distance, p3BreakageDistance, breakTheTrendByCS);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MarketPhasesPro MarketPhasesPro(IDataSeries input, int trendSize, P123ProValidationMethod validationMethod, double p2Distance, double p3Distance, double p3BreakageDistance, bool breakTheTrendByCS)
        {
            // input is prepended to the six-setting shape, which is also routed through the lead
            // indicator.
            return GetEmptyIndicator().MarketPhasesPro(input, trendSize, validationMethod, p2Distance, p3Distance, p3BreakageDistance, breakTheTrendByCS);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MarketPhasesPro MarketPhasesPro(IDataSeries input, int trendSize, double phase4Level, double phase5Level, P123ProValidationMethod validationMethod, double p2Distance, double p3Distance, double p3BreakageDistance, bool breakTheTrendByCS, P123ProCalculateOn p123CalculateOn)
        {
            // With input and phase levels, the request goes through the lead indicator, while the
            // no-series form with levels at the top calls the cache directly.
            return GetEmptyIndicator().MarketPhasesPro(input, trendSize, phase4Level, phase5Level, validationMethod, p2Distance, p3Distance, p3BreakageDistance, breakTheTrendByCS, p123CalculateOn);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ZigZag ZigZag(double zigZagValue, ZigZagType zigZagType, ZigZagLabel zigZagLabel, bool useHighLow)
        {
            // The double threshold comes first, then the type and label enums, then useHighLow.
            // ZigZag(0.5, t, l, true) passes 0.5 and asks for high/low values to be used.
            return GetEmptyIndicator().ZigZag(zigZagValue, zigZagType, zigZagLabel, useHighLow);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ZigZag ZigZag(IDataSeries input, double zigZagValue, ZigZagType zigZagType, ZigZagLabel zigZagLabel, bool useHighLow)
        {
            // input is prepended to the four settings.
            return GetEmptyIndicator().ZigZag(input, zigZagValue, zigZagType, zigZagLabel, useHighLow);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DailyQuoteMoves DailyQuoteMoves()
        {
            // This overload takes no settings and always makes the same request.
            return GetEmptyIndicator().DailyQuoteMoves();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DailyQuoteMoves DailyQuoteMoves(IDataSeries input)
        {
            // input is the only argument.
            return GetEmptyIndicator().DailyQuoteMoves(input);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PercentEnvelopes PercentEnvelopes(double percent)
        {
            // percent is a double passed through as given.
            return GetEmptyIndicator().PercentEnvelopes(percent);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PercentEnvelopes PercentEnvelopes(ValbeZa.Plugins.IDataSeries input, double percent)
        {
            // The input type is written with its namespace here, and it is forwarded together with
            // percent.
            return GetEmptyIndicator().PercentEnvelopes(input, percent);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public AcceleratorOscillator AcceleratorOscillator(int lowerPeriod, int higherPeriod, int period)
        {
            // The order is lowerPeriod, higherPeriod, then period. AcceleratorOscillator(5, 34, 5)
            // passes lower 5, higher 34 and period 5.
            return GetEmptyIndicator().AcceleratorOscillator(lowerPeriod, higherPeriod, period);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public AcceleratorOscillator AcceleratorOscillator(IDataSeries input, int lowerPeriod, int higherPeriod, int period)
        {
            // input comes first, then the same three periods.
            return GetEmptyIndicator().AcceleratorOscillator(input, lowerPeriod, higherPeriod, period);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ClimacticDistance ClimacticDistance(int period, int thresholdPercent, Color climacticColor)
        {
            // period and thresholdPercent are ints, followed by a Color. ClimacticDistance(20, 50,
            // c) binds here because of the third argument.
            return GetEmptyIndicator().ClimacticDistance(period, thresholdPercent, climacticColor);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ClimacticDistance ClimacticDistance(IDataSeries input, int period, int thresholdPercent, Color climacticColor)
        {
            // input is prepended to period, thresholdPercent and the colour.
            return GetEmptyIndicator().ClimacticDistance(input, period, thresholdPercent, climacticColor);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ClimacticDistance ClimacticDistance(int sMAPeriod, int thresholdPercent)
        {
            // This is the two-int form: ClimacticDistance(20, 50) binds here. thresholdPercent is
            // an int, so a fractional percentage cannot be given.
            return GetEmptyIndicator().ClimacticDistance(sMAPeriod, thresholdPercent);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ClimacticDistance ClimacticDistance(IDataSeries input, int sMAPeriod, int thresholdPercent)
        {
            // input precedes sMAPeriod and thresholdPercent.
            return GetEmptyIndicator().ClimacticDistance(input, sMAPeriod, thresholdPercent);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LocationPointFreeRide FreeRide(LocationPointFreeRide.FreeRideDirection direction, double rangeMultiplier, int tfNumber, bool checkBBWidth, int tfsAboveCurrent)
        {
            // The entry point is named FreeRide, although it returns LocationPointFreeRide. Its
            // direction enum is nested in that type, and the five settings are forwarded in order.
            return GetEmptyIndicator().FreeRide(direction, rangeMultiplier, tfNumber, checkBBWidth, tfsAboveCurrent);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LocationPointFreeRide FreeRide(IDataSeries input, LocationPointFreeRide.FreeRideDirection direction, double rangeMultiplier, int tfNumber, bool checkBBWidth, int tfsAboveCurrent)
        {
            // input is prepended to direction, rangeMultiplier, tfNumber, checkBBWidth and
            // tfsAboveCurrent.
            return GetEmptyIndicator().FreeRide(input, direction, rangeMultiplier, tfNumber, checkBBWidth, tfsAboveCurrent);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LocationPointHeatmap LP_Heatmap(int barsLookBack, bool isExponential)
        {
            // This method calls the cache directly on InSeries. A candidate must match both
            // BarsLookBack and IsExponential, and the action assigns both, so a candidate set to
            // 50 and false fails a request for 50 and true.
            return CachedCalculationUnits.GetCachedIndicator<LocationPointHeatmap>(InSeries, i => i.BarsLookBack == barsLookBack && i.IsExponential == isExponential, i => { i.BarsLookBack = barsLookBack; i.IsExponential = isExponential; });
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LocationPointHeatmap LP_Heatmap(IDataSeries input, int barsLookBack, bool isExponential)
        {
            // The test and action are the same as in the overload above, over input instead of
            // InSeries.
            return CachedCalculationUnits.GetCachedIndicator<LocationPointHeatmap>(input, i => i.BarsLookBack == barsLookBack && i.IsExponential == isExponential, i => { i.BarsLookBack = barsLookBack; i.IsExponential = isExponential; });
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ValbeZa.Custom.Indicators.OptionListener OptionListener(OptionUpdateType update, OptionType optionType, double strike, string expiry)
        {
            // The return type's namespace is not among the using directives, so it is spelled out.
            // strike and expiry are forwarded as given, and nothing here parses or checks the
            // expiry string.
            return GetEmptyIndicator().OptionListener(update, optionType, strike, expiry);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ValbeZa.Custom.Indicators.OptionListener OptionListener(IDataSeries input, OptionUpdateType update, OptionType optionType, double strike, string expiry)
        {
            // input is prepended to the update type, option type, strike and expiry.
            return GetEmptyIndicator().OptionListener(input, update, optionType, strike, expiry);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ValbeZa.Custom.Indicators.OptionMultilineListener OptionMultilineListener(OptionType optionType, double strike, string expiry)
        {
            // The return type is written in full because its namespace is not imported.
            // optionType, strike and expiry pass through untouched.
            return GetEmptyIndicator().OptionMultilineListener(optionType, strike, expiry);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ValbeZa.Custom.Indicators.OptionMultilineListener OptionMultilineListener(IDataSeries input, OptionType optionType, double strike, string expiry)
        {
            // input precedes optionType, strike and expiry.
            return GetEmptyIndicator().OptionMultilineListener(input, optionType, strike, expiry);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ValmeTor.Base.Indicators.SupportResistanceAreas SupportResistanceAreas(int sensibilityFactor, double ATRRangeFactor, int levels, Color colorHigherHigh, Color colorHigherLow, Color colorLowerHigh, Color colorLowerLow, int opacity)
        {
            // The return type's namespace is not imported, hence the full name. Four colours
            // follow the three numeric settings, and opacity is an int passed on without range
            // checks.
            return GetEmptyIndicator().SupportResistanceAreas(sensibilityFactor, ATRRangeFactor, levels, colorHigherHigh, colorHigherLow, colorLowerHigh, colorLowerLow, opacity);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ValmeTor.Base.Indicators.SupportResistanceAreas SupportResistanceAreas(IDataSeries input, int sensibilityFactor, double ATRRangeFactor, int levels, Color colorHigherHigh, Color colorHigherLow, Color colorLowerHigh, Color colorLowerLow, int opacity)
        {
            // input is prepended, and all eight settings keep their order.
            return GetEmptyIndicator().SupportResistanceAreas(input, sensibilityFactor, ATRRangeFactor, levels, colorHigherHigh, colorHigherLow, colorLowerHigh, colorLowerLow, opacity);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public HNDProbability HNDProbability(IDataSeries input, int period)
        {
            // In this class the explicit-series overload is listed first. input and period are
            // forwarded in order.
            return GetEmptyIndicator().HNDProbability(input, period);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public HNDProbability HNDProbability(int period)
        {
            // period alone is forwarded, through the lead indicator's own series.
            return GetEmptyIndicator().HNDProbability(period);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public HoldNDays HoldNDays(IDataSeries input, int period, bool showProbability)
        {
            // input comes first, then period and the showProbability flag.
            return GetEmptyIndicator().HoldNDays(input, period, showProbability);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public HoldNDays HoldNDays(int period, bool showProbability)
        {
            // period and showProbability pass through unchanged. HoldNDays(5, true) asks for 5
            // with the probability shown.
            return GetEmptyIndicator().HoldNDays(period, showProbability);
        }
        #endregion
    }
}
