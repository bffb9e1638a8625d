using System.ComponentModel;
using ValbeZa.API;

namespace ValbeZa.Custom
{
    /// <summary>
    /// KeyReversalDown searches within a predefined number of periods to find turning points with the following characteristics:
    /// 1) The current close is lower than the previous close2) The current high is higher than or equal to the highest high of the last n bars 
    /// </summary>
    [Description("KeyReversalDown searches within a predefined number of periods to find turning points with the following characteristics: 1) The current close is lower than the previous close2) The current high is higher than or equal to the highest high of the last n bars ")]
    public class KeyReversalUp : Indicator
    {
        /// <summary>
        /// Plots and defaults for Period must be set here, before OnCalculate runs.
        /// </summary>
        protected override void OnInit()
        {
        }
    #region Methods
        /// <summary>
        /// Needs Period earlier bars plus the previous close, so the first Period bars cannot give
        /// a signal.
        /// </summary>
        protected override void OnCalculate()
        {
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
