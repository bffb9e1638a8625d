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
        protected override void OnInit()
        {
            IsOverlay = false;
            Add(new OutputDescriptor(System.Drawing.Color.Orange, "LinRegSlope"));
        }
    #region

        /// <summary>
        /// Slope is the price change per bar of the fitted line; a positive value means the fitted
        /// line rises.
        /// </summary>
        protected override void OnCalculate()
        {
            // The fitted line passes through the mean of the last Period values at their middle bar, so its slope
            // is the end value (LinReg) less the mean (SMA), over half the window.
            if (Period < 2 || ProcessingBarIndex < Period - 1)
                return;
            OutSeries.Set((LinReg(InSeries, Period)[0] - SMA(InSeries, Period)[0]) * 2 / (Period - 1));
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
