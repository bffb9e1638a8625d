using System.ComponentModel;
using ValbeZa.API;

namespace ValbeZa.Custom
{
    /// <summary>
    /// KeyReversalDown searches within a predefined number of periods to find turning points with the following characteristics:
    /// 1) The current close is lower than the previous close 2) The current high is higher than or equal to the highest high of the last n bars
    /// </summary>
    [Description("KeyReversalDown searches within a predefined number of periods to find turning points with the following characteristics: 1) The current close is lower than the previous close 2) The current high is higher than or equal to the highest high of the last n bars")]
    public class KeyReversalDown : Indicator
    {
        protected override void OnInit()
        {
            IsOverlay = false;
            Add(new OutputDescriptor(System.Drawing.Color.Red, "KeyReversal"));
        }
    #region Methods
        /// <summary>
        /// Needs Period earlier bars plus the previous close, so the first Period bars cannot give
        /// a signal.
        /// </summary>
        protected override void OnCalculate()
        {
            // 1 where the high reaches the highest high of the Period bars before and the close falls below the last close.
            OutSeries.Set(ProcessingBarIndex >= Period && Period > 0 && High[0] >= MAX(High, Period)[1] && Close[0] < Close[1] ? 1 : 0);
        }
    #endregion

    #region Properties
        /// <summary>
        /// Count of historical periods.
        /// </summary>
        [Description("Count of historical periods.")]
        [InputParameter]
        public int Period { get; set; }
    #endregion
    }
}
