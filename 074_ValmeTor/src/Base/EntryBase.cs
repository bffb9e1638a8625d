/*
 * Holds one entry signal's state: its occurrence, long and short flags, trade direction and risk
 * entry price, along with the stop and target escorts attached to it. SetUp takes bars and helpers
 * from a StrategyFeeder. CheckTradeDirection passes a rule's occurrence through direction and
 * reference-market filters, then calls SetOccured and SetLong or SetShort, which record the entry
 * through SetEntry. SetZero, reached through Reset and ReInitialize, clears that state again.
 * BackUpStrategies clones five of the stop and target escorts into a positional array that
 * RecoverStrategies reads back. The remaining members are bar-pattern checks and settings shown in
 * a property grid under the category Base.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Custom;
using ValbeZa.Helper;
using ValbeZa.Helper.Email;
using ValbeZa.Plugins;
using ValbeZa.Plugins.TypeConverters;
using ValbeZa.Plugins.Utils;
using ValmeTor.PreferenceManager;

namespace ValmeTor.Base
{
    /// <summary>
    /// Adds entry-signal state and escort slots to EscortBase and implements IEntryBase; subclasses
    /// override the virtual hooks such as SetZero, SetLong and SetOccured.
    /// </summary>
    public class EntryBase : EscortBase, IEntryBase
    {
        #region Backingfields
        /// <summary>
        /// Defaults: break-even after 1.0 of type Risks, with a tick difference of 0.0 of type
        /// Ticks.
        /// </summary>
        private double breakEvenAfterNRisks = 1.0;
        private BreakEvenAfterNType breakEvenAfterNType = BreakEvenAfterNType.Risks;
        private double breakEvenTickDifference = 0.0;
        private BreakEvenTickDifferenceType breakEvenTickDifferenceType = BreakEvenTickDifferenceType.Ticks;

        /// <summary>
        /// Returned by IsAutomatedEntry and exposed as the Automated property; new entries start
        /// automated.
        /// </summary>
        private bool automated = true;
        private OrderType orderType = OrderType.Stop;

        private bool sendSignalMail = true;
        private bool sendSignalMobileNotification = true;
        private bool showInDynamicScanner = true;
        private double riskPercent;
        private double riskAmount;

        protected SByteSeries occurance;
        private DataSeries entryPrice;
        private string signalSound = "Alarm 3";
        private BoolSeries _Long;
        private BoolSeries _Short;
        protected Bars bars;
        /// <summary>
        /// SetOccured narrows the occurrence to sbyte here, so only -128..127 are kept unchanged in
        /// an unchecked context; occuredOnline keeps the full int, and GetOccured reads that one.
        /// </summary>
        private sbyte occured = 0;
        /// <summary>
        /// The occurrence last set while the escort runs online.
        /// </summary>
        protected int occuredOnline;
        protected bool longSignal;
        protected bool shortSignal;
        /// <summary>
        /// Written by SetEntry and SetEntryPrice, read by GetEntryPrice, and set back to 0 by
        /// SetZero.
        /// </summary>
        private double riskEntryPrice;
        private TradeDirection _tradeDirection;
        protected bool isAutomatedEntry;
        protected int lookBackForClimactics;
        protected StrategyFeeder strategyFeeder;
        private ScriptedConditionBase scriptedCondition;
        #endregion

        #region Strategies & Escorts
        /// <summary>
        /// Setter to field mapping: SetSoftStopEscort fills specialStopEscort, SetHardStopEscort
        /// fills specialStopEscort1, and SetStopTargetStopEscort fills specialStopEscort2.
        /// </summary>
        private IStopBase initialStopEscort = null;
        private IStopBase specialStopEscort = null;
        private IStopBase specialStopEscort1 = null;
        private IStopBase specialStopEscort2 = null;
        private IStopBase swingLowHighStopEscort = null;
        private IStopBase swingLowHighStopEscort15min = null;
        private IStopBase directionalStopEscort = null;
        private IStopBase directionalStopEscort15min = null;
        private ITargetBase myTargetEscort = null;
        private ITargetBase loosingMomentumTargetEscort = null;
        /// <summary>
        /// Positional copy made by BackUpStrategies: 0 initial stop, 1 soft stop, 2 hard stop, 3
        /// stop-target stop, 4 target. The swing, directional and losing-momentum escorts are not
        /// included.
        /// </summary>
        private object[] backup;
        #endregion

        #region Helpers
        protected BBBreakOutSpeed myBreakOutSpeed;
        protected ClimacticDistance myClimacticDistance;
        protected DayLines myDayLines;
        protected SwingHandler myOHLCSwingHandler;
        protected ArrayList historicalData;
        #endregion

        protected override void OnInit()
        {
        }


        public virtual bool PerformBarUpdate()
        {
            return true;
        }
        public void BackUpStrategies()
        {
            // Every slot yields one element, so the array always has length 5 and
            // RecoverStrategies can index it directly. A null slot, or one that is not an
            // IEscortBase, becomes a null element.
            backup = new object[] { initialStopEscort, specialStopEscort, specialStopEscort1, specialStopEscort2, myTargetEscort }
                .Select(e => (e as IEscortBase)?.CloneEscort()).ToArray();
        }
        /// <summary>
        /// Puts back the stop and target escorts (as copies) that BackUpStrategies kept.
        /// </summary>
        public void RecoverStrategies()
        {
            // Before the first BackUpStrategies call this does nothing, so the current escorts
            // stay in place.
            if (backup == null)
                return;
            // The clones made at backup time are assigned directly. Recovering twice without a new
            // backup therefore hands back the same instances, including any changes made to them
            // in between. A clone that is not an IStopBase becomes null.
            initialStopEscort = backup[0] as IStopBase;
            specialStopEscort = backup[1] as IStopBase;
            specialStopEscort1 = backup[2] as IStopBase;
            specialStopEscort2 = backup[3] as IStopBase;
            myTargetEscort = backup[4] as ITargetBase;
        }
        protected int CheckWithOHLC(double upperRange, double lowerRange, int barsAgo)
        {
            return 0;
        }
        private int CheckWithOHLCByTime(double upperRange, double lowerRange, DateTime time)
        {
            return 0;
        }
        private int CheckWithOHLCByBar(double upperRange, double lowerRange, int barsAgo)
        {
            return 0;
        }
        protected MTFLines InitializeMTFLines()
        {
            return null;
        }
        protected double GetReferenceMarketPerformance(StrategyFeeder strategyFeeder, bool entryAgainstTheReferenceMarket, DateTime currentTime)
        {
            return 0;
        }
        private MTFBar getBar(IInstrument instrument, IPreferenceManager preferenceManager)
        {
            return null;
        }
        protected virtual bool CheckAir(bool isLong, double actualPrice, StrategyFeeder stratFeeder)
        {
            return true;
        }
        /// <summary>
        /// Takes the strategy feeder's bars and helpers for the next bar update.
        /// </summary>
        public virtual void SetUp(StrategyFeeder stratFeeder)
        {
            strategyFeeder = stratFeeder;
            // If the feeder's Bars is not of type Bars, the cast gives null.
            bars = stratFeeder.Bars as Bars;
            // A null session on the feeder keeps the session already held.
            _analyzerSession = stratFeeder.analyzerSession ?? _analyzerSession;
            myClimacticDistance = stratFeeder.myClimacticDistance;
            myDayLines = stratFeeder.myDayLines;
            myBreakOutSpeed = stratFeeder.myBreakOutSpeed;
            // ReInitialize clears this flag again, which marks setup as not done until SetUp runs
            // once more.
            isSetupPerformed = true;
        }
        /// <summary>
        /// Turns a rule's occurrence (above 0 long, below 0 short) into the signal, if the direction
        /// filter lets it through: long and short only, or with the daily bar (the instrument's
        /// performance); unless entries against the reference market are allowed, a long needs a
        /// reference market that doesn't fall and a short one that doesn't rise.
        /// </summary>
        protected void CheckTradeDirection(int occured, Directions tradeDirection, bool entryAgainstTheReferenceMarket, double myActualPerformance, double refMarketPerformance, double entryPrice)
        {
            // An occurrence of 0 returns before any state is touched, so the signal already
            // recorded stays as it was.
            bool isLong = occured > 0;
            if (occured == 0)
                return;
            // Directions values not listed here pass with no direction filter.
            switch (tradeDirection)
            {
                case Directions.LongOnly:
                    if (!isLong) return;
                    break;
                case Directions.ShortOnly:
                    if (isLong) return;
                    break;
                case Directions.WithTheDailyBar:
                    // Performance must be strictly positive for a long and strictly negative for a
                    // short. For example, a long with myActualPerformance 0 is dropped.
                    if (isLong ? myActualPerformance <= 0 : myActualPerformance >= 0) return;
                    break;
                case Directions.LongWithTheDailyBar:
                    if (!isLong || myActualPerformance <= 0) return;
                    break;
                case Directions.ShortWithTheDailyBar:
                    if (isLong || myActualPerformance >= 0) return;
                    break;
            }
            // A reference performance of exactly 0 passes in both directions. For example, a long
            // with refMarketPerformance -0.3 is dropped unless entryAgainstTheReferenceMarket is
            // true.
            if (!entryAgainstTheReferenceMarket && (isLong ? refMarketPerformance < 0 : refMarketPerformance > 0))
                return;
            // The occurrence is stored before the direction and price, and each goes through the
            // overridable setters.
            SetOccured(occured);
            if (isLong)
                SetLong(entryPrice);
            else
                SetShort(entryPrice);
        }
        public virtual string GetSoundName()
        {
            return signalSound;
        }
        public override string GetTechStrategyName()
        {
            return null;
        }
        /// <summary>
        /// The Set...Escort methods fill the slots that the Get...Escort methods return; those
        /// getters ignore both of their arguments.
        /// </summary>
        public void SetInitialStopEscort(IStopBase initialStop)
        {
            initialStopEscort = initialStop;
        }
        public void SetSoftStopEscort(IStopBase softStop)
        {
            specialStopEscort = softStop;
        }
        public void SetHardStopEscort(IStopBase hardStop)
        {
            specialStopEscort1 = hardStop;
        }
        public void SetTargetEscort(ITargetBase target)
        {
            myTargetEscort = target;
        }
        public ITargetBase TargetEscort
        {
            get
            {
                return myTargetEscort;
            }
        }
        public void SetStopTargetStopEscort(IStopBase stop)
        {
            specialStopEscort2 = stop;
        }


        public IStopBase GetSoftStopEscort(object sm, string analyzerSession)
        {
            return specialStopEscort;
        }
        public IStopBase GetInitialStopEscort(object sm, string analyzerSession)
        {
            return initialStopEscort;
        }
        public IStopBase GetHardStopEscort(object sm, string analyzerSession)
        {
            return specialStopEscort1;
        }
        public ITargetBase GetTargetEscort(object sm, string analyzerSession)
        {
            return myTargetEscort;
        }
        public IStopBase GetStopTargetStopEscort(object sm, string analyzerSession)
        {
            return specialStopEscort2;
        }
        public virtual bool IsOrderValid(OrderWrapper order, StrategyFeeder strategyFeeder, int currentBar, int submitBar, IPreferenceManager preferenceManager)
        {
            return true;
        }

        /// <summary>
        /// The move before the bar at barsAgo (the afterFallingRisingBars bars before it, at least one) went
        /// against the signal with a bar of the given kind, measured against the average body and range of the
        /// ten bars before it: a bear bar before a long, a bull bar before a short; AnyHow takes any move.
        /// </summary>
        protected bool CheckLastMove(ChartFormationHandler cFH, bool isLong, CorrectionBarTypes lastMoveType, IDataSeries open, IDataSeries close, IDataSeries high, IDataSeries low, int barsAgo, int afterFallingRisingBars)
        {
            // AnyHow returns before any series is read.
            if (lastMoveType == CorrectionBarTypes.AnyHow)
                return true;
            // When no handler is passed, a new one is built with null.
            cFH = cFH ?? new ChartFormationHandler(null);
            // The average covers at most 10 bars and only bars older than barsAgo that exist. For
            // example, with high.Count 6 and barsAgo 2, count is 3 and bars 3..5 are used. If
            // count is 0 or less, both loops are skipped and the method returns false.
            int count = Math.Min(10, high.Count - 1 - barsAgo);
            double averageBody = 0, averageRange = 0;
            for (int i = 1; i <= count; i++)
            {
                // Each term is divided by count, so the mean is built in a single pass.
                averageBody += Math.Abs(close[barsAgo + i] - open[barsAgo + i]) / count;
                averageRange += (high[barsAgo + i] - low[barsAgo + i]) / count;
            }
            // Checks bars 1..max(1, afterFallingRisingBars) before barsAgo but never goes past
            // count. For example, afterFallingRisingBars 0 checks only the bar just before.
            for (int i = 1; i <= Math.Max(1, afterFallingRisingBars) && i <= count; i++)
            {
                int ago = barsAgo + i;
                // The range bar types compare against averageRange and the solid type against
                // averageBody. Any other type matches nothing, and the result falls to false.
                switch (lastMoveType)
                {
                    case CorrectionBarTypes.WithWideRangeBar:
                        if (isLong ? cFH.IsBearWideRangeBar(open, close, high, low, ago, averageRange) : cFH.IsBullWideRangeBar(open, close, high, low, ago, averageRange))
                            return true;
                        break;
                    case CorrectionBarTypes.WithMidRangeBar:
                        if (isLong ? cFH.IsBearMidRangeBar(open, close, high, low, ago, averageRange) : cFH.IsBullMidRangeBar(open, close, high, low, ago, averageRange))
                            return true;
                        break;
                    case CorrectionBarTypes.WithSolidBar:
                        if (isLong ? cFH.IsBearSolidBar(open, close, high, low, ago, averageBody) : cFH.IsBullSolidBar(open, close, high, low, ago, averageBody))
                            return true;
                        break;
                }
            }
            return false;
        }
        /// <summary>
        /// The afterFallingRisingBars bars before the bar at barsAgo each fell: a lower high and a lower low
        /// than the bar before them. None asked for (0) always holds.
        /// </summary>
        protected bool IsFalling(ChartFormationHandler cFH, IDataSeries high, IDataSeries low, int barsAgo, int afterFallingRisingBars)
        {
            // Index barsAgo+i+1 is the bar one older than barsAgo+i. Running out of bars, or an
            // equal high or low, gives false. For example, barsAgo 0 and afterFallingRisingBars 2
            // compare bar 1 with bar 2 and bar 2 with bar 3, which needs Count of at least 4.
            for (int i = 1; i <= afterFallingRisingBars; i++)
                if (barsAgo + i + 1 >= high.Count || high[barsAgo + i] >= high[barsAgo + i + 1] || low[barsAgo + i] >= low[barsAgo + i + 1])
                    return false;
            return true;
        }
        /// <summary>
        /// The afterFallingRisingBars bars before the bar at barsAgo each rose: a higher high and a higher low.
        /// </summary>
        protected bool IsRising(ChartFormationHandler cFH, IDataSeries high, IDataSeries low, int barsAgo, int afterFallingRisingBars)
        {
            // The mirror image of IsFalling: an equal high or low, or too few bars, gives false,
            // and a count of 0 gives true.
            for (int i = 1; i <= afterFallingRisingBars; i++)
                if (barsAgo + i + 1 >= high.Count || high[barsAgo + i] <= high[barsAgo + i + 1] || low[barsAgo + i] <= low[barsAgo + i + 1])
                    return false;
            return true;
        }
        public override void Reset()
        {
            // Goes through the virtual SetZero, so a subclass override also changes what Reset and
            // ReInitialize clear.
            SetZero();
        }
        public void InitAndSetupSC(ScriptedConditionBase sc)
        {
            scriptedCondition = sc;
        }

        public void ReInitialize()
        {
            // Clears the signal state first, then the setup flag.
            Reset();
            isSetupPerformed = false;
        }

        protected override bool InitializeParameters(object parent)
        {
            return true;
        }
        public override void CheckExecutionAction(string analyzerSession)
        {
        }
        private void checkExecutionActionCalled()
        {
        }
        public virtual bool IsEntryEscort()
        {
            return true;
        }
        public virtual bool IsAddAndReduceEscort()
        {
            return true;
        }
        public virtual int GetMinimumBars()
        {
            return 0;
        }


        #region IEntry
        public void SetEntry(TradeDirection td, double price)
        {
            // Touches neither the occurrence nor the long and short flags; CheckTradeDirection
            // sets those separately.
            _tradeDirection = td;
            riskEntryPrice = price;
        }

        public double GetEntryPrice()
        {
            return riskEntryPrice;
        }
        /// <summary>
        /// The signal's occurrence of the last bar update (barsAgo 0); the escort keeps no older ones.
        /// </summary>
        public int GetOccured(int barsAgo)
        {
            // Any barsAgo other than 0 gives 0. For example, GetOccured(1) is 0 even right after a
            // signal.
            return barsAgo == 0 ? occuredOnline : 0;
        }
        /// <summary>
        /// Browsable(false) hides the direction from the property grid, and XmlIgnore keeps it out
        /// of XML serialization.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore()]
        [Clonable(AllowAutoClone = false)]
        public TradeDirection TradeDirection
        {
            get
            {
                return _tradeDirection;
            }
            set
            {
                _tradeDirection = value;
            }
        }
        public void SetEntryPrice(double price)
        {
            riskEntryPrice = price;
        }
        protected virtual void SetOccured(int occured)
        {
            this.occured = (sbyte)occured;
            occuredOnline = occured;
        }
        protected void SetIsLong(bool islong)
        {
            longSignal = islong;
        }
        protected void SetIsShort(bool isshort)
        {
            shortSignal = isshort;
        }
        public void ResetOccured()
        {
            // Clears both stored copies of the occurrence but leaves the direction, price and
            // flags unchanged.
            occured = 0;
            occuredOnline = 0;
        }
        /// <summary>
        /// No signal: before a bar update the escort drops the last bar's signal, direction and price.
        /// </summary>
        protected virtual void SetZero()
        {
            ResetOccured();
            longSignal = shortSignal = false;
            _tradeDirection = TradeDirection.Flat;
            riskEntryPrice = 0;
        }
        /// <summary>
        /// A long (short) signal: the entry is a buy (sell) at the given price.
        /// </summary>
        public virtual void SetLong(double op)
        {
            // Only the matching flag is set; the opposite one keeps its value until SetZero clears
            // both.
            SetIsLong(true);
            SetEntry(TradeDirection.Buy, op);
        }
        public virtual void SetShort(double op)
        {
            SetIsShort(true);
            SetEntry(TradeDirection.Sell, op);
        }
        public virtual void SetOutPutValues()
        {
        }
        public virtual bool IsReversalEscort()
        {
            return false;
        }
        public virtual bool IsHighQuality()
        {
            return true;
        }
        public virtual bool IsAutomatedEntry()
        {
            return automated;
        }
        public virtual int GetQualityCounter()
        {
            return 0;
        }
        protected bool IsExternal => true;

        #endregion
        public virtual bool IsEntryValid()
        {
            return true;
        }
        protected void CloneNames(EntryBase clonedEntry)
        {
            // Copies only the two name fields.
            clonedEntry.strategyName = strategyName;
            clonedEntry.techStrategyName = techStrategyName;
        }
        /// <summary>
        /// The session name passed to the Get...Escort methods and to CheckExecutionAction: the
        /// strategy feeder's session.
        /// </summary>
        protected string AnalyzerSession
        {
            get
            {
                return _analyzerSession;
            }
        }


        public override string ToString()
        {
            // Uses the runtime type, so each subclass shows its own class name.
            return GetType().Name;
        }

        /// <summary>
        /// The settings below share the category Base, so they appear as one group in a property
        /// grid.
        /// </summary>
        [Description("")]
        [Category("Base")]
        [DisplayName("BreakEvenAfterN...")]
        public double BreakEvenAfterNRisks
        {
            get
            {
                return breakEvenAfterNRisks;
            }
            set
            {
                breakEvenAfterNRisks = value;
            }
        }

        [Description("")]
        [Category("Base")]
        public BreakEvenAfterNType BreakEvenAfterNType
        {
            get
            {
                return breakEvenAfterNType;
            }
            set
            {
                breakEvenAfterNType = value;
            }
        }

        [Description("")]
        [Category("Base")]
        public double BreakEvenTickDifference
        {
            get
            {
                return breakEvenTickDifference;
            }
            set
            {
                breakEvenTickDifference = value;
            }
        }

        [Description("")]
        [Category("Base")]
        public BreakEvenTickDifferenceType BreakEvenTickDifferenceType
        {
            get
            {
                return breakEvenTickDifferenceType;
            }
            set
            {
                breakEvenTickDifferenceType = value;
            }
        }

        /// <summary>
        /// The values offered come from SoundsListConverter; the default "Alarm 3" is also what
        /// GetSoundName returns.
        /// </summary>
        [TypeConverter(typeof(SoundsListConverter))]
        [Description("")]
        [Category("Base")]
        public string SignalSound
        {
            get
            {
                return signalSound;
            }
            set
            {
                signalSound = value;
            }
        }

        [Description("")]
        [Category("Base")]
        public bool Automated
        {
            get
            {
                return automated;
            }
            set
            {
                automated = value;
            }
        }

        /// <summary>
        /// Defaults to a stop order.
        /// </summary>
        [Description("")]
        [Category("Base")]
        [TypeConverter(typeof(OrderTypeConverter))]
        public OrderType OrderType
        {
            get
            {
                return orderType;
            }
            set
            {
                orderType = value;
            }
        }

        [Description("")]
        [Category("Base")]
        public bool SendSignalMail
        {
            get
            {
                return sendSignalMail;
            }
            set
            {
                sendSignalMail = value;
            }
        }

        [Description("")]
        [Category("Base")]
        public bool SendSignalMobileNotification
        {
            get
            {
                return sendSignalMobileNotification;
            }
            set
            {
                sendSignalMobileNotification = value;
            }
        }

        [Category("Base")]
        [DisplayName("Show in Dynamic Scanner")]
        [Description("")]
        public bool ShowInDynamicScanner
        {
            get
            {
                return showInDynamicScanner;
            }
            set
            {
                showInDynamicScanner = value;
            }
        }

        /// <summary>
        /// Edited through RiskListConverter, which limits the value to that converter's list.
        /// </summary>
        [Category("Base")]
        [Description("")]
        [TypeConverter(typeof(RiskListConverter))]
        public double SpecificRiskPercent
        {
            get
            {
                return riskPercent;
            }
            set
            {
                riskPercent = value;
            }
        }

        [Category("Base")]
        [Description("")]
        public double SpecificRiskAmount
        {
            get
            {
                return riskAmount;
            }
            set
            {
                riskAmount = value;
            }
        }
        #region mail & notification

        public void SendMobileNotification()
        {
        }

        public void SendSignalEmail()
        {
        }

        private bool CheckIfAlreadySent()
        {
            return true;
        }
        /// <summary>
        /// Static, so one dictionary is shared by all entries. Its key pairs a time frame with a
        /// string.
        /// </summary>
        internal static readonly Dictionary<Pair<ITimeFrame, string>, IEmailAdvSender> emailSenderCache = new Dictionary<Pair<ITimeFrame, string>, IEmailAdvSender>();
        /// <summary>
        /// MethodImplOptions.Synchronized on an instance method takes a lock on this instance for
        /// the whole call.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private IEmailAdvSender GetEmailSender()
        {
            return null;
        }
        #endregion

    }
}
