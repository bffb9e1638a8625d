using System.ComponentModel;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Custom;
using ValbeZa.Plugins;
using ValbeZa.Helper;

/// <description>
/// Indicator Variable Moving Average
/// </description>
/// 

#region ValbeZa Automatically Generated Code. DO NOT CHANGE!
namespace ValbeZa.Custom
{
    /// <summary>
    /// The Variable Moving Average is an EMA that automatically applies smoothing
    /// to the fluctuations in the market.
    /// 
    /// The sensitivity grows as more weight is placed on “fresher” data.
    /// </summary>
    [Description("The Variable Moving Average is an EMA that automatically applies smoothing to the fluctuations in the market." +
        " The sensitivity grows as more weight is placed on “fresher” data.")]
    public class VMA : Indicator
    {
        protected override void OnInit()
        {
            Add(new OutputDescriptor(System.Drawing.Color.Orange, "VMA"));
        }

        protected override void OnCalculate()
        {
            // An EMA over Period whose factor is scaled by the volatility index |CMO(VolatilityPeriod)| / 100.
            if (ProcessingBarIndex == 0)
            {
                OutSeries.Set(InSeries[0]);
                return;
            }
            double alpha = 2.0 / (_Period + 1) * System.Math.Abs(CMO(InSeries, _VolatilityPeriod)[0]) / 100;
            OutSeries.Set(alpha * InSeries[0] + (1 - alpha) * OutSeries[1]);
        }

        /// <summary>
        /// The bars needed before the first value: the longer of Period and the volatility index's VolatilityPeriod.
        /// </summary>
        protected override int GetRequiredBarsCount()
        {
            return System.Math.Max(_Period, _VolatilityPeriod);
        }

        #region Properties

        /// <summary>
        /// The smoothing length. It is stored separately from VolatilityPeriod and is not checked
        /// against it.
        /// </summary>
        [Description("VMA period.")]
        [InputParameter]
        public int Period
        {
            get { return _Period; }
            set { _Period = value; }
        }
        private int _Period;        
        /// <summary>
        /// Sets how many bars the volatility (CMO) measure covers. Any int is accepted.
        /// </summary>
        [InputParameter]
        [Description("CMO Period")]
        public int VolatilityPeriod
        {
            get { return _VolatilityPeriod; }
            set { _VolatilityPeriod = value; }
        }
        private int _VolatilityPeriod;
        /// <summary>
        /// The zero middle line is hidden from users and not saved.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore()]
        public override double MiddleRange
        {
            get
            {
                return 0;
            }
        }
        /// <summary>
        /// The first output serves as the sensor, so changing the output order changes what
        /// consumers read.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore()]
        public override IDataSeries Sensor
        {
            get { return Outputs[0]; }
        }    
        #endregion

        /// <summary>
        /// Grouped with the MACD-type filters.
        /// </summary>
        public override ConditionsFilter ConditionFilter
        {
            get 
            {
				return ConditionsFilter.Macd;
			}
        }
    }
}
#endregion
