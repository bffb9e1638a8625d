using System.ComponentModel;
using ValbeZa.API;

namespace ValbeZa.Custom
{
    /// <summary>
    /// Tests for a key reversal at the specified SMA
    /// </summary>
    [Description("When a key reversal happens at the specified SMA")]
    public class KeyReversalDownAtSMA : Indicator
    {
        protected override void OnInit()
        {
            IsOverlay = false;
            Add(new OutputDescriptor(System.Drawing.Color.Red, "KeyReversal"));
        }
    #region Methods
        protected override void OnCalculate()
        {
            // 1 where a key reversal's bar reaches the SMA from below.
            double average = SMA(SMAPeriod)[0];
            OutSeries.Set(KeyReversalDown(Period)[0] == 1 && ProcessingBarIndex >= SMAPeriod - 1 && High[0] >= average ? 1 : 0);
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
        [InputParameter]
        [Description("Look back period for SMA.")]
        public int SMAPeriod { get; set; }

    #endregion
    }
}
