using System;
using System.Collections;
using System.Collections.Generic;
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
    /// Base for entry signals. It holds the entry settings shown in the property grid, keeps the
    /// stop and target escorts, and sends signal mail and mobile notifications. Subclasses override
    /// the virtual hooks to supply their own signal logic.
    /// </summary>
    public class EntryBase : EscortBase, IEntryBase
    {
        #region Backingfields
        /// <summary>
        /// Defaults for the break-even rule: move to break-even after 1.0 risks taken, with a tick
        /// difference of 0.0.
        /// </summary>
        private double breakEvenAfterNRisks = 1.0;
        private BreakEvenAfterNType breakEvenAfterNType = BreakEvenAfterNType.Risks;
        /// <summary>
        /// The difference is read in ticks by default, as BreakEvenTickDifferenceType says.
        /// </summary>
        private double breakEvenTickDifference = 0.0;
        private BreakEvenTickDifferenceType breakEvenTickDifferenceType = BreakEvenTickDifferenceType.Ticks;

        /// <summary>
        /// New instances start automated, with stop orders, with mail, mobile and scanner output
        /// turned on, and with the "Alarm 3" sound.
        /// </summary>
        private bool automated = true;
        private OrderType orderType = OrderType.Stop;

        private bool sendSignalMail = true;
        private bool sendSignalMobileNotification = true;
        private bool showInDynamicScanner = true;
        /// <summary>
        /// Risk percent and risk amount both start at 0.0.
        /// </summary>
        private double riskPercent;
        private double riskAmount;

        /// <summary>
        /// Holds one signed byte per bar. The sbyte type keeps each value within -128 to 127.
        /// </summary>
        protected SByteSeries occurance;
        private DataSeries entryPrice;
        private string signalSound = "Alarm 3";
        private BoolSeries _Long;
        private BoolSeries _Short;
        protected Bars bars;
        /// <summary>
        /// The per-instance occurrence value, also stored as sbyte. GetOccured and SetOccured pass
        /// it as int, so a value set through them must fit in -128 to 127.
        /// </summary>
        private sbyte occured = 0;
        /// <summary>
        /// The occurrence last set while the escort runs online.
        /// </summary>
        protected int occuredOnline;
        protected bool longSignal;
        protected bool shortSignal;
        private double riskEntryPrice;
        private TradeDirection _tradeDirection;
        protected bool isAutomatedEntry;
        protected int lookBackForClimactics;
        protected StrategyFeeder strategyFeeder;
        private ScriptedConditionBase scriptedCondition;
        #endregion

        #region Strategies & Escorts
        /// <summary>
        /// Every escort starts as null. Code that reads one before the matching Set call runs must
        /// handle null.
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


        /// <summary>
        /// Per-bar hook for subclasses. The base version always returns true.
        /// </summary>
        public virtual bool PerformBarUpdate()
        {
            return true;
        }
        public void BackUpStrategies()
        {
        }
        public void RecoverStrategies()
        {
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
        /// <summary>
        /// Subclasses can override this to veto an entry. The base version always returns true.
        /// </summary>
        protected virtual bool CheckAir(bool isLong, double actualPrice, StrategyFeeder stratFeeder)
        {
            return true;
        }
        public virtual void SetUp(StrategyFeeder stratFeeder)
        {
        }
        protected void CheckTradeDirection(int occured, Directions tradeDirection, bool entryAgainstTheReferenceMarket, double myActualPerformance, double refMarketPerformance, double entryPrice)
        {
        }
        public virtual string GetSoundName()
        {
            return null;
        }
        public override string GetTechStrategyName()
        {
            return null;
        }
        public void SetInitialStopEscort(IStopBase initialStop)
        {
        }
        public void SetSoftStopEscort(IStopBase softStop)
        {
        }
        public void SetHardStopEscort(IStopBase hardStop)
        {
        }
        public void SetTargetEscort(ITargetBase target)
        {
        }
        public ITargetBase TargetEscort
        {
            get
            {
                return null;
            }
        }
        public void SetStopTargetStopEscort(IStopBase stop)
        {
        }


        public IStopBase GetSoftStopEscort(object sm, string analyzerSession)
        {
            return null;
        }
        public IStopBase GetInitialStopEscort(object sm, string analyzerSession)
        {
            return null;
        }
        public IStopBase GetHardStopEscort(object sm, string analyzerSession)
        {
            return null;
        }
        public ITargetBase GetTargetEscort(object sm, string analyzerSession)
        {
            return null;
        }
        public IStopBase GetStopTargetStopEscort(object sm, string analyzerSession)
        {
            return null;
        }
        /// <summary>
        /// Subclasses can override this to reject an order. The base version always accepts it.
        /// </summary>
        public virtual bool IsOrderValid(OrderWrapper order, StrategyFeeder strategyFeeder, int currentBar, int submitBar, IPreferenceManager preferenceManager)
        {
            return true;
        }

        protected bool CheckLastMove(ChartFormationHandler cFH, bool isLong, CorrectionBarTypes lastMoveType, IDataSeries open, IDataSeries close, IDataSeries high, IDataSeries low, int barsAgo, int afterFallingRisingBars)
        {
            return true;
        }
        protected bool IsFalling(ChartFormationHandler cFH, IDataSeries high, IDataSeries low, int barsAgo, int afterFallingRisingBars)
        {
            return true;
        }
        protected bool IsRising(ChartFormationHandler cFH, IDataSeries high, IDataSeries low, int barsAgo, int afterFallingRisingBars)
        {
            return true;
        }
        public override void Reset()
        {
        }
        public void InitAndSetupSC(ScriptedConditionBase sc)
        {
        }

        public void ReInitialize()
        {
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
        /// <summary>
        /// The number of bars needed before a signal can be evaluated. The base version returns 0,
        /// so no warm-up is required.
        /// </summary>
        public virtual int GetMinimumBars()
        {
            return 0;
        }


        #region IEntry
        public void SetEntry(TradeDirection td, double price)
        {
            _tradeDirection = td;
            riskEntryPrice = price;
        }

        public double GetEntryPrice()
        {
            return riskEntryPrice;
        }
        public int GetOccured(int barsAgo)
        {
            return 0;
        }
        /// <summary>
        /// Browsable(false) hides this property from the property grid, and XmlIgnore leaves it out
        /// of XML serialization. The Clonable attribute marks it as not copied automatically when
        /// the object is cloned.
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
        }
        protected virtual void SetOccured(int occured)
        {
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
        }
        protected virtual void SetZero()
        {
        }
        /// <summary>
        /// A long (short) signal: the entry is a buy (sell) at the given price.
        /// </summary>
        public virtual void SetLong(double op)
        {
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
        /// <summary>
        /// The base class is never a reversal escort but always an entry escort. Subclasses
        /// override these flags to change that.
        /// </summary>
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
            return true;
        }
        public virtual int GetQualityCounter()
        {
            return 0;
        }
        /// <summary>
        /// Expression-bodied property that always returns true.
        /// </summary>
        protected bool IsExternal => true;

        #endregion
        public virtual bool IsEntryValid()
        {
            return true;
        }
        protected void CloneNames(EntryBase clonedEntry)
        {
        }
        /// <summary>
        /// The session name passed to the Get...Escort methods and to CheckExecutionAction. The
        /// base version returns null.
        /// </summary>
        protected string AnalyzerSession
        {
            get
            {
                return null;
            }
        }


        public override string ToString()
        {
            return null;
        }

        /// <summary>
        /// DisplayName replaces the property name in the grid. Category groups these settings under
        /// "Base".
        /// </summary>
        [Description("")]
        [Category("Base")]
        [DisplayName("BreakEvenAfterN...")]
        public double BreakEvenAfterNRisks
        {
            get
            {
                return 0;
            }
            set
            {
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
            }
        }

        [Description("")]
        [Category("Base")]
        public double BreakEvenTickDifference
        {
            get
            {
                return 0;
            }
            set
            {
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
            }
        }

        /// <summary>
        /// SoundsListConverter supplies the list of sound choices shown in the editor for this
        /// property.
        /// </summary>
        [TypeConverter(typeof(SoundsListConverter))]
        [Description("")]
        [Category("Base")]
        public string SignalSound
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        [Description("")]
        [Category("Base")]
        public bool Automated
        {
            get
            {
                return true;
            }
            set
            {
            }
        }

        /// <summary>
        /// OrderTypeConverter controls how OrderType is shown and edited in the property grid.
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
            }
        }

        [Description("")]
        [Category("Base")]
        public bool SendSignalMail
        {
            get
            {
                return true;
            }
            set
            {
            }
        }

        [Description("")]
        [Category("Base")]
        public bool SendSignalMobileNotification
        {
            get
            {
                return true;
            }
            set
            {
            }
        }

        [Category("Base")]
        [DisplayName("Show in Dynamic Scanner")]
        [Description("")]
        public bool ShowInDynamicScanner
        {
            get
            {
                return true;
            }
            set
            {
            }
        }

        /// <summary>
        /// RiskListConverter turns this field into a fixed drop-down list of risk values.
        /// </summary>
        [Category("Base")]
        [Description("")]
        [TypeConverter(typeof(RiskListConverter))]
        public double SpecificRiskPercent
        {
            get
            {
                return 0;
            }
            set
            {
            }
        }

        [Category("Base")]
        [Description("")]
        public double SpecificRiskAmount
        {
            get
            {
                return 0;
            }
            set
            {
            }
        }
        #region mail & notification

        public void SendMobileNotification()
        {
        }

        public void SendSignalEmail()
        {
        }

        /// <summary>
        /// Guard against sending the same signal twice. The base version always reports the signal
        /// as already sent.
        /// </summary>
        private bool CheckIfAlreadySent()
        {
            return true;
        }
        /// <summary>
        /// This cache is static, so every EntryBase instance and every subclass shares it. Each
        /// sender is keyed by the pair of time frame and string, so a second request with an equal
        /// pair reuses the cached sender instead of creating another.
        /// </summary>
        internal static readonly Dictionary<Pair<ITimeFrame, string>, IEmailAdvSender> emailSenderCache = new Dictionary<Pair<ITimeFrame, string>, IEmailAdvSender>();
        /// <summary>
        /// On an instance method, Synchronized locks only this instance. Calls made through
        /// different instances are not serialized against each other, even though they all touch
        /// the same static cache.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private IEmailAdvSender GetEmailSender()
        {
            return null;
        }
        #endregion

    }
}
