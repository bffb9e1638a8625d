namespace ValbeZa.Custom
{
    using ValbeZa.API;
    using ValbeZa.CommonResources;
    using ValbeZa.Custom.Indicators;
    using ValbeZa.Helper;
    using ValbeZa.Plugins;
    using ValbeZa.Plugins.Alerts;
    using ValbeZa.Plugins.Backtester;
    using ValbeZa.Plugins.Broker;
    using ValbeZa.Plugins.Indicators;
    using ValbeZa.Plugins.Indicators.Default;
    using ValbeZa.Plugins.Scripts;
    using ValbeZa.UserCode;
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
    /// without an explicit IDataSeries input. Every member shown returns default(T) and ignores its
    /// arguments, so a caller gets null for reference-type results and must not dereference them.
    /// </summary>
    public abstract class Column : ColumnBase
    {
        /// <summary>
        /// Nothing shown reads or writes this field, so it keeps its default value of null.
        /// </summary>
        private EmptyIndicator emptyIndicator;

        /// <summary>
        /// This property always returns null. It never reads emptyIndicator, so assigning that
        /// field has no effect through this property.
        /// </summary>
        private EmptyIndicator CachedIndicator
        {
            // NoInlining keeps the getter as its own call frame, so the JIT never folds the
            // constant null into callers.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }
        }

        /// <summary>
        /// The constructor is protected because the class is abstract; only derived columns can
        /// call it. It sets no state, so emptyIndicator stays null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected Column()
        {
        }

        /// <summary>
        /// Dispose releases nothing here. It also does not call base.Dispose, so anything
        /// ColumnBase would clean up in its own Dispose is not reached through this override.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Dispose()
        {
        }

        /// <summary>
        /// Returns default(StdDev), and period is not checked. A zero or negative period gives the
        /// same result as a valid one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public StdDev StdDev(int period)
        {
            return default(StdDev);
        }

        /// <summary>
        /// The input series is not read and not checked for null. The result is the same as the
        /// overload without input.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public StdDev StdDev(IDataSeries input, int period)
        {
            return default(StdDev);
        }

        /// <summary>
        /// Neither numStdDev nor period is validated. Passing NaN or a negative deviation still
        /// returns default(Bollinger).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Bollinger Bollinger(double numStdDev, int period)
        {
            return default(Bollinger);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Bollinger Bollinger(IDataSeries input, double numStdDev, int period)
        {
            return default(Bollinger);
        }

        /// <summary>
        /// The default argument CalcMode.Eod is compiled into each call site. Changing it here only
        /// affects callers after they are recompiled.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PriorDayOHLC PriorDayOHLC(PriorDayOHLC.CalcMode calculationMode = ValbeZa.Custom.PriorDayOHLC.CalcMode.Eod)
        {
            return default(PriorDayOHLC);
        }

        /// <summary>
        /// Same default-parameter rule as the overload above. The input series is not used.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PriorDayOHLC PriorDayOHLC(IDataSeries input, PriorDayOHLC.CalcMode calculationMode = ValbeZa.Custom.PriorDayOHLC.CalcMode.Eod)
        {
            return default(PriorDayOHLC);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CurrentDayOHL CurrentDayOHL()
        {
            return default(CurrentDayOHL);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CurrentDayOHL CurrentDayOHL(IDataSeries input)
        {
            return default(CurrentDayOHL);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ATR ATR(int period)
        {
            return default(ATR);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ATR ATR(IDataSeries input, int period)
        {
            return default(ATR);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SMA SMA(int period)
        {
            return default(SMA);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SMA SMA(IDataSeries input, int period)
        {
            return default(SMA);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public EMA EMA(int period)
        {
            return default(EMA);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public EMA EMA(IDataSeries input, int period)
        {
            return default(EMA);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Swing Swing(int strength)
        {
            return default(Swing);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Swing Swing(IDataSeries input, int strength)
        {
            return default(Swing);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ADX ADX(int period)
        {
            return default(ADX);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ADX ADX(IDataSeries input, int period)
        {
            return default(ADX);
        }

        /// <summary>
        /// maType defaults to KeltnerChannelMaType.SMA at the call site. The result does not depend
        /// on any argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public KeltnerChannel KeltnerChannel(double offsetMultiplier, int period, KeltnerChannelMaType maType = KeltnerChannelMaType.SMA)
        {
            return default(KeltnerChannel);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public KeltnerChannel KeltnerChannel(
            IDataSeries input,
            double offsetMultiplier,
            int period,
            KeltnerChannelMaType maType = KeltnerChannelMaType.SMA
        )
        {
            return default(KeltnerChannel);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public LinReg LinReg(int period)
        {
            return default(LinReg);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public LinReg LinReg(IDataSeries input, int period)
        {
            return default(LinReg);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RSI RSI(int period, int smooth)
        {
            return default(RSI);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RSI RSI(IDataSeries input, int period, int smooth)
        {
            return default(RSI);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Stochastics Stochastics(int periodD, int periodK, int smooth)
        {
            return default(Stochastics);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Stochastics Stochastics(IDataSeries input, int periodD, int periodK, int smooth)
        {
            return default(Stochastics);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Darvas Darvas()
        {
            return default(Darvas);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Darvas Darvas(IDataSeries input)
        {
            return default(Darvas);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Range Range()
        {
            return default(Range);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Range Range(IDataSeries input)
        {
            return default(Range);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Momentum Momentum(int period)
        {
            return default(Momentum);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Momentum Momentum(IDataSeries input, int period)
        {
            return default(Momentum);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ADL ADL()
        {
            return default(ADL);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ADL ADL(IDataSeries input)
        {
            return default(ADL);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ADXR ADXR(int interval, int period)
        {
            return default(ADXR);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ADXR ADXR(IDataSeries input, int interval, int period)
        {
            return default(ADXR);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public APZ APZ(double bandPct, int period)
        {
            return default(APZ);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public APZ APZ(IDataSeries input, double bandPct, int period)
        {
            return default(APZ);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Aroon Aroon(int period)
        {
            return default(Aroon);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Aroon Aroon(IDataSeries input, int period)
        {
            return default(Aroon);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public AroonOscillator AroonOscillator(int period)
        {
            return default(AroonOscillator);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public AroonOscillator AroonOscillator(IDataSeries input, int period)
        {
            return default(AroonOscillator);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public BOP BOP(int smooth)
        {
            return default(BOP);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public BOP BOP(IDataSeries input, int smooth)
        {
            return default(BOP);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public BuySellPressure BuySellPressure()
        {
            return default(BuySellPressure);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public BuySellPressure BuySellPressure(IDataSeries input)
        {
            return default(BuySellPressure);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public BuySellVolume BuySellVolume()
        {
            return default(BuySellVolume);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public BuySellVolume BuySellVolume(IDataSeries input)
        {
            return default(BuySellVolume);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CCI CCI(int period)
        {
            return default(CCI);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CCI CCI(IDataSeries input, int period)
        {
            return default(CCI);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ChaikinMoneyFlow ChaikinMoneyFlow(int period)
        {
            return default(ChaikinMoneyFlow);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ChaikinMoneyFlow ChaikinMoneyFlow(IDataSeries input, int period)
        {
            return default(ChaikinMoneyFlow);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ChaikinOscillator ChaikinOscillator(int fast, int slow)
        {
            return default(ChaikinOscillator);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ChaikinOscillator ChaikinOscillator(IDataSeries input, int fast, int slow)
        {
            return default(ChaikinOscillator);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CMO CMO(int period)
        {
            return default(CMO);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CMO CMO(IDataSeries input, int period)
        {
            return default(CMO);
        }

        /// <summary>
        /// The four line values are accepted but not stored. The result is always
        /// default(ConstantLines).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ConstantLines ConstantLines(double line1Value, double line2Value, double line3Value, double line4Value)
        {
            return default(ConstantLines);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ConstantLines ConstantLines(
            IDataSeries input,
            double line1Value,
            double line2Value,
            double line3Value,
            double line4Value
        )
        {
            return default(ConstantLines);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DM DM(int period)
        {
            return default(DM);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DM DM(IDataSeries input, int period)
        {
            return default(DM);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DMI DMI(int period)
        {
            return default(DMI);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DMI DMI(IDataSeries input, int period)
        {
            return default(DMI);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DMIndex DMIndex(int smooth)
        {
            return default(DMIndex);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DMIndex DMIndex(IDataSeries input, int smooth)
        {
            return default(DMIndex);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DonchianChannel DonchianChannel(int period)
        {
            return default(DonchianChannel);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DonchianChannel DonchianChannel(IDataSeries input, int period)
        {
            return default(DonchianChannel);
        }

        /// <summary>
        /// This is the only DonchianChannel overload that takes a mode, and it exists only in the
        /// input form. Callers without a series must use the two-argument overload, which has no
        /// mode.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DonchianChannel DonchianChannel(IDataSeries input, int period, DonchianChannelMode mode)
        {
            return default(DonchianChannel);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public EaseOfMovement EaseOfMovement(int smoothing, int volumeDivisor)
        {
            return default(EaseOfMovement);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public EaseOfMovement EaseOfMovement(IDataSeries input, int smoothing, int volumeDivisor)
        {
            return default(EaseOfMovement);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public FisherTransform FisherTransform(int period)
        {
            return default(FisherTransform);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public FisherTransform FisherTransform(IDataSeries input, int period)
        {
            return default(FisherTransform);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TSF TSF(int forecast, int period)
        {
            return default(TSF);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TSF TSF(IDataSeries input, int forecast, int period)
        {
            return default(TSF);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public FOSC FOSC(int period)
        {
            return default(FOSC);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public FOSC FOSC(IDataSeries input, int period)
        {
            return default(FOSC);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public WMA WMA(int period)
        {
            return default(WMA);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public WMA WMA(IDataSeries input, int period)
        {
            return default(WMA);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public HMA HMA(int period)
        {
            return default(HMA);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public HMA HMA(IDataSeries input, int period)
        {
            return default(HMA);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public KAMA KAMA(int fast, int period, int slow)
        {
            return default(KAMA);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public KAMA KAMA(IDataSeries input, int fast, int period, int slow)
        {
            return default(KAMA);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public KeyReversalDown KeyReversalDown(int period)
        {
            return default(KeyReversalDown);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public KeyReversalDown KeyReversalDown(IDataSeries input, int period)
        {
            return default(KeyReversalDown);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public KeyReversalDownAtEMA KeyReversalDownAtEMA(int period, int emaPeriod)
        {
            return default(KeyReversalDownAtEMA);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public KeyReversalDownAtEMA KeyReversalDownAtEMA(IDataSeries input, int period, int emaPeriod)
        {
            return default(KeyReversalDownAtEMA);
        }

        /// <summary>
        /// The parameter is named emaPeriod even though the method is the SMA variant. Either way
        /// it is not read.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public KeyReversalDownAtSMA KeyReversalDownAtSMA(int period, int emaPeriod)
        {
            return default(KeyReversalDownAtSMA);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public KeyReversalDownAtSMA KeyReversalDownAtSMA(IDataSeries input, int period, int emaPeriod)
        {
            return default(KeyReversalDownAtSMA);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public KeyReversalUp KeyReversalUp(int period)
        {
            return default(KeyReversalUp);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public KeyReversalUp KeyReversalUp(IDataSeries input, int period)
        {
            return default(KeyReversalUp);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public KeyReversalUpAtEMA KeyReversalUpAtEMA(int period, int emaPeriod)
        {
            return default(KeyReversalUpAtEMA);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public KeyReversalUpAtEMA KeyReversalUpAtEMA(IDataSeries input, int period, int emaPeriod)
        {
            return default(KeyReversalUpAtEMA);
        }

        /// <summary>
        /// Same as the SMA down variant: the name emaPeriod is kept, and the value is ignored.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public KeyReversalUpAtSMA KeyReversalUpAtSMA(int period, int emaPeriod)
        {
            return default(KeyReversalUpAtSMA);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public KeyReversalUpAtSMA KeyReversalUpAtSMA(IDataSeries input, int period, int emaPeriod)
        {
            return default(KeyReversalUpAtSMA);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MACD MACD(int fast, int slow, int smooth)
        {
            return default(MACD);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MACD MACD(IDataSeries input, int fast, int slow, int smooth)
        {
            return default(MACD);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MAMA MAMA(double fastLimit, double slowLimit)
        {
            return default(MAMA);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MAMA MAMA(IDataSeries input, double fastLimit, double slowLimit)
        {
            return default(MAMA);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MFI MFI(int period)
        {
            return default(MFI);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MFI MFI(IDataSeries input, int period)
        {
            return default(MFI);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public NBarsDown NBarsDown(int barCount, bool barDown, bool lowerHigh, bool lowerLow)
        {
            return default(NBarsDown);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public NBarsDown NBarsDown(IDataSeries input, int barCount, bool barDown, bool lowerHigh, bool lowerLow)
        {
            return default(NBarsDown);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public NBarsUp NBarsUp(int barCount, bool barUp, bool higherHigh, bool higherLow)
        {
            return default(NBarsUp);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public NBarsUp NBarsUp(IDataSeries input, int barCount, bool barUp, bool higherHigh, bool higherLow)
        {
            return default(NBarsUp);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public OBV OBV()
        {
            return default(OBV);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public OBV OBV(IDataSeries input)
        {
            return default(OBV);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ParabolicSAR ParabolicSAR(double acceleration, double accelerationMax, double accelerationStep)
        {
            return default(ParabolicSAR);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ParabolicSAR ParabolicSAR(
            IDataSeries input,
            double acceleration,
            double accelerationMax,
            double accelerationStep
        )
        {
            return default(ParabolicSAR);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PPO PPO(int fast, int slow, int smooth)
        {
            return default(PPO);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PPO PPO(IDataSeries input, int fast, int slow, int smooth)
        {
            return default(PPO);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PriceAlert PriceAlert(double price, bool showTriggerLine)
        {
            return default(PriceAlert);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PriceAlert PriceAlert(IDataSeries input, double price, bool showTriggerLine)
        {
            return default(PriceAlert);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PriceOscillator PriceOscillator(int fast, int slow, int smooth)
        {
            return default(PriceOscillator);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PriceOscillator PriceOscillator(IDataSeries input, int fast, int slow, int smooth)
        {
            return default(PriceOscillator);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RIND RIND(int periodQ, int smooth)
        {
            return default(RIND);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RIND RIND(IDataSeries input, int periodQ, int smooth)
        {
            return default(RIND);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ROC ROC(int period)
        {
            return default(ROC);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ROC ROC(IDataSeries input, int period)
        {
            return default(ROC);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RSS RSS(int eMA1, int eMA2, int length)
        {
            return default(RSS);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RSS RSS(IDataSeries input, int eMA1, int eMA2, int length)
        {
            return default(RSS);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RVI RVI(int period)
        {
            return default(RVI);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RVI RVI(IDataSeries input, int period)
        {
            return default(RVI);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public StdError StdError(int period)
        {
            return default(StdError);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public StdError StdError(IDataSeries input, int period)
        {
            return default(StdError);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public StochasticsFast StochasticsFast(int periodD, int periodK)
        {
            return default(StochasticsFast);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public StochasticsFast StochasticsFast(IDataSeries input, int periodD, int periodK)
        {
            return default(StochasticsFast);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public StochRSI StochRSI(int period)
        {
            return default(StochRSI);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public StochRSI StochRSI(IDataSeries input, int period)
        {
            return default(StochRSI);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TEMA TEMA(int period)
        {
            return default(TEMA);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TEMA TEMA(IDataSeries input, int period)
        {
            return default(TEMA);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TMA TMA(int period)
        {
            return default(TMA);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TMA TMA(IDataSeries input, int period)
        {
            return default(TMA);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TRIX TRIX(int period, int signalPeriod)
        {
            return default(TRIX);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TRIX TRIX(IDataSeries input, int period, int signalPeriod)
        {
            return default(TRIX);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TSI TSI(int fast, int slow)
        {
            return default(TSI);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TSI TSI(IDataSeries input, int fast, int slow)
        {
            return default(TSI);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public UltimateOscillator UltimateOscillator(int fast, int intermediate, int slow)
        {
            return default(UltimateOscillator);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public UltimateOscillator UltimateOscillator(IDataSeries input, int fast, int intermediate, int slow)
        {
            return default(UltimateOscillator);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public VMA VMA(int period, int volatilityPeriod)
        {
            return default(VMA);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public VMA VMA(IDataSeries input, int period, int volatilityPeriod)
        {
            return default(VMA);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public VOL VOL()
        {
            return default(VOL);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public VOL VOL(IDataSeries input)
        {
            return default(VOL);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public VOLMA VOLMA(int period)
        {
            return default(VOLMA);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public VOLMA VOLMA(IDataSeries input, int period)
        {
            return default(VOLMA);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public VolumeOscillator VolumeOscillator(int fast, int slow)
        {
            return default(VolumeOscillator);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public VolumeOscillator VolumeOscillator(IDataSeries input, int fast, int slow)
        {
            return default(VolumeOscillator);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public VolumeUpDown VolumeUpDown()
        {
            return default(VolumeUpDown);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public VolumeUpDown VolumeUpDown(IDataSeries input)
        {
            return default(VolumeUpDown);
        }

        /// <summary>
        /// The return type is fully qualified with ValbeZa.Custom.Indicators, so PriceVolume
        /// binds to that namespace and not to a same-named type in another imported namespace.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ValbeZa.Custom.Indicators.PriceVolume PriceVolume()
        {
            return default(ValbeZa.Custom.Indicators.PriceVolume);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ValbeZa.Custom.Indicators.PriceVolume PriceVolume(IDataSeries input)
        {
            return default(ValbeZa.Custom.Indicators.PriceVolume);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public VROC VROC(int period, int smooth)
        {
            return default(VROC);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public VROC VROC(IDataSeries input, int period, int smooth)
        {
            return default(VROC);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public VWMA VWMA(int period)
        {
            return default(VWMA);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public VWMA VWMA(IDataSeries input, int period)
        {
            return default(VWMA);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public WilliamsR WilliamsR(int period)
        {
            return default(WilliamsR);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public WilliamsR WilliamsR(IDataSeries input, int period)
        {
            return default(WilliamsR);
        }

        /// <summary>
        /// The parameter type is qualified as ValbeZa.API.CandleStickPatterns to keep it apart
        /// from the CandleStickPattern method and return type in this class.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CandleStickPattern CandleStickPattern(ValbeZa.API.CandleStickPatterns candleStickPatterns, int trendStrength)
        {
            return default(CandleStickPattern);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CandleStickPattern CandleStickPattern(
            IDataSeries input,
            ValbeZa.API.CandleStickPatterns candleStickPatterns,
            int trendStrength
        )
        {
            return default(CandleStickPattern);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CandleSticksHammer CandleSticksHammer(int trendStrength)
        {
            return default(CandleSticksHammer);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CandleSticksHammer CandleSticksHammer(IDataSeries input, int trendStrength)
        {
            return default(CandleSticksHammer);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CandleSticksGreenHammer CandleSticksGreenHammer(int trendStrength)
        {
            return default(CandleSticksGreenHammer);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CandleSticksGreenHammer CandleSticksGreenHammer(IDataSeries input, int trendStrength)
        {
            return default(CandleSticksGreenHammer);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CandleSticksReversalBarLong CandleSticksReversalBarLong(int trendStrength)
        {
            return default(CandleSticksReversalBarLong);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CandleSticksReversalBarLong CandleSticksReversalBarLong(IDataSeries input, int trendStrength)
        {
            return default(CandleSticksReversalBarLong);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CandleSticksReversalBarShort CandleSticksReversalBarShort(int trendStrength)
        {
            return default(CandleSticksReversalBarShort);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CandleSticksReversalBarShort CandleSticksReversalBarShort(IDataSeries input, int trendStrength)
        {
            return default(CandleSticksReversalBarShort);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CandleSticksBearishEngulfing CandleSticksBearishEngulfing(int trendStrength)
        {
            return default(CandleSticksBearishEngulfing);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CandleSticksBearishEngulfing CandleSticksBearishEngulfing(IDataSeries input, int trendStrength)
        {
            return default(CandleSticksBearishEngulfing);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CandleSticksBearishHarami CandleSticksBearishHarami(int trendStrength)
        {
            return default(CandleSticksBearishHarami);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CandleSticksBearishHarami CandleSticksBearishHarami(IDataSeries input, int trendStrength)
        {
            return default(CandleSticksBearishHarami);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CandleSticksBullishEngulfing CandleSticksBullishEngulfing(int trendStrength)
        {
            return default(CandleSticksBullishEngulfing);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CandleSticksBullishEngulfing CandleSticksBullishEngulfing(IDataSeries input, int trendStrength)
        {
            return default(CandleSticksBullishEngulfing);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CandleSticksBullishHarami CandleSticksBullishHarami(int trendStrength)
        {
            return default(CandleSticksBullishHarami);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CandleSticksBullishHarami CandleSticksBullishHarami(IDataSeries input, int trendStrength)
        {
            return default(CandleSticksBullishHarami);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CandleSticksDarkCloudCover CandleSticksDarkCloudCover(int trendStrength)
        {
            return default(CandleSticksDarkCloudCover);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CandleSticksDarkCloudCover CandleSticksDarkCloudCover(IDataSeries input, int trendStrength)
        {
            return default(CandleSticksDarkCloudCover);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CandleSticksDoji CandleSticksDoji(int trendStrength)
        {
            return default(CandleSticksDoji);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CandleSticksDoji CandleSticksDoji(IDataSeries input, int trendStrength)
        {
            return default(CandleSticksDoji);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CandleSticksEveningStar CandleSticksEveningStar(int trendStrength)
        {
            return default(CandleSticksEveningStar);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CandleSticksEveningStar CandleSticksEveningStar(IDataSeries input, int trendStrength)
        {
            return default(CandleSticksEveningStar);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CandleSticksHangingMan CandleSticksHangingMan(int trendStrength)
        {
            return default(CandleSticksHangingMan);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CandleSticksHangingMan CandleSticksHangingMan(IDataSeries input, int trendStrength)
        {
            return default(CandleSticksHangingMan);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CandleSticksInvertedHammer CandleSticksInvertedHammer(int trendStrength)
        {
            return default(CandleSticksInvertedHammer);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CandleSticksInvertedHammer CandleSticksInvertedHammer(IDataSeries input, int trendStrength)
        {
            return default(CandleSticksInvertedHammer);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CandleSticksRedInvertedHammer CandleSticksRedInvertedHammer(int trendStrength)
        {
            return default(CandleSticksRedInvertedHammer);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CandleSticksRedInvertedHammer CandleSticksRedInvertedHammer(IDataSeries input, int trendStrength)
        {
            return default(CandleSticksRedInvertedHammer);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CandleSticksMorningStar CandleSticksMorningStar(int trendStrength)
        {
            return default(CandleSticksMorningStar);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CandleSticksMorningStar CandleSticksMorningStar(IDataSeries input, int trendStrength)
        {
            return default(CandleSticksMorningStar);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CandleSticksShootingStar CandleSticksShootingStar(int trendStrength)
        {
            return default(CandleSticksShootingStar);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CandleSticksShootingStar CandleSticksShootingStar(IDataSeries input, int trendStrength)
        {
            return default(CandleSticksShootingStar);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CandleSticksThreeBlackCrows CandleSticksThreeBlackCrows(int trendStrength)
        {
            return default(CandleSticksThreeBlackCrows);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CandleSticksThreeBlackCrows CandleSticksThreeBlackCrows(IDataSeries input, int trendStrength)
        {
            return default(CandleSticksThreeBlackCrows);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CandleSticksThreeWhiteSoldiers CandleSticksThreeWhiteSoldiers(int trendStrength)
        {
            return default(CandleSticksThreeWhiteSoldiers);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CandleSticksThreeWhiteSoldiers CandleSticksThreeWhiteSoldiers(IDataSeries input, int trendStrength)
        {
            return default(CandleSticksThreeWhiteSoldiers);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CandleSticksUpsideGapTwoCrows CandleSticksUpsideGapTwoCrows(int trendStrength)
        {
            return default(CandleSticksUpsideGapTwoCrows);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CandleSticksUpsideGapTwoCrows CandleSticksUpsideGapTwoCrows(IDataSeries input, int trendStrength)
        {
            return default(CandleSticksUpsideGapTwoCrows);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CandleSticksUpsideTasukiGap CandleSticksUpsideTasukiGap(int trendStrength)
        {
            return default(CandleSticksUpsideTasukiGap);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CandleSticksUpsideTasukiGap CandleSticksUpsideTasukiGap(IDataSeries input, int trendStrength)
        {
            return default(CandleSticksUpsideTasukiGap);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public HighestHighIndex HighestHighIndex(int barsBack)
        {
            return default(HighestHighIndex);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public HighestHighIndex HighestHighIndex(IDataSeries input, int barsBack)
        {
            return default(HighestHighIndex);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public LowestLowIndex LowestLowIndex(int barsBack)
        {
            return default(LowestLowIndex);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public LowestLowIndex LowestLowIndex(IDataSeries input, int barsBack)
        {
            return default(LowestLowIndex);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public HighestHighPrice HighestHighPrice(int barsBack)
        {
            return default(HighestHighPrice);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public HighestHighPrice HighestHighPrice(IDataSeries input, int barsBack)
        {
            return default(HighestHighPrice);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public LowestLowPrice LowestLowPrice(int barsBack)
        {
            return default(LowestLowPrice);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public LowestLowPrice LowestLowPrice(IDataSeries input, int barsBack)
        {
            return default(LowestLowPrice);
        }

        /// <summary>
        /// range defaults to PivotPointsRange.Day, and that value is baked into the caller. mode
        /// has no default.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PivotPoints PivotPoints(PivotPointsMode mode, PivotPointsRange range = PivotPointsRange.Day)
        {
            return default(PivotPoints);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PivotPoints PivotPoints(
            IDataSeries input,
            PivotPointsMode mode,
            PivotPointsRange range = PivotPointsRange.Day
        )
        {
            return default(PivotPoints);
        }

        /// <summary>
        /// Overload using the stdDev name. The four-argument form below adds average and divider.
        /// No form reads its arguments.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BBWidth BBWidth(double stdDev, int period)
        {
            return default(BBWidth);
        }

        /// <summary>
        /// average and divider are accepted without range checks. A zero divider does not raise
        /// here because nothing divides by it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BBWidth BBWidth(double numStdDev, int period, int average, double divider)
        {
            return default(BBWidth);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public BBWidth BBWidth(IDataSeries input, double stdDev, int period)
        {
            return default(BBWidth);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public BBWidth BBWidth(IDataSeries input, double numStdDev, int period, int average, double divider)
        {
            return default(BBWidth);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public BollingerPercentB BollingerPercentB(double stdDev, int period)
        {
            return default(BollingerPercentB);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public BollingerPercentB BollingerPercentB(IDataSeries input, double stdDev, int period)
        {
            return default(BollingerPercentB);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public BBBreakOutSpeed BBBreakOutSpeed(double bandsDeviation, int bandsPeriod, int signalSize)
        {
            return default(BBBreakOutSpeed);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public BBBreakOutSpeed BBBreakOutSpeed(IDataSeries input, double bandsDeviation, int bandsPeriod, int signalSize)
        {
            return default(BBBreakOutSpeed);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public OutsideBar OutsideBar()
        {
            return default(OutsideBar);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public OutsideBar OutsideBar(IDataSeries input)
        {
            return default(OutsideBar);
        }

        /// <summary>
        /// Full DoubleStochastics signature. The shorter overloads below do not forward to it; each
        /// one returns default independently.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DoubleStochastics DoubleStochastics(
            int period,
            DoubleStochasticsMode mode,
            int eMAPeriod1,
            int eMAPeriod2
        )
        {
            return default(DoubleStochastics);
        }

        /// <summary>
        /// Gives the same result as the full overload, not one built with implied defaults for mode
        /// or the EMA periods.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DoubleStochastics DoubleStochastics(int period)
        {
            return default(DoubleStochastics);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DoubleStochastics DoubleStochastics(int period, DoubleStochasticsMode mode, int eMAPeriod1)
        {
            return default(DoubleStochastics);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DoubleStochastics DoubleStochastics(
            IDataSeries input,
            int period,
            DoubleStochasticsMode mode,
            int eMAPeriod1,
            int eMAPeriod2
        )
        {
            return default(DoubleStochastics);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RSL RSL(int period)
        {
            return default(RSL);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RSL RSL(IDataSeries input, int period)
        {
            return default(RSL);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PriorDayOHLCext PriorDayOHLCext(bool includeWeekend)
        {
            return default(PriorDayOHLCext);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PriorDayOHLCext PriorDayOHLCext(IDataSeries input, bool includeWeekend)
        {
            return default(PriorDayOHLCext);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DailyPerformance DailyPerformance(
            DailyPerformanceReference reference,
            DailyPerformanceCalculationMode mode,
            int daysAgo
        )
        {
            return default(DailyPerformance);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DailyPerformance DailyPerformance(
            IDataSeries input,
            DailyPerformanceReference reference,
            DailyPerformanceCalculationMode mode,
            int daysAgo
        )
        {
            return default(DailyPerformance);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ChaikinVolatility ChaikinVolatility(int period)
        {
            return default(ChaikinVolatility);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ChaikinVolatility ChaikinVolatility(IDataSeries input, int period)
        {
            return default(ChaikinVolatility);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DEMA DEMA(int period)
        {
            return default(DEMA);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DEMA DEMA(IDataSeries input, int period)
        {
            return default(DEMA);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public HilbertTransform HilbertTransform(int wMAPeriods)
        {
            return default(HilbertTransform);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public HilbertTransform HilbertTransform(IDataSeries input, int wMAPeriods)
        {
            return default(HilbertTransform);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public HomodyneDiscriminator HomodyneDiscriminator()
        {
            return default(HomodyneDiscriminator);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public HomodyneDiscriminator HomodyneDiscriminator(IDataSeries input)
        {
            return default(HomodyneDiscriminator);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public LinRegIntercept LinRegIntercept(int period)
        {
            return default(LinRegIntercept);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public LinRegIntercept LinRegIntercept(IDataSeries input, int period)
        {
            return default(LinRegIntercept);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public LinRegSlope LinRegSlope(int period)
        {
            return default(LinRegSlope);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public LinRegSlope LinRegSlope(IDataSeries input, int period)
        {
            return default(LinRegSlope);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RSquared RSquared(int period)
        {
            return default(RSquared);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RSquared RSquared(IDataSeries input, int period)
        {
            return default(RSquared);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SMMA SMMA(int period)
        {
            return default(SMMA);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SMMA SMMA(IDataSeries input, int period)
        {
            return default(SMMA);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SuperTrend SuperTrend(
            SuperTrendMAType maType,
            SuperTrendMode stMode,
            int length,
            double multiplier,
            int smooth
        )
        {
            return default(SuperTrend);
        }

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
            return default(SuperTrend);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public T3 T3(int period, int tCount, double vFactor)
        {
            return default(T3);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public T3 T3(IDataSeries input, int period, int tCount, double vFactor)
        {
            return default(T3);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IchimokuCloud IchimokuCloud(int periodFast, int periodMedium, int periodSlow)
        {
            return default(IchimokuCloud);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IchimokuCloud IchimokuCloud(IDataSeries input, int periodFast, int periodMedium, int periodSlow)
        {
            return default(IchimokuCloud);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MAEnvelopes MAEnvelopes(
            MAEnvelopesMAType mAType,
            int period,
            double envelopePercentage
        )
        {
            return default(MAEnvelopes);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MAEnvelopes MAEnvelopes(
            IDataSeries input,
            MAEnvelopesMAType mAType,
            int period,
            double envelopePercentage
        )
        {
            return default(MAEnvelopes);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public GetDayBar GetDayBar(int daysAgo)
        {
            return default(GetDayBar);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public GetDayBar GetDayBar(IDataSeries input, int daysAgo)
        {
            return default(GetDayBar);
        }

        /// <summary>
        /// Font and Color are System.Drawing types. The Font is neither disposed nor kept, so its
        /// lifetime stays with the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TickCounter TickCounter(
            TickCounterUpDown upDown,
            TickCounterAbsPercent absPercent,
            Font textFont,
            Color textColor
        )
        {
            return default(TickCounter);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TickCounter TickCounter(
            IDataSeries input,
            TickCounterUpDown upDown,
            TickCounterAbsPercent absPercent,
            Font textFont,
            Color textColor
        )
        {
            return default(TickCounter);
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
            return default(ZigZag);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ZigZag ZigZag(
            IDataSeries input,
            double zigZagValue,
            ValbeZa.Plugins.ZigZagType zigZagType,
            ZigZagLabel zigZagLabel,
            bool useHighLow
        )
        {
            return default(ZigZag);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DailyQuoteMoves DailyQuoteMoves()
        {
            return default(DailyQuoteMoves);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DailyQuoteMoves DailyQuoteMoves(IDataSeries input)
        {
            return default(DailyQuoteMoves);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public InsideBarsMT InsideBarsMT()
        {
            return default(InsideBarsMT);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public InsideBarsMT InsideBarsMT(InsideBarsMTToleranceUnit toleranceUnit, int toleranceValue)
        {
            return default(InsideBarsMT);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public InsideBarsMT InsideBarsMT(IDataSeries input, InsideBarsMTToleranceUnit toleranceUnit, int toleranceValue)
        {
            return default(InsideBarsMT);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public P123 P123(int trendSize)
        {
            return default(P123);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public P123 P123(IDataSeries input, int trendSize)
        {
            return default(P123);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public P123Adv P123Adv(int trendSize)
        {
            return default(P123Adv);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public P123Adv P123Adv(IDataSeries input, int trendSize)
        {
            return default(P123Adv);
        }

        /// <summary>
        /// The P123Pro overloads differ in which of validationMethod, necessaryDataSeries,
        /// breakTheTrendByCS and the two CalculateOn values they take. All of them return
        /// default(P123Pro), so picking a richer overload changes nothing here.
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
            return default(P123Pro);
        }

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
            return default(P123Pro);
        }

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
            return default(P123Pro);
        }

        /// <summary>
        /// necessaryDataSeries uses the nested type P123Pro.P123ProNecessaryDataSeries. This ties
        /// the signature to that nested declaration.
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
            return default(P123Pro);
        }

        /// <summary>
        /// Here the two P123ProCalculateOn values come last. Positional callers must keep that
        /// order, since both share one enum type and the compiler cannot catch a swap.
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
            return default(P123Pro);
        }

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
            return default(P123Pro);
        }

        /// <summary>
        /// Same parameter order as the input overload below, just without input. Both CalculateOn
        /// arguments have the same type, so swapping them still compiles.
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
            return default(P123Pro);
        }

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
            return default(P123Pro);
        }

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
            return default(P123Pro);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ReversalBars ReversalBars()
        {
            return default(ReversalBars);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ReversalBars ReversalBars(IDataSeries input)
        {
            return default(ReversalBars);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MIN MIN(int period)
        {
            return default(MIN);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MIN MIN(IDataSeries input, int period)
        {
            return default(MIN);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MAX MAX(int period)
        {
            return default(MAX);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MAX MAX(IDataSeries input, int period)
        {
            return default(MAX);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MarketPhases MarketPhases(int trendSize)
        {
            return default(MarketPhases);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MarketPhases MarketPhases(IDataSeries input, int trendSize)
        {
            return default(MarketPhases);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MarketPhasesAdv MarketPhasesAdv(int trendSize)
        {
            return default(MarketPhasesAdv);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MarketPhasesAdv MarketPhasesAdv(int trendSize, double phase4Level, double phase5Level)
        {
            return default(MarketPhasesAdv);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MarketPhasesAdv MarketPhasesAdv(IDataSeries input, int trendSize)
        {
            return default(MarketPhasesAdv);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MarketPhasesAdv MarketPhasesAdv(
            IDataSeries input,
            int trendSize,
            double phase4Level,
            double phase5Level
        )
        {
            return default(MarketPhasesAdv);
        }

        /// <summary>
        /// p123CalculateOn is the last parameter, and only the phase4/phase5 overloads take it.
        /// Distances and levels are not range-checked.
        /// </summary>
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
            return default(MarketPhasesPro);
        }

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
            return default(MarketPhasesPro);
        }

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
            return default(MarketPhasesPro);
        }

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
            return default(MarketPhasesPro);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PercentEnvelopes PercentEnvelopes(double percent)
        {
            return default(PercentEnvelopes);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PercentEnvelopes PercentEnvelopes(IDataSeries input, double percent)
        {
            return default(PercentEnvelopes);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public BarsSerie BarsSerie()
        {
            return default(BarsSerie);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public BarsSerie BarsSerie(IDataSeries input)
        {
            return default(BarsSerie);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public AcceleratorOscillator AcceleratorOscillator(int lowerPeriod, int higherPeriod, int period)
        {
            return default(AcceleratorOscillator);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public AcceleratorOscillator AcceleratorOscillator(IDataSeries input, int lowerPeriod, int higherPeriod, int period)
        {
            return default(AcceleratorOscillator);
        }

        /// <summary>
        /// The method is named FreeRide, but it returns LocationPointFreeRide. direction uses the
        /// nested enum LocationPointFreeRide.FreeRideDirection.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public LocationPointFreeRide FreeRide(LocationPointFreeRide.FreeRideDirection direction, double rangeMultiplier, int tfNumber, bool checkBBWidth, int tfsAboveCurrent)
        {
            return default(LocationPointFreeRide);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public LocationPointFreeRide FreeRide(IDataSeries input, LocationPointFreeRide.FreeRideDirection direction, double rangeMultiplier, int tfNumber, bool checkBBWidth, int tfsAboveCurrent)
        {
            return default(LocationPointFreeRide);
        }

        /// <summary>
        /// The method name LP_Heatmap differs from its return type LocationPointHeatmap. Callers
        /// must use the method name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public LocationPointHeatmap LP_Heatmap(int barsLookBack, bool isExponential)
        {
            return default(LocationPointHeatmap);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public LocationPointHeatmap LP_Heatmap(IDataSeries input, int barsLookBack, bool isExponential)
        {
            return default(LocationPointHeatmap);
        }

        /// <summary>
        /// The return type is qualified with ValmeTor.Base.Indicators to bind to that namespace's
        /// SupportResistanceAreas. opacity and the four colors are not range-checked.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ValmeTor.Base.Indicators.SupportResistanceAreas SupportResistanceAreas(int sensibilityFactor, double ATRRangeFactor, int levels, Color colorHigherHigh, Color colorHigherLow, Color colorLowerHigh, Color colorLowerLow, int opacity)
        {
            return default(ValmeTor.Base.Indicators.SupportResistanceAreas);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ValmeTor.Base.Indicators.SupportResistanceAreas SupportResistanceAreas(IDataSeries input, int sensibilityFactor, double ATRRangeFactor, int levels, Color colorHigherHigh, Color colorHigherLow, Color colorLowerHigh, Color colorLowerLow, int opacity)
        {
            return default(ValmeTor.Base.Indicators.SupportResistanceAreas);
        }

        /// <summary>
        /// The input overload comes first here, unlike most pairs. Overload resolution does not
        /// depend on declaration order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HNDProbability HNDProbability(IDataSeries input, int period)
        {
            return default(HNDProbability);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public HNDProbability HNDProbability(int period)
        {
            return default(HNDProbability);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public HoldNDays HoldNDays(IDataSeries input, int period, bool showProbability)
        {
            return default(HoldNDays);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public HoldNDays HoldNDays(int period, bool showProbability)
        {
            return default(HoldNDays);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RangeIndicator RangeIndicator(int period)
        {
            return default(RangeIndicator);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RangeIndicator RangeIndicator(IDataSeries input, int period)
        {
            return default(RangeIndicator);
        }

        /// <summary>
        /// relativeInstrument is not checked for null. The result is default(RelativePerformance)
        /// for any instrument.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public RelativePerformance RelativePerformance(IInstrument relativeInstrument)
        {
            return default(RelativePerformance);
        }

        /// <summary>
        /// Neither input nor relativeInstrument is read.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public RelativePerformance RelativePerformance(IDataSeries input, IInstrument relativeInstrument)
        {
            return default(RelativePerformance);
        }
    }
}
