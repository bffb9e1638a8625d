using System.ComponentModel;
using ValbeZa.API;

namespace ValbeZa.Custom
{
    /// <summary>
    /// LinRegIntercept delivers the value where the linear regression line crosses the vertical y- axis.
    ///It is also possible to use the trend equation to address points in the future and in the past. The function always calculates one period forwards.
    /// </summary>
    [Description("The Linear Regression Intercept outputs the value of the regression constant, i.e. the mathematical intersection of where the regression line meets the price axis. A straight line can be accurately determined with the help of the slope and intercept values. ")]
    public class LinRegIntercept : Indicator
    {
        protected override void OnInit()
        {
            Add(new OutputDescriptor(System.Drawing.Color.Orange, "LinRegIntercept"));
        }
    #region Methods
        /// <summary>
        /// Outputs the regression constant over the last Period bars; together with the slope it
        /// fixes the line, e.g. intercept 100 and slope 0.5 give 102 at x = 4.
        /// </summary>
        protected override void OnCalculate()
        {
            // The fitted line at the oldest bar of the window (x = 0): it passes through the mean (SMA) at the
            // middle bar, and the end value (LinReg) lies as far above the mean as the start lies below it.
            if (Period <= 0 || ProcessingBarIndex < Period - 1)
                return;
            OutSeries.Set(2 * SMA(InSeries, Period)[0] - LinReg(InSeries, Period)[0]);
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
