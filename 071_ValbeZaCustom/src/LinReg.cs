using System.ComponentModel;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Plugins;

namespace ValbeZa.Custom
{
    /// <summary>
    /// A linear regression trend line is drawn through the price range of a financial security during a predetermined period. 
    /// Linear regression is usually determined with the help of the least squares method. The regression line can (contrary to a moving average) deliver very well visible, but not smoothed signals for the trend of a financial security. 
    /// The regression channel is created at the level of two standard deviations above and below the regression line.
    /// </summary>
    [Description("Linear Regression is used to determine trends. Here, the prices are set as dependent variables, and time is set as an independent variable. Using the method for determination of the smallest square, a straight line is placed through the price movements in such a way that the distance between the prices and the line deviates as little as possible. Using this method also establishes a trend between two points in time. The regression line can be found in the middle of the price channel, and the indicator provides the end values of multiple linear regression trend lines. Each point along this indicator is therefore an end value of a linear regression trend line. What results is quite similar to a smoothing average, with the difference that the regression line exhibits less lag.")]
    public class LinReg : Indicator
    {
        protected override void OnInit()
        {
            Add(new OutputDescriptor(System.Drawing.Color.Orange, "LinReg"));
        }

    #region Methods

        /// <summary>
        /// Fits a least-squares line over the last Period bars and outputs its end value; with
        /// Period 1 there is a single point, so no slope can be fitted.
        /// </summary>
        protected override void OnCalculate()
        {
            if (Period <= 0)
                return;
            // x runs 0 … n - 1 from the oldest bar to this one.
            int n = System.Math.Min(Period, ProcessingBarIndex + 1);
            double sumX = n * (n - 1) / 2.0, sumX2 = (n - 1) * n * (2.0 * n - 1) / 6, sumY = 0, sumXY = 0;
            for (int barsAgo = 0; barsAgo < n; barsAgo++)
            {
                sumY += InSeries[barsAgo];
                sumXY += (n - 1 - barsAgo) * InSeries[barsAgo];
            }
            double slope = n == 1 ? 0 : (n * sumXY - sumX * sumY) / (n * sumX2 - sumX * sumX);
            OutSeries.Set((sumY - slope * sumX) / n + slope * (n - 1));
        }

    #endregion

    #region Properties

        /// <summary>
        /// Numbers of historical bars
        /// </summary>
        [Description("Numbers of historical bars")]
        [InputParameter]
        public int Period { get; set; }

        /// <summary>
        /// A fixed 0 means no middle range threshold is offered.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public override double MiddleRange
        {
            get { return 0; }
        }

        /// <summary>
        /// Null means there is no sensor series, so consumers must not dereference it.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public override IDataSeries Sensor
        {
            get { return null; }
        }

        /// <summary>
        /// Only the lower filter direction applies to this indicator, unlike the both-sides filter
        /// of the channel indicators.
        /// </summary>
        public override ConditionsFilter ConditionFilter
        {
            get
            {
                return ConditionsFilter.FilterLower;
            }
        }

        #endregion
    }
}
