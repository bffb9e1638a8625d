using System.ComponentModel;
using ValbeZa.API;

namespace ValbeZa.Custom
{
    /// <summary>
    /// Tests for a key reversal at the specified SMA
    /// </summary>
    [Description("When a key reversal happens at the specified SMA")]
    public class KeyReversalUpAtSMA : Indicator
    {
        protected override void OnInit()
        {
            IsOverlay = false;
            Add(new OutputDescriptor(System.Drawing.Color.Green, "KeyReversal"));
        }
    #region Methods
        protected override void OnCalculate()
        {
            // 1 where a key reversal's bar reaches the SMA from above.
            double average = SMA(SMAPeriod)[0];
            OutSeries.Set(KeyReversalUp(Period)[0] == 1 && ProcessingBarIndex >= SMAPeriod - 1 && Low[0] <= average ? 1 : 0);
        }

        /// <summary>
        /// The bars needed before the first value: the longer of the key reversal's Period bars and the SMA's, and the bar before.
        /// </summary>
        protected override int GetRequiredBarsCount()
        {
            return System.Math.Max(Period, SMAPeriod) + 1;
        }

    #endregion

    #region Properties
        /// <summary>
        /// Count of historical periods
        /// </summary>
        [Description("Count of historical periods")]
        [InputParameter]
        public int Period { get; set; }

        /// <summary>
        /// Look back period for SMA.
        /// </summary>
        [Description("Look back period for SMA.")]
        [InputParameter]
        public int SMAPeriod { get; set; }

    #endregion
    }
}
