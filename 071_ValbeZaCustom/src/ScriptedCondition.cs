using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Custom;
using ValbeZa.Plugins;
using ValbeZa.UserCode;
using ValbeZa.Helper;
using ValbeZa.Plugins.Broker.DAL;
using ValbeZa.Plugins.Broker;
using ValbeZa.Text;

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
        /// the same way. Every entry point here returns null, so a caller must check the result
        /// before reading any series from it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public RangeIndicator RangeIndicator(int period)
        {
            return null;
        }

        /// <summary>
        /// Each indicator comes as a pair. The form without a series uses the condition's default
        /// input, and this form takes the series explicitly. Keep the parameters after the input in
        /// the same order in both forms so that callers can switch between them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public RangeIndicator RangeIndicator(IDataSeries input, int period)
        {
            return null;
        }

        /// <summary>
        /// The second instrument is passed as an IInstrument, so no price series stands in for it.
        /// In the shown body, a null instrument is never checked.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public RelativePerformance RelativePerformance(IInstrument relativeInstrument)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public RelativePerformance RelativePerformance(IDataSeries input, IInstrument relativeInstrument)
        {
            return null;
        }
        #endregion
        /// <summary>
        /// Nothing in this class assigns this field, so it stays null.
        /// </summary>
        private EmptyIndicator EmptyIndicatorInternal;

        /// <summary>
        /// This helper is private and returns null. No member shown here calls it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private EmptyIndicator GetEmptyIndicator()
        {
            return null;
        }

        #region Properties
        /// <summary>
        /// This field backs Priority. Nothing in this class writes it, so it keeps the default
        /// value of ConditionPriority.
        /// </summary>
        private ConditionPriority priorityInternal;

        /// <summary>
        /// The getter and setter are both marked NoInlining, to match the indicator entry points.
        /// </summary>
        public ConditionPriority Priority
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // This returns the backing field as it stands, which is its default value because
                // no code here assigns it.
                return priorityInternal;
            }
            // The setter body is empty, so an assigned value is discarded and the getter does not
            // return it.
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
        /// <summary>
        /// The pair with and without a series applies here as above. The period is passed through
        /// unchecked, so zero or a negative value is not rejected in this class.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public StdDev StdDev(int period)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public StdDev StdDev(IDataSeries input, int period)
        {
            return null;
        }

        /// <summary>
        /// numStdDev comes before period in both Bollinger forms. Reordering them would silently
        /// swap a double and an int only where an implicit conversion allows it, so keep the order
        /// fixed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Bollinger Bollinger(double numStdDev, int period)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Bollinger Bollinger(IDataSeries input, double numStdDev, int period)
        {
            return null;
        }

        /// <summary>
        /// This default value is compiled into each call site. Callers that omit calculationMode
        /// keep Eod until they are recompiled, even if this default changes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PriorDayOHLC PriorDayOHLC(PriorDayOHLC.CalcMode calculationMode = ValbeZa.UserCode.PriorDayOHLC.CalcMode.Eod)
        {
            return null;
        }

        /// <summary>
        /// The default here must stay equal to the one on the form without a series. Otherwise the
        /// same call gives different modes depending on whether an input is passed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PriorDayOHLC PriorDayOHLC(IDataSeries input, PriorDayOHLC.CalcMode calculationMode = ValbeZa.UserCode.PriorDayOHLC.CalcMode.Eod)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CurrentDayOHL CurrentDayOHL()
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CurrentDayOHL CurrentDayOHL(IDataSeries input)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ATR ATR(int period)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ATR ATR(IDataSeries input, int period)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public SMA SMA(int period)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public SMA SMA(IDataSeries input, int period)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public EMA EMA(int period)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public EMA EMA(IDataSeries input, int period)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Swing Swing(int strength)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Swing Swing(IDataSeries input, int strength)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ADX ADX(int period)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ADX ADX(IDataSeries input, int period)
        {
            return null;
        }
        #endregion





        #region Indicator functions
        /// <summary>
        /// maType defaults to SMA and is baked into callers at compile time, the same as every
        /// optional parameter in C#. Keep the two KeltnerChannel defaults identical.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public KeltnerChannel KeltnerChannel(double offsetMultiplier, int period, KeltnerChannelMaType maType = KeltnerChannelMaType.SMA)
        {
            return null;
        }

        /// <summary>
        /// This form has the same default as the one above. offsetMultiplier comes before period
        /// here as well.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public KeltnerChannel KeltnerChannel(IDataSeries input, double offsetMultiplier, int period, KeltnerChannelMaType maType = KeltnerChannelMaType.SMA)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LinReg LinReg(int period)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LinReg LinReg(IDataSeries input, int period)
        {
            return null;
        }

        /// <summary>
        /// RSI takes both period and smooth and has no one-argument form. Callers must supply
        /// smooth explicitly.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public RSI RSI(int period, int smooth)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public RSI RSI(IDataSeries input, int period, int smooth)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public VWAP VWAP()
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public VWAP VWAP(IDataSeries input)
        {
            return null;
        }

        /// <summary>
        /// The argument order is periodD, then periodK, then smooth, with D before K. Since all
        /// three are ints, a swapped call still compiles, so the names are the only guard against a
        /// mix-up.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Stochastics Stochastics(int periodD, int periodK, int smooth)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Stochastics Stochastics(IDataSeries input, int periodD, int periodK, int smooth)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Darvas Darvas()
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Darvas Darvas(IDataSeries input)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Range Range()
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Range Range(IDataSeries input)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Momentum Momentum(int period)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Momentum Momentum(IDataSeries input, int period)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ADL ADL()
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ADL ADL(IDataSeries input)
        {
            return null;
        }

        /// <summary>
        /// ADXR puts interval before period. Both are ints, so the order is not checked by the
        /// compiler.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ADXR ADXR(int interval, int period)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ADXR ADXR(IDataSeries input, int interval, int period)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public APZ APZ(double bandPct, int period)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public APZ APZ(IDataSeries input, double bandPct, int period)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Aroon Aroon(int period)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Aroon Aroon(IDataSeries input, int period)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public AroonOscillator AroonOscillator(int period)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public AroonOscillator AroonOscillator(IDataSeries input, int period)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public BOP BOP(int smooth)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public BOP BOP(IDataSeries input, int smooth)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public BuySellPressure BuySellPressure()
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public BuySellPressure BuySellPressure(IDataSeries input)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public BuySellVolume BuySellVolume()
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public BuySellVolume BuySellVolume(IDataSeries input)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CCI CCI(int period)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CCI CCI(IDataSeries input, int period)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ChaikinMoneyFlow ChaikinMoneyFlow(int period)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ChaikinMoneyFlow ChaikinMoneyFlow(IDataSeries input, int period)
        {
            return null;
        }

        /// <summary>
        /// fast comes before slow. Both are ints, so passing them the other way round compiles
        /// without error.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ChaikinOscillator ChaikinOscillator(int fast, int slow)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ChaikinOscillator ChaikinOscillator(IDataSeries input, int fast, int slow)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CMO CMO(int period)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CMO CMO(IDataSeries input, int period)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ConstantLines ConstantLines(double line1Value, double line2Value, double line3Value, double line4Value)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ConstantLines ConstantLines(IDataSeries input, double line1Value, double line2Value, double line3Value, double line4Value)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DM DM(int period)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DM DM(IDataSeries input, int period)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DMI DMI(int period)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DMI DMI(IDataSeries input, int period)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DMIndex DMIndex(int smooth)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DMIndex DMIndex(IDataSeries input, int smooth)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DonchianChannel DonchianChannel(int period)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DonchianChannel DonchianChannel(IDataSeries input, int period)
        {
            return null;
        }

        /// <summary>
        /// Only the form with an explicit series accepts a DonchianChannelMode. There is no way to
        /// give a mode while relying on the default input.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DonchianChannel DonchianChannel(IDataSeries input, int period, DonchianChannelMode mode)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public EaseOfMovement EaseOfMovement(int smoothing, int volumeDivisor)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public EaseOfMovement EaseOfMovement(IDataSeries input, int smoothing, int volumeDivisor)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public FisherTransform FisherTransform(int period)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public FisherTransform FisherTransform(IDataSeries input, int period)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TSF TSF(int forecast, int period)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TSF TSF(IDataSeries input, int forecast, int period)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public FOSC FOSC(int period)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public FOSC FOSC(IDataSeries input, int period)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public WMA WMA(int period)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public WMA WMA(IDataSeries input, int period)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public HMA HMA(int period)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public HMA HMA(IDataSeries input, int period)
        {
            return null;
        }

        /// <summary>
        /// KAMA orders its arguments as fast, period, slow, with period in the middle. This differs
        /// from MACD and PPO, which use fast, slow, smooth.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public KAMA KAMA(int fast, int period, int slow)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public KAMA KAMA(IDataSeries input, int fast, int period, int slow)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public KeyReversalDown KeyReversalDown(int period)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public KeyReversalDown KeyReversalDown(IDataSeries input, int period)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public KeyReversalUp KeyReversalUp(int period)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public KeyReversalUp KeyReversalUp(IDataSeries input, int period)
        {
            return null;
        }

        /// <summary>
        /// MACD, PPO and PriceOscillator share the order fast, slow, smooth. Keep them aligned.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MACD MACD(int fast, int slow, int smooth)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MACD MACD(IDataSeries input, int fast, int slow, int smooth)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MAMA MAMA(double fastLimit, double slowLimit)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MAMA MAMA(IDataSeries input, double fastLimit, double slowLimit)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MFI MFI(int period)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MFI MFI(IDataSeries input, int period)
        {
            return null;
        }

        /// <summary>
        /// The three flags are independent bools after barCount. Positional calls are easy to
        /// misorder, so named arguments read more safely at call sites.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public NBarsDown NBarsDown(int barCount, bool barDown, bool lowerHigh, bool lowerLow)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public NBarsDown NBarsDown(IDataSeries input, int barCount, bool barDown, bool lowerHigh, bool lowerLow)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public NBarsUp NBarsUp(int barCount, bool barUp, bool higherHigh, bool higherLow)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public NBarsUp NBarsUp(IDataSeries input, int barCount, bool barUp, bool higherHigh, bool higherLow)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public OBV OBV()
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public OBV OBV(IDataSeries input)
        {
            return null;
        }

        /// <summary>
        /// The three doubles are acceleration, accelerationMax and accelerationStep, in that order.
        /// A positional call cannot be told apart by type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ParabolicSAR ParabolicSAR(double acceleration, double accelerationMax, double accelerationStep)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ParabolicSAR ParabolicSAR(IDataSeries input, double acceleration, double accelerationMax, double accelerationStep)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PPO PPO(int fast, int slow, int smooth)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PPO PPO(IDataSeries input, int fast, int slow, int smooth)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PriceAlert PriceAlert(double price, bool showTriggerLine)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PriceAlert PriceAlert(IDataSeries input, double price, bool showTriggerLine)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PriceOscillator PriceOscillator(int fast, int slow, int smooth)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PriceOscillator PriceOscillator(IDataSeries input, int fast, int slow, int smooth)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public RIND RIND(int periodQ, int smooth)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public RIND RIND(IDataSeries input, int periodQ, int smooth)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ROC ROC(int period)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ROC ROC(IDataSeries input, int period)
        {
            return null;
        }

        /// <summary>
        /// The parameter names eMA1 and eMA2 set the names callers use with named arguments.
        /// Renaming them breaks those callers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public RSS RSS(int eMA1, int eMA2, int length)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public RSS RSS(IDataSeries input, int eMA1, int eMA2, int length)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public RVI RVI(int period)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public RVI RVI(IDataSeries input, int period)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public StdError StdError(int period)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public StdError StdError(IDataSeries input, int period)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public StochasticsFast StochasticsFast(int periodD, int periodK)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public StochasticsFast StochasticsFast(IDataSeries input, int periodD, int periodK)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public StochRSI StochRSI(int period)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public StochRSI StochRSI(IDataSeries input, int period)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TEMA TEMA(int period)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TEMA TEMA(IDataSeries input, int period)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TMA TMA(int period)
        {
            return null;
        }

        /// <summary>
        /// This overload takes the concrete DataSeries rather than IDataSeries, unlike the other
        /// forms that take a series. A value typed only as IDataSeries will not bind to it without
        /// a cast.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TMA TMA(DataSeries input, int period)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TRIX TRIX(int period, int signalPeriod)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TRIX TRIX(IDataSeries input, int period, int signalPeriod)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TSI TSI(int fast, int slow)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TSI TSI(IDataSeries input, int fast, int slow)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public UltimateOscillator UltimateOscillator(int fast, int intermediate, int slow)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public UltimateOscillator UltimateOscillator(IDataSeries input, int fast, int intermediate, int slow)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public VMA VMA(int period, int volatilityPeriod)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public VMA VMA(IDataSeries input, int period, int volatilityPeriod)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public VOL VOL()
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public VOL VOL(IDataSeries input)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public VOLMA VOLMA(int period)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public VOLMA VOLMA(IDataSeries input, int period)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public VolumeOscillator VolumeOscillator(int fast, int slow)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public VolumeOscillator VolumeOscillator(IDataSeries input, int fast, int slow)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public VolumeUpDown VolumeUpDown()
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public VolumeUpDown VolumeUpDown(IDataSeries input)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public VROC VROC(int period, int smooth)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public VROC VROC(IDataSeries input, int period, int smooth)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public VWMA VWMA(int period)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public VWMA VWMA(IDataSeries input, int period)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public WilliamsR WilliamsR(int period)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public WilliamsR WilliamsR(IDataSeries input, int period)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PivotPoints PivotPoints(PivotPointsMode mode, PivotPointsRange range = PivotPointsRange.Day)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PivotPoints PivotPoints(IDataSeries input, PivotPointsMode mode, PivotPointsRange range = PivotPointsRange.Day)
        {
            return null;
        }

        /// <summary>
        /// This form names its deviation stdDev. The four-argument form calls it numStdDev, so
        /// named-argument callers must use the name that belongs to the overload they call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public BBWidth BBWidth(double stdDev, int period)
        {
            return null;
        }

        /// <summary>
        /// The four-argument form exists only in this version without a series and in the full
        /// version with one. average and divider cannot be given without both leading arguments.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public BBWidth BBWidth(double numStdDev, int period, int average, double divider)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public BBWidth BBWidth(IDataSeries input, double stdDev, int period)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public BBWidth BBWidth(IDataSeries input, double numStdDev, int period, int average, double divider)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public BBBreakOutSpeed BBBreakOutSpeed(double bandsDeviation, int bandsPeriod, int signalSize)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public BBBreakOutSpeed BBBreakOutSpeed(IDataSeries input, double bandsDeviation, int bandsPeriod, int signalSize)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public BollingerPercentB BollingerPercentB(double stdDev, int period)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public BollingerPercentB BollingerPercentB(IDataSeries input, double stdDev, int period)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public OutsideBar OutsideBar()
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public OutsideBar OutsideBar(IDataSeries input)
        {
            return null;
        }

        /// <summary>
        /// DoubleStochastics offers 1, 3 and 4 argument forms without a series but only the full
        /// form with one. The shorter forms cannot take an explicit input.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DoubleStochastics DoubleStochastics(int period, DoubleStochasticsMode mode, int eMAPeriod1, int eMAPeriod2)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DoubleStochastics DoubleStochastics(int period)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DoubleStochastics DoubleStochastics(int period, DoubleStochasticsMode mode, int eMAPeriod1)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DoubleStochastics DoubleStochastics(IDataSeries input, int period, DoubleStochasticsMode mode, int eMAPeriod1, int eMAPeriod2)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public RSL RSL(int period)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public RSL RSL(IDataSeries input, int period)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PriorDayOHLCext PriorDayOHLCext(bool includeWeekend)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PriorDayOHLCext PriorDayOHLCext(IDataSeries input, bool includeWeekend)
        {
            return null;
        }

        /// <summary>
        /// daysAgo is passed through unchecked. A negative or zero value is not rejected here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DailyPerformance DailyPerformance(DailyPerformanceReference reference, DailyPerformanceCalculationMode mode, int daysAgo)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DailyPerformance DailyPerformance(IDataSeries input, DailyPerformanceReference reference, DailyPerformanceCalculationMode mode, int daysAgo)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ChaikinVolatility ChaikinVolatility(int period)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ChaikinVolatility ChaikinVolatility(IDataSeries input, int period)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DEMA DEMA(int period)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DEMA DEMA(IDataSeries input, int period)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public HilbertTransform HilbertTransform(int wMAPeriods)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public HilbertTransform HilbertTransform(IDataSeries input, int wMAPeriods)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public HomodyneDiscriminator HomodyneDiscriminator()
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public HomodyneDiscriminator HomodyneDiscriminator(IDataSeries input)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LinRegIntercept LinRegIntercept(int period)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LinRegIntercept LinRegIntercept(IDataSeries input, int period)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LinRegSlope LinRegSlope(int period)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LinRegSlope LinRegSlope(IDataSeries input, int period)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public RSquared RSquared(int period)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public RSquared RSquared(IDataSeries input, int period)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public SMMA SMMA(int period)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public SMMA SMMA(IDataSeries input, int period)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public SuperTrend SuperTrend(SuperTrendMAType maType, SuperTrendMode stMode, int length, double multiplier, int smooth)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public SuperTrend SuperTrend(IDataSeries input, SuperTrendMAType maType, SuperTrendMode stMode, int length, double multiplier, int smooth)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public T3 T3(int period, int tCount, double vFactor)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public T3 T3(IDataSeries input, int period, int tCount, double vFactor)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public IchimokuCloud IchimokuCloud(int periodFast, int periodMedium, int periodSlow)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public IchimokuCloud IchimokuCloud(IDataSeries input, int periodFast, int periodMedium, int periodSlow)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MAEnvelopes MAEnvelopes(MAEnvelopesMAType mAType, int period, double envelopePercentage)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MAEnvelopes MAEnvelopes(IDataSeries input, MAEnvelopesMAType mAType, int period, double envelopePercentage)
        {
            return null;
        }

        /// <summary>
        /// daysAgo is passed through as given. This class adds no range check.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public GetDayBar GetDayBar(int daysAgo)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public GetDayBar GetDayBar(IDataSeries input, int daysAgo)
        {
            return null;
        }

        /// <summary>
        /// This entry point takes drawing values, a Font and a Color, as well as the calculation
        /// settings. The Font is a reference type, and nothing here copies or disposes it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TickCounter TickCounter(TickCounterUpDown upDown, TickCounterAbsPercent absPercent, System.Drawing.Font textFont, System.Drawing.Color textColor)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TickCounter TickCounter(IDataSeries input, TickCounterUpDown upDown, TickCounterAbsPercent absPercent, System.Drawing.Font textFont, System.Drawing.Color textColor)
        {
            return null;
        }

        /// <summary>
        /// InsideBarsMT has a form with no arguments and a form with a tolerance. Only the
        /// tolerance form has a matching overload that takes a series.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public InsideBarsMT InsideBarsMT()
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public InsideBarsMT InsideBarsMT(InsideBarsMTToleranceUnit toleranceUnit, int toleranceValue)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public InsideBarsMT InsideBarsMT(IDataSeries input, InsideBarsMTToleranceUnit toleranceUnit, int toleranceValue)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public P123 P123(int trendSize)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public P123 P123(IDataSeries input, int trendSize)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public P123Adv P123Adv(int trendSize)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public P123Adv P123Adv(IDataSeries input, int trendSize)
        {
            return null;
        }

        /// <summary>
        /// The P123Pro overloads grow by appending validationMethod, breakTheTrendByCS and then the
        /// two CalculateOn values. Adding a new parameter in the middle would make existing
        /// positional calls bind differently.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public P123Pro P123Pro(int trendSize, int breakageP2, P123ProInfo extInfo, double p2Distance, double p3Distance, double p3BreakageDistance)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public P123Pro P123Pro(IDataSeries input, int trendSize, int breakageP2, P123ProInfo extInfo, double p2Distance, double p3Distance, double p3BreakageDistance)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public P123Pro P123Pro(int trendSize, int breakageP2, P123ProInfo extInfo, P123ProValidationMethod validationMethod, double p2Distance, double p3Distance, double p3BreakageDistance, bool breakTheTrendByCS)
        {
            return null;
        }

        /// <summary>
        /// The first of the two P123ProCalculateOn values applies to the pattern itself and the
        /// second to the breakout. They share a type, so swapping them compiles without error.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public P123Pro P123Pro(IDataSeries input, int trendSize, int breakageP2, P123ProInfo extInfo, P123ProValidationMethod validationMethod, double p2Distance, double p3Distance, double p3BreakageDistance, bool breakTheTrendByCS, P123ProCalculateOn p123ProCalculateOn, P123ProCalculateOn breakOutCalculateOn)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public P123Pro P123Pro(IDataSeries input, int trendSize, int breakageP2, P123ProInfo extInfo, P123ProValidationMethod validationMethod, double p2Distance, double p3Distance, double p3BreakageDistance, bool breakTheTrendByCS)
        {
            return null;
        }

        /// <summary>
        /// necessaryDataSeries is a nested type of P123Pro. The overloads that take it put it right
        /// after trendSize and before breakageP2.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public P123Pro P123Pro(int trendSize, P123Pro.P123ProNecessaryDataSeries necessaryDataSeries, int breakageP2, P123ProInfo extInfo, P123ProValidationMethod validationMethod, double p2Distance, double p3Distance, double p3BreakageDistance, bool breakTheTrendByCS)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public P123Pro P123Pro(IDataSeries input, int trendSize, P123Pro.P123ProNecessaryDataSeries necessaryDataSeries, int breakageP2, P123ProInfo extInfo, P123ProValidationMethod validationMethod, double p2Distance, double p3Distance, double p3BreakageDistance, bool breakTheTrendByCS)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public P123Pro P123Pro(int trendSize, P123Pro.P123ProNecessaryDataSeries necessaryDataSeries, int breakageP2, P123ProInfo extInfo, P123ProValidationMethod validationMethod, double p2Distance, double p3Distance, double p3BreakageDistance, bool breakTheTrendByCS, P123ProCalculateOn p123ProCalculateOn, P123ProCalculateOn breakOutCalculateOn)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public P123Pro P123Pro(IDataSeries input, int trendSize, P123Pro.P123ProNecessaryDataSeries necessaryDataSeries, int breakageP2, P123ProInfo extInfo, P123ProValidationMethod validationMethod, double p2Distance, double p3Distance, double p3BreakageDistance, bool breakTheTrendByCS, P123ProCalculateOn p123ProCalculateOn, P123ProCalculateOn breakOutCalculateOn)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ReversalBars ReversalBars()
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ReversalBars ReversalBars(IDataSeries input)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MIN MIN(int period)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MIN MIN(IDataSeries input, int period)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MAX MAX(int period)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MAX MAX(IDataSeries input, int period)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MarketPhases MarketPhases(int trendSize)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MarketPhases MarketPhases(IDataSeries input, int trendSize)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MarketPhasesAdv MarketPhasesAdv(int trendSize)
        {
            return null;
        }

        /// <summary>
        /// phase4Level and phase5Level are both doubles in a fixed order. Keep them in the same
        /// position in the MarketPhasesPro forms.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MarketPhasesAdv MarketPhasesAdv(int trendSize, double phase4Level, double phase5Level)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MarketPhasesAdv MarketPhasesAdv(IDataSeries input, int trendSize)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MarketPhasesAdv MarketPhasesAdv(IDataSeries input, int trendSize, double phase4Level, double phase5Level)
        {
            return null;
        }

        /// <summary>
        /// This form adds the phase levels and a single p123CalculateOn. There is no separate
        /// breakout setting, unlike the longest P123Pro forms.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MarketPhasesPro MarketPhasesPro(int trendSize, double phase4Level, double phase5Level, P123ProValidationMethod validationMethod, double p2Distance, double p3Distance, double p3BreakageDistance, bool breakTheTrendByCS, P123ProCalculateOn p123CalculateOn)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MarketPhasesPro MarketPhasesPro(int trendSize, P123ProValidationMethod validationMethod, double p2Distance, double p3Distance, double p3BreakageDistance, bool breakTheTrendByCS)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MarketPhasesPro MarketPhasesPro(IDataSeries input, int trendSize, P123ProValidationMethod validationMethod, double p2Distance, double p3Distance, double p3BreakageDistance, bool breakTheTrendByCS)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MarketPhasesPro MarketPhasesPro(IDataSeries input, int trendSize, double phase4Level, double phase5Level, P123ProValidationMethod validationMethod, double p2Distance, double p3Distance, double p3BreakageDistance, bool breakTheTrendByCS, P123ProCalculateOn p123CalculateOn)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ZigZag ZigZag(double zigZagValue, ZigZagType zigZagType, ZigZagLabel zigZagLabel, bool useHighLow)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ZigZag ZigZag(IDataSeries input, double zigZagValue, ZigZagType zigZagType, ZigZagLabel zigZagLabel, bool useHighLow)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DailyQuoteMoves DailyQuoteMoves()
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DailyQuoteMoves DailyQuoteMoves(IDataSeries input)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PercentEnvelopes PercentEnvelopes(double percent)
        {
            return null;
        }

        /// <summary>
        /// The series type is written with its full name here, while the other entry points use the
        /// name from the using directives. Both refer to the same type only if no other imported
        /// namespace declares an IDataSeries.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PercentEnvelopes PercentEnvelopes(ValbeZa.Plugins.IDataSeries input, double percent)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public AcceleratorOscillator AcceleratorOscillator(int lowerPeriod, int higherPeriod, int period)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public AcceleratorOscillator AcceleratorOscillator(IDataSeries input, int lowerPeriod, int higherPeriod, int period)
        {
            return null;
        }

        /// <summary>
        /// ClimacticDistance has two shapes. One uses period with a colour, and the other uses
        /// sMAPeriod without one. Named-argument callers must use the parameter name of the shape
        /// they mean.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ClimacticDistance ClimacticDistance(int period, int thresholdPercent, Color climacticColor)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ClimacticDistance ClimacticDistance(IDataSeries input, int period, int thresholdPercent, Color climacticColor)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ClimacticDistance ClimacticDistance(int sMAPeriod, int thresholdPercent)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ClimacticDistance ClimacticDistance(IDataSeries input, int sMAPeriod, int thresholdPercent)
        {
            return null;
        }

        /// <summary>
        /// The method name FreeRide differs from the type it returns. Callers and any lookup by
        /// name must use FreeRide.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LocationPointFreeRide FreeRide(LocationPointFreeRide.FreeRideDirection direction, double rangeMultiplier, int tfNumber, bool checkBBWidth, int tfsAboveCurrent)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LocationPointFreeRide FreeRide(IDataSeries input, LocationPointFreeRide.FreeRideDirection direction, double rangeMultiplier, int tfNumber, bool checkBBWidth, int tfsAboveCurrent)
        {
            return null;
        }

        /// <summary>
        /// The same applies to LP_Heatmap, whose name does not match its return type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LocationPointHeatmap LP_Heatmap(int barsLookBack, bool isExponential)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LocationPointHeatmap LP_Heatmap(IDataSeries input, int barsLookBack, bool isExponential)
        {
            return null;
        }

        /// <summary>
        /// expiry is passed as a string. This class does no parsing or format check on it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ValbeZa.Custom.Indicators.OptionListener OptionListener(OptionUpdateType update, OptionType optionType, double strike, string expiry)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ValbeZa.Custom.Indicators.OptionListener OptionListener(IDataSeries input, OptionUpdateType update, OptionType optionType, double strike, string expiry)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ValbeZa.Custom.Indicators.OptionMultilineListener OptionMultilineListener(OptionType optionType, double strike, string expiry)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ValbeZa.Custom.Indicators.OptionMultilineListener OptionMultilineListener(IDataSeries input, OptionType optionType, double strike, string expiry)
        {
            return null;
        }

        /// <summary>
        /// ATRRangeFactor keeps its capitalised name, and named-argument callers must spell it the
        /// same way. This class does not check the range of opacity.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ValmeTor.Base.Indicators.SupportResistanceAreas SupportResistanceAreas(int sensibilityFactor, double ATRRangeFactor, int levels, Color colorHigherHigh, Color colorHigherLow, Color colorLowerHigh, Color colorLowerLow, int opacity)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ValmeTor.Base.Indicators.SupportResistanceAreas SupportResistanceAreas(IDataSeries input, int sensibilityFactor, double ATRRangeFactor, int levels, Color colorHigherHigh, Color colorHigherLow, Color colorLowerHigh, Color colorLowerLow, int opacity)
        {
            return null;
        }

        /// <summary>
        /// Here the form with a series comes first in the file. Overload resolution ignores
        /// declaration order, so the pair still behaves like the others.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public HNDProbability HNDProbability(IDataSeries input, int period)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public HNDProbability HNDProbability(int period)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public HoldNDays HoldNDays(IDataSeries input, int period, bool showProbability)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public HoldNDays HoldNDays(int period, bool showProbability)
        {
            return null;
        }
        #endregion
    }
}
