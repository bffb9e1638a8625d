using System.ComponentModel;
using ValbeZa.API;

namespace ValbeZa.Custom
{
    /// <summary>
    /// Tests for a key reversal at the specified EMA
    /// </summary>
    [Description("When a key reversal happens at the specified EMA")]
    public class KeyReversalUpAtEMA : Indicator
    {
        /// <summary>
        /// Plots and defaults for Period and EMAPeriod must be set here, before OnCalculate runs.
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
        /// Period and EMAPeriod both reach back.
        /// </summary>
        protected override int GetRequiredBarsCount()
        {
            return 0;
        }

    #endregion

    #region Properties
        /// <summary>
        /// Count of historical Bars
        /// </summary>
        [InputParameter]
        [Description("Count of historical Bars")]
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
