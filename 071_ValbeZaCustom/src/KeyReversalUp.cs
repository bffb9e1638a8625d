using System.ComponentModel;
using ValbeZa.API;

namespace ValbeZa.Custom
{
    /// <summary>
    /// KeyReversalUp searches within a predefined number of periods to find turning points with the following characteristics:
    /// 1) The current close is higher than the previous close 2) The current low is lower than or equal to the lowest low of the last n bars
    /// </summary>
    [Description("KeyReversalUp searches within a predefined number of periods to find turning points with the following characteristics: 1) The current close is higher than the previous close 2) The current low is lower than or equal to the lowest low of the last n bars")]
    public class KeyReversalUp : Indicator
    {
        protected override void OnInit()
        {
            IsOverlay = false;
            Add(new OutputDescriptor(System.Drawing.Color.Green, "KeyReversal"));
        }
    #region Methods
        /// <summary>
        /// Needs Period earlier bars plus the previous close, so the first Period bars cannot give
        /// a signal.
        /// </summary>
        protected override void OnCalculate()
        {
            // 1 where the low reaches the lowest low of the Period bars before and the close rises above the last close.
            OutSeries.Set(ProcessingBarIndex >= Period && Period > 0 && Low[0] <= MIN(Low, Period)[1] && Close[0] > Close[1] ? 1 : 0);
        }
    #endregion
    #region Properties
        /// <summary>
        /// Count of historical periods
        /// </summary>
        [Description("Count of historical periods")]
        [InputParameter]
        public int Period { get; set; }
    #endregion
    }
}
