/*
 * Produces an entry signal when a bar moves wholly to one side of the 8-period average of closes,
 * then passes that signal and a stop price one tick beyond the bar to the base class's
 * CheckTradeDirection. PerformBarUpdate does all the work: it calls SetZero, requires at least
 * GetMinimumBars closes, compares the current and previous bars with the average, and hands over a
 * signal of 1, -1 or 0. CloneEscort copies the input parameters into a new instance, and the two
 * signal flags decide which escort roles the signal reports. The init, calculate and parameter
 * hooks do nothing here.
 */
using ValbeZa.API;
using ValbeZa.Plugins;
using ValbeZa.Helper;
using ValbeZa.UserFunctions;
using System.ComponentModel;

namespace ValmeTor.EntryEscorts
{
    public class Entry_EightTrain : ValmeTor.Base.EntryBase
    {
        #region Members
        /// <summary>
        /// SetOccured sets this back to null every time it stores a new signal value.
        /// </summary>
        private DataSeries _occuredOnlineTouchedBoolinger;
        #endregion

        protected override void OnInit()
        {

            
        }

        protected override void OnCalculate()
        {
        }

        /// <summary>
        /// The eight train: long on the first bar that lies wholly above the SMA 8 of the closes (its low above it,
        /// the bar before not), after AfterFallingRisingBars falling bars; short on the first bar wholly below it
        /// (its high below it), after as many rising bars. The entry is a stop one tick beyond the signal bar.
        /// </summary>
        public override bool PerformBarUpdate()
        {
            // SetZero runs before the guard, so it is called even when the method returns false
            // for too few bars.
            SetZero();
            var f = strategyFeeder;
            // With fewer than 10 closes (the GetMinimumBars value), the method returns false and
            // CheckTradeDirection is not called; 9 closes stop here.
            if (f == null || f.Close == null || f.Close.Count < GetMinimumBars())
                return false;
            var closes = new DoubleSeries(f.Close);
            // Reading the average at offset 0 and offset 1 separates a fresh cross from a bar that
            // was already beyond the line.
            double sma = closes.SMA(0, 8), smaBefore = closes.SMA(1, 8);
            int occured = 0;
            // The long test runs first, so a bar gives at most one direction; occured stays 0 when
            // neither test holds.
            if (f.Low[0] > sma && f.Low[1] <= smaBefore && IsFalling(f.cfh, f.High, f.Low, 0, AfterFallingRisingBars))
                occured = 1;
            else if (f.High[0] < sma && f.High[1] >= smaBefore && IsRising(f.cfh, f.High, f.Low, 0, AfterFallingRisingBars))
                occured = -1;
            // When there is no time data, default(DateTime) is passed to the reference-market
            // lookup.
            var time = f.Time != null && f.Time.Count > 0 ? f.Time[0] : default(System.DateTime);
            // The stop sits one tick past the signal bar: with a high of 100.50 and tickSize 0.25,
            // a long stop is 100.75. Any signal that is not positive, including 0, uses the low
            // minus one tick.
            CheckTradeDirection(occured, Direction, EntryAgainstTheReferenceMarket, f.myActualPerformance,
                GetReferenceMarketPerformance(f, EntryAgainstTheReferenceMarket, time), occured > 0 ? f.High[0] + f.tickSize : f.Low[0] - f.tickSize);
            return true;
        }

        protected override bool InitializeParameters(object parent)
        {
            return true;
        }

        public override bool IsEntryEscort()
        {
            return IsEntrySignal;
        }

        public override bool IsAddAndReduceEscort()
        {
            return IsAddAndReduceSignal;
        }

        public override int GetMinimumBars()
        {
            // PerformBarUpdate checks Close.Count against this value before it reads any bars.
            int minBars = 10;
            return minBars;
        }

        public override string GetSoundName()
        {
            return "Beeper.wav";
        }

        public override bool IsOrderValid(ValmeTor.Base.OrderWrapper order, ValmeTor.Base.StrategyFeeder strategyFeeder, int currentBar, int submitBar, IPreferenceManager config)
        {
            return true;
        }

        protected override void SetOccured(int occured)
        {
            // Stores the signal and clears _occuredOnlineTouchedBoolinger, so that field is null
            // after each new value.
            this.occuredOnline = occured;

            this._occuredOnlineTouchedBoolinger = null;


        }

        public override object CloneEscort()
        {
            // Copies all eleven input parameters declared below onto a new instance; occuredOnline
            // is not copied.
            Entry_EightTrain esc_sc = new Entry_EightTrain();


            esc_sc.TouchBollingerBands = this.TouchBollingerBands;

            esc_sc.ExcludeClimacticSignals = this.ExcludeClimacticSignals;
            esc_sc.CurrBarFullRetracement = this.CurrBarFullRetracement;

            esc_sc.PrevSolidBarRetracement = this.PrevSolidBarRetracement;
            esc_sc.PrevWideBarRetracement = this.PrevWideBarRetracement;

            esc_sc.Direction = Direction;
         

            esc_sc.ShowAll = this.ShowAll;

            esc_sc.IsEntrySignal = this.IsEntrySignal;
            esc_sc.IsAddAndReduceSignal = this.IsAddAndReduceSignal;


            esc_sc.EntryAgainstTheReferenceMarket = this.EntryAgainstTheReferenceMarket;
            esc_sc.AfterFallingRisingBars = this.AfterFallingRisingBars;

            return esc_sc;
        }

        /// <summary>
        /// Hidden from the property browser and from XML serialization; the getter returns null.
        /// </summary>
        [Browsable(false)]
        [System.Xml.Serialization.XmlIgnore()]
        public DataSeries Occured {
            get {
                
                return null;
            }
        }

        #region Input-Parameters

        [InputParameter]
        [Description("")]
        public bool TouchBollingerBands { get; set; } = true;

        [InputParameter]
        [Description("")]
        public bool ExcludeClimacticSignals { get; set; } = true;

        [InputParameter]
        [Description("")]
        public bool CurrBarFullRetracement { get; set; } = true;


        [InputParameter]
        [Description("")]
        public int PrevSolidBarRetracement { get; set; } = 0;

        [InputParameter]
        [Description("")]
        public int PrevWideBarRetracement { get; set; } = 0;

        [InputParameter]
        [Description("")]
        public Directions Direction { get; set; } = Directions.LongAndShort;

        [InputParameter]
        [Description("")]
        public bool EntryAgainstTheReferenceMarket { get; set; } = true;


        /// <summary>
        /// PerformBarUpdate passes this as the bar count to IsFalling for longs and to IsRising for
        /// shorts.
        /// </summary>
        [InputParameter]
        [Description("")]
        public int AfterFallingRisingBars { get; set; } = 0;





        /// <summary>
        /// Hides the base member with new; IsEntryEscort reads this property, not the base one.
        /// </summary>
        [InputParameter]
        [Description("If true, this signal will be used as a entry signal")]
        public new bool IsEntrySignal { get; set; } = true;

        /// <summary>
        /// Also hides the base member; IsAddAndReduceEscort returns this value.
        /// </summary>
        [InputParameter]
        [Description("If true, this signal will be used to increase the postion size of the current trade ")]
        public new bool IsAddAndReduceSignal { get; set; } = true;

        [InputParameter]
        [Description("")]
        public bool ShowAll { get; set; } = true;



        #endregion
    }
}
