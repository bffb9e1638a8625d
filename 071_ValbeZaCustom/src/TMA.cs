using System.ComponentModel;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Plugins;
using ValbeZa.Custom;

namespace ValbeZa.Custom
{
    /// <summary>
    /// A 7-period weighting of 1,2,3,4,3,2,1 (sum 16) equals an average of two simple averages of
    /// length 4.
    /// </summary>
    [Description("The Triangular Moving Average is a specifically weighted average with a special smoothing component. The weightings are not linear but are assigned a triangular pattern. The weighting for a 7-period average would thus be 1,2,3,4,3,2,1. The median value of the time series will be given more weight, and the newest i.e. oldest data less.")]
    public class TMA : Indicator
    {
        /// <summary>
        /// Backing fields for Period and the two derived smoothing lengths.
        /// </summary>
        private int _period;
        private int _firstPeriod;
        private int _secondPeriod;

        protected override void OnInit()
        {

        }

        protected override void OnCalculate()
        {

        }

        #region Properties

        [InputParameter()]
        [Description("Count of historical Bars")]
        public int Period
        {
            get { return 0; }
            set { }
        }

        [Browsable(false)]
        [XmlIgnore()]
        public override double MiddleRange
        {
            get { return 0; }
        }

        [Browsable(false)]
        [XmlIgnore()]
        public override IDataSeries Sensor
        {
            get { return null; }
        }

        /// <summary>
        /// Conditions compare the sensor series against the TMA line.
        /// </summary>
        public override ConditionsFilter ConditionFilter
        {
            get { return ConditionsFilter.SensorOverIndicator; }
        }

        #endregion
    }
}
