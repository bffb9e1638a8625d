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
        /// <summary>
        /// Plots and defaults for Period and SMAPeriod must be set here, before OnCalculate runs.
        /// </summary>
        protected override void OnInit()
        {
        }
    #region Methods
        protected override void OnCalculate()
        {
        }

        /// <summary>
        /// Returns how many bars must load before calculation; 0 asks for no lookback, even though
        /// Period and SMAPeriod both reach back.
        /// </summary>
        protected override int GetRequiredBarsCount()
        {
            return 0;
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
