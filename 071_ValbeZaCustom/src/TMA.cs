/*
 * Plots the Triangular Moving Average as one SMA taken of another, so that the middle bars of the
 * window carry the most weight. Both lengths come from Period on every bar, and no value is set
 * until enough bars exist for both averages.
 */
using System.ComponentModel;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Plugins;
using ValbeZa.Custom;

namespace ValbeZa.Custom
{
    [Description("The Triangular Moving Average is a specifically weighted average with a special smoothing component. The weightings are not linear but are assigned a triangular pattern. The weighting for a 7-period average would thus be 1,2,3,4,3,2,1. The median value of the time series will be given more weight, and the newest i.e. oldest data less.")]
    public class TMA : Indicator
    {
        /// <summary>
        /// _firstPeriod and _secondPeriod are worked out anew on each bar from _period.
        /// </summary>
        private int _period;
        private int _firstPeriod;
        private int _secondPeriod;

        protected override void OnInit()
        {
            Add(new OutputDescriptor(System.Drawing.Color.Orange, "TMA"));
        }

        protected override void OnCalculate()
        {
            // The SMA over (Period + 1) / 2 bars of the SMA over Period / 2 + 1 bars (for Period 7: of length 4 and 4).
            _firstPeriod = _period / 2 + 1;
            _secondPeriod = (_period + 1) / 2;
            // For Period 7 this waits until bar index 6, the 7th bar, because the two SMAs of 4
            // overlap by one bar. A Period of 0 or less sets no value at all.
            if (_period <= 0 || ProcessingBarIndex < _firstPeriod + _secondPeriod - 2)
                return;
            // The inner SMA is taken over the input, and the outer one over that inner series.
            OutSeries.Set(SMA(SMA(InSeries, _firstPeriod), _secondPeriod)[0]);
        }

        #region Properties

        [InputParameter()]
        [Description("Count of historical Bars")]
        public int Period
        {
            get { return _period; }
            set { _period = value; }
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

        public override ConditionsFilter ConditionFilter
        {
            get { return ConditionsFilter.SensorOverIndicator; }
        }

        #endregion
    }
}
