using System.ComponentModel;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Custom;
using ValbeZa.Plugins;
using ValbeZa.Helper;

namespace ValbeZa.Custom
{
    /// <summary>
    /// Exposes a bar-count setting but calculates nothing.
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
            get
            {
                // Always 0, not the default of 3 held in period; set values are discarded.
                return 0;
            }
            set
            {
            }
        }

        #endregion
        protected override void OnInit()
        {
        }

        protected override void OnCalculate()
        {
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
                // Null sensor series, while ConditionFilter still reports the Price filter.
                return null;
            }
        }

        public override ConditionsFilter ConditionFilter
        {
            get
            {
                return ConditionsFilter.Price;
            }
        }
    }
}
