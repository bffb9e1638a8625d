using System.ComponentModel;

using ValbeZa.API;
using ValbeZa.Plugins;
using ValbeZa.Custom;
using ValbeZa.Helper;
using System.Runtime.ExceptionServices;

namespace ValbeZa.Custom
{
    /// <summary>
    /// Returns 1 if &lt;n&gt; of consecutive bars are up, else the return value is 0. Following possibilities 1)the close is above the open 2)the bars makes a higher high 3) the bars makes a higher low.
    /// </summary>
    [Description("Returns 1 if <n> of consecutive bars are up, else the return value is 0. Following possibilities 1)the close is above the open 2)the bars makes a higher high 3) the bars makes a higher low.")]
	public class NBarsUp : Indicator
	{
        private int barCount;
        /// <summary>
        /// Separate counters for each criterion, so a run can be tracked for each enabled test on
        /// its own.
        /// </summary>
        private int barUpCount;
        private int higherHighCount;
        private int higherLowCount;
        private int startBar;
        private bool barUp;
        private bool higherHigh;
        private bool higherLow;

		#region OnInit()

        protected override void OnInit()
        {
            IsOverlay = false;
            Add(new OutputDescriptor(System.Drawing.Color.Green, "Trigger"));
        }

		#endregion

		#region OnCalculate()

		///<summary>
		///Calculated. Entry point to calculate your indicator with your own formula.
		///</summary>
        protected override void OnCalculate()
        {
            // 1 once each enabled test has held for the last BarCount bars, else 0.
            startBar = barCount;
            if (ProcessingBarIndex < startBar)
            {
                OutSeries.Set(0);
                return;
            }
            EvaluateBars();
            OutSeries.Set((!barUp || barUpCount == barCount) && (!higherHigh || higherHighCount == barCount)
                && (!higherLow || higherLowCount == barCount) ? 1 : 0);
        }
		#endregion

        #region Methods

        /// <summary>
        /// Counts, for each test, the bars up to this one that pass it in a row (at most BarCount).
        /// </summary>
        private void EvaluateBars()
        {
            barUpCount = higherHighCount = higherLowCount = 0;
            while (barUpCount < barCount && Close[barUpCount] > Open[barUpCount])
                barUpCount++;
            while (higherHighCount < barCount && High[higherHighCount] > High[higherHighCount + 1])
                higherHighCount++;
            while (higherLowCount < barCount && Low[higherLowCount] > Low[higherLowCount + 1])
                higherLowCount++;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Length of the run of bars that the enabled tests are applied to.
        /// </summary>
        [Description("Count of historical bars")]
        [DisplayName("Bar Count")]
        [InputParameter]
        public int BarCount
        {
            get { return barCount; }
            set { barCount = value; }
        }

        /// <summary>
        /// Each bool switches one test on. Up to three tests can be on together: close above open,
        /// higher high, and higher low.
        /// </summary>
        [Description("Close to be higher than the open for other bars.")]
        [DisplayName("Bar Up")]
        [InputParameter]
        public bool BarUp
        {
            get { return barUp; }
            set { barUp = value; }
        }

        [Description("High to be higher than the high of the former bars.")]
        [DisplayName("Higher High")]
        [InputParameter]
        public bool HigherHigh
        {
            get { return higherHigh; }
            set { higherHigh = value; }
        }

        [Description("Low to be higher than the low of the former bars.")]
        [DisplayName("Higher Low")]
        [InputParameter]
        public bool HigherLow
        {
            get { return higherLow; }
            set { higherLow = value; }
        }
        #endregion
    }
}
