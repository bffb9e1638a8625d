using System.ComponentModel;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Plugins;
using ValbeZa.Helper;

namespace ValbeZa.Custom
{
    [Description("VWMA is a non-cumulated smoothed average. This moving average is weighted based on the various volumes for the periods.")]
    public class VWMA : Indicator
    {
        protected override void OnInit()
        {
        }

        protected override void OnCalculate()
        {
        }

        [InputParameter]
        [Description("Numbers of historical Bars.")]
        public int Period { get; set; }

        /// <summary>
        /// Browsable(false) and XmlIgnore keep this value out of the settings grid and out of saved
        /// settings.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore()]
        public override double MiddleRange
        {
            get
            {
                // 0 is the middle reference level this moving average reports to the chart.
                return 0;
            }
        }

        [Browsable(false)]
        [XmlIgnore()]
        public override IDataSeries Sensor
        {
            // This indicator provides no sensor series, so callers reading Sensor get null.
            get { return null; }
        }


        public override ConditionsFilter ConditionFilter
        {
            get
            {
                // Places this indicator in the moving-average group of the condition filter.
                return ConditionsFilter.Moving_Average;
            }
        }

    }
}
