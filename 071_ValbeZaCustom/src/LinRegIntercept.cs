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
        /// <summary>
        /// Plots and a default Period must be set here, before OnCalculate runs.
        /// </summary>
        protected override void OnInit()
        {
        }
    #region Methods
        /// <summary>
        /// Outputs the regression constant over the last Period bars; together with the slope it
        /// fixes the line, e.g. intercept 100 and slope 0.5 give 102 at x = 4.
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
