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
        /// Returns true for every bar regardless of the input values, so callers always see a
        /// successful update.
        /// </summary>
        public override bool PerformBarUpdate()
        {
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
            return true;
        }

        /// <summary>
        /// IsEntryEscort, IsAddAndReduceEscort and IsReversalEscort all return true no matter how
        /// IsEntrySignal or IsAddAndReduceSignal are set.
        /// </summary>
        public override bool IsEntryEscort()
        {
            return true;
        }

        public override bool IsAddAndReduceEscort()
        {
            return true;
        }

        public override bool IsReversalEscort()
        {
            return true;
        }

        /// <summary>
        /// A minimum of zero bars means the platform need not wait for any history before calling
        /// this escort.
        /// </summary>
        public override Int32 GetMinimumBars()
        {
            return 0;
        }

        /// <summary>
        /// Returns null rather than a name, so any caller playing a sound must handle the null.
        /// </summary>
        public override string GetSoundName()
        {
            return null;
        }

        /// <summary>
        /// The occured value is not stored, so calling this leaves Occured unchanged.
        /// </summary>
        protected override void SetOccured(int occured)
        {

        }


        /// <summary>
        /// Returns null instead of a copy, so code that clones escorts gets no instance and must
        /// handle null.
        /// </summary>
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
