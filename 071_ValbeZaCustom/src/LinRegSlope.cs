using System.ComponentModel;
using ValbeZa.API;

namespace ValbeZa.Custom
{
    /// <summary>
    /// The Linear Regression Slope outputs the slope of the linear regression line, and is a measurement of the regression line’s “elevation”.
    /// </summary>
    [Description("The Linear Regression Slope outputs the slope of the linear regression line, and is a measurement of the regression line’s “elevation”.")]
    public class LinRegSlope : Indicator
    {
        /// <summary>
        /// Plots and a default Period must be set here, before OnCalculate runs.
        /// </summary>
        protected override void OnInit()
        {
        }
    #region

        /// <summary>
        /// Slope is the price change per bar of the fitted line; a positive value means the fitted
        /// line rises.
        /// </summary>
        protected override void OnCalculate()
        {
        }
    #endregion

    #region
        /// <summary>
        /// Count of historical bars
        /// </summary>
        [InputParameter]
        [Description("Count of historical bars")]
        public int Period { get; set; }
    #endregion
    }
}
