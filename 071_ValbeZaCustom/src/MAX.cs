/*
 * Computes a rolling maximum. On each bar it takes the largest input value over the latest Period
 * bars, counting the current one, and writes it to the single green output added in OnInit. While
 * fewer than Period bars exist, the window shrinks to the bars available. A Period of zero or less
 * leaves the output unset for that bar.
 */
using System.ComponentModel;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Custom;
using ValbeZa.Plugins;
using ValbeZa.Helper;

namespace ValbeZa.Custom
{
    /// <summary>
    /// The highest value of the input over the last Period bars.
    /// </summary>
    [Description("Shows the Max value out of a dataseries")]
    public class MAX : Indicator
    {
        #region Variables
        private int period = 3;
        [Description("Count of historical bars")]
        [InputParameter]
        public int Period
        {
            get { return period; }
            set { period = value; }
        }

        #endregion
        protected override void OnInit()
        {
            Add(new OutputDescriptor(System.Drawing.Color.Green, "MAX"));
        }

        /// <summary>
        /// Example with Period 3 at ProcessingBarIndex 1: the loop limit is Min(3, 2) = 2, so only
        /// barsAgo 1 is compared with bar 0, and no bar before the first is read.
        /// </summary>
        protected override void OnCalculate()
        {
            if (period <= 0)
                return;
            double max = InSeries[0];
            for (int barsAgo = 1; barsAgo < System.Math.Min(period, ProcessingBarIndex + 1); barsAgo++)
                max = System.Math.Max(max, InSeries[barsAgo]);
            OutSeries.Set(max);
        }

        [XmlIgnore]
        [Browsable(false)]
        public override double MiddleRange
        {
            get
            {
                return 0;
            }
        }

        [XmlIgnore]
        [Browsable(false)]
        public override ValbeZa.Plugins.IDataSeries Sensor
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Tells the condition filter that this indicator works on price values.
        /// </summary>
        public override ConditionsFilter ConditionFilter
        {
            get
            {
                return ConditionsFilter.Price;
            }
        }
    }
}
