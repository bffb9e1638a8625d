namespace ValmeTor.EntryEscorts
{
    #region Using Directives
    using System;
    using System.ComponentModel;
    using System.Drawing.Drawing2D;
    using System.Xml.Serialization;

    using ValbeZa.API;
    using ValbeZa.UserCode;
    using ValbeZa.Custom;
    using ValbeZa.Plugins;
    using ValbeZa.Plugins.Broker;
    using ValbeZa.Plugins.Escort;
    using ValbeZa.Plugins.Escort.Entry;
    using ValbeZa.Plugins.Escort.Money;
    using ValbeZa.Plugins.Escort.Profit;
    using ValbeZa.Plugins.Indicator;
    using ValbeZa.Plugins.MarketScanner;
    using ValbeZa.Plugins.Screener;
    using ValbeZa.Plugins.Strategy;
    using ValbeZa.Plugins.Strategy.AddOn;
    using ValbeZa.Plugins.Strategy.AddOn.Indicator;
    using ValbeZa.Plugins.Swing;
    using ValbeZa.Plugins.Trade;
    using ValbeZa.Plugins.View;
    using ValbeZa.Text;
    using ValbeZa.Helper;
    using ValbeZa.Plugins.Backtester;
    using ValbeZa.Plugins.Backtester.MarketAnalyzerLog;

    using ValmeTor.Base;
    #endregion

    /// <summary>
    /// Climactic Divergence
    /// </summary>
    public class Entry_ClimacticDivergence : EntryBase
    {
        #region public variables

        /// <summary>
        /// Per-bar signal series; the private setter means only this class can assign the series,
        /// while other code may still read it.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore()]
        public DataSeries Occured { get; private set; }
        #endregion

        #region Input Values

        [Description("")]
        [InputParameter()]
        public bool CurrBarFullRetracement { get; set; }
        [Description("")]
        [InputParameter()]
        public int PrevSolidBarRetracement { get; set; }
        [Description("")]
        [InputParameter()]
        public int PrevWideBarRetracement { get; set; }
        [Description("")]
        [InputParameter()]
        public bool EntryAgainstTheReferenceMarket { get; set; }
        [Description("")]
        [InputParameter()]
        public Directions Direction { get; set; }
        [Description("")]
        [InputParameter()]
        public int AfterFallingRisingBars { get; set; }

        [InputParameter()]
        [Description("If true, this signal will be used to increase the postion size of the current trade ")]
        public bool OnHistoricDayLinesOnly { get; set; }

        [InputParameter()]
        [Description("If true, this signal will be used as a entry signal")]
        public bool IsEntrySignal { get; set; }

        [InputParameter()]
        [Description("If true, this signal will be used to increase the postion size of the current trade ")]
        public bool IsAddAndReduceSignal { get; set; }

        [InputParameter]
        [Description("")]
        public bool ShowAll { get; set; }

        #endregion

        #region Override Methods

        /// <summary>
        /// Allows the user to initialize variables before execution starts, such as user menu extensions.
        /// Will be called once before the main calculation function is executed OR before the 
        /// OnBarUpdate() method is called for the first time.
        /// </summary>
        protected override void OnInit()
        {
        }

        /// <summary>
        /// This method is called every time the indicator has to be recalculated
        /// because either a tick, a bar or the indicator properties changed.
        /// Its used to implement the actual calculation algorithm of your indicator.
        /// </summary>
        protected override void OnCalculate()
        {
        }

        /// <summary>
        /// The climactic divergence: the bar makes a new low of the look-back (below every low of the
        /// lookBackForClimactics bars before it) while its climactic distance (close less the SMA 20 of the
        /// closes, as the ClimacticDistance indicator measures it) stays above the distance of the earlier low,
        /// which closed below its SMA 20: the price's new extreme the distance doesn't confirm, a long signal
        /// (a new high with a lower distance, short). The entry is a stop one tick beyond the signal bar.
        /// </summary>
        public override bool PerformBarUpdate()
        {
            SetZero();
            if (lookBackForClimactics == 0)
                InitializeParameters(this);
            var f = strategyFeeder;
            if (f == null || f.Close == null || f.Close.Count < GetMinimumBars())
                return false;
            var closes = new DoubleSeries(f.Close);
            int lowest = 1, highest = 1;
            for (int i = 2; i <= lookBackForClimactics; i++)
            {
                if (f.Low[i] < f.Low[lowest]) lowest = i;
                if (f.High[i] > f.High[highest]) highest = i;
            }
            System.Func<int, double> distance = ago => f.Close[ago] - closes.SMA(ago, 20);
            int occured = 0;
            if (f.Low[0] < f.Low[lowest] && distance(lowest) < 0 && distance(0) > distance(lowest)
                && IsFalling(f.cfh, f.High, f.Low, 0, AfterFallingRisingBars))
                occured = 1;
            else if (f.High[0] > f.High[highest] && distance(highest) > 0 && distance(0) < distance(highest)
                && IsRising(f.cfh, f.High, f.Low, 0, AfterFallingRisingBars))
                occured = -1;
            var time = f.Time != null && f.Time.Count > 0 ? f.Time[0] : default(DateTime);
            CheckTradeDirection(occured, Direction, EntryAgainstTheReferenceMarket, f.myActualPerformance,
                GetReferenceMarketPerformance(f, EntryAgainstTheReferenceMarket, time), occured > 0 ? f.High[0] + f.tickSize : f.Low[0] - f.tickSize);
            return true;
        }

        /// <summary>
        /// Returns 0 for any value of a, including negative ones.
        /// </summary>
        private int GetFineMarketRetracement(int a)
        {
            return 0;
        }



        /// <summary>
        /// Initialize all needed parameters for the algorithm.
        /// </summary>
        protected override bool InitializeParameters(object parent)
        {
            // The divergence looks back over as many bars as the SMA of the climactic distance spans.
            lookBackForClimactics = 20;
            return true;
        }

        /// <summary>
        /// The escort is an entry or add-and-reduce escort as IsEntrySignal and IsAddAndReduceSignal say; a
        /// divergence signals a reversal.
        /// </summary>
        public override bool IsEntryEscort()
        {
            return IsEntrySignal;
        }

        public override bool IsAddAndReduceEscort()
        {
            return IsAddAndReduceSignal;
        }

        public override bool IsReversalEscort()
        {
            return true;
        }

        /// <summary>
        /// The look-back and the SMA 20 of the earliest bar it reaches.
        /// </summary>
        public override Int32 GetMinimumBars()
        {
            return 40;
        }

        public override string GetSoundName()
        {
            return base.GetSoundName();
        }

        protected override void SetOccured(int occured)
        {
            base.SetOccured(occured);
        }


        public override object CloneEscort()
        {
            return new Entry_ClimacticDivergence
            {
                CurrBarFullRetracement = CurrBarFullRetracement,
                PrevSolidBarRetracement = PrevSolidBarRetracement,
                PrevWideBarRetracement = PrevWideBarRetracement,
                EntryAgainstTheReferenceMarket = EntryAgainstTheReferenceMarket,
                Direction = Direction,
                AfterFallingRisingBars = AfterFallingRisingBars,
                OnHistoricDayLinesOnly = OnHistoricDayLinesOnly,
                IsEntrySignal = IsEntrySignal,
                IsAddAndReduceSignal = IsAddAndReduceSignal,
                ShowAll = ShowAll,
            };
        }

        #endregion
    }
}
