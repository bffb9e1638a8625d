using System.ComponentModel;
using ValbeZa.API;

namespace ValbeZa.Custom
{
    /// <summary>
    /// Tests for a key reversal at the specified EMA
    /// </summary>
    [Description("When a key reversal happens at the specified EMA")]
    public class KeyReversalDownAtEMA : Indicator
    {
        protected override void OnInit()
        {
            IsOverlay = false;
            Add(new OutputDescriptor(System.Drawing.Color.Red, "KeyReversal"));
        }
        #region Methods
        protected override void OnCalculate()
        {
            // 1 where a key reversal's bar reaches the EMA from below.
            double average = EMA(EMAPeriod)[0];
            OutSeries.Set(KeyReversalDown(Period)[0] == 1 && ProcessingBarIndex >= EMAPeriod - 1 && High[0] >= average ? 1 : 0);
        }

        /// <summary>
        /// The bars needed before the first value: the longer of the key reversal's Period bars and the EMA's, and the bar before.
        /// </summary>
        protected override int GetRequiredBarsCount()
        {
            return System.Math.Max(Period, EMAPeriod) + 1;
        }

        #endregion

        #region Properties
        /// <summary>
        /// Count of historical Bars.
        /// </summary>
        [Description("Count of historical Bars.")]
        [InputParameter]
        public int Period { get; set; }

        /// <summary>
        /// Look back period for EMA.
        /// </summary>
        [Description("Look back period for EMA.")]
        [InputParameter]
        public int EMAPeriod { get; set; }

        #endregion
    }
}
