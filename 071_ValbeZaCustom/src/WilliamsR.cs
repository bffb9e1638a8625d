/*
 * Computes Williams %R from where the close sits between the highest high and the lowest low of
 * the last Period bars. It is drawn as a separate, non-overlay plot. The overridden properties
 * give the host an upper range of 0, a lower range of -100 and the short-term oscillator filter
 * category.
 */
using System.ComponentModel;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Plugins;
using ValbeZa.Helper;

namespace ValbeZa.Custom
{
    [Description("Developed by Larry Williams, Williams %R is a momentum indicator that is the inverse of the Fast [Stochastic Oscillator]. Also referred to as %R, Williams %R reflects the level of the close relative to the highest high for the look-back period. In contrast, the Stochastic Oscillator reflects the level of the close relative to the lowest low. %R corrects for the inversion by multiplying the raw value by -100. As a result, the Fast Stochastic Oscillator and Williams %R produce the exact same lines, only the scaling is different. Williams %R oscillates between 0 to -100. Readings from 0 to -20 are considered overbought. Readings from -80 to -100 are considered oversold. Unsurprisingly, signals derived from the Stochastic Oscillator are also applicable to Williams %R.")]
    public class WilliamsR : Indicator
    {
        protected override void OnInit()
        {
            IsOverlay = false;
            Add(new OutputDescriptor(System.Drawing.Color.Orange, "Williams %R"));
        }

        /// <summary>
        /// -100 × (highest high − close) / (highest high − lowest low) over the last Period bars.
        /// </summary>
        protected override void OnCalculate()
        {
            // A Period of 0 or less leaves the bar without a value.
            if (Period <= 0)
                return;
            double high = MAX(High, Period)[0], low = MIN(Low, Period)[0];
            // A close at the high gives 0 and a close at the low gives -100. For example, high
            // 110, low 100 and close 107 give -100 × 3 / 10 = -30. A flat window, where high
            // equals low, would divide by zero, so it gets -50, the middle of the scale.
            OutSeries.Set(high - low == 0 ? -50 : -100 * (high - Close[0]) / (high - low));
        }

        [InputParameter]
        [Description("Count of historical bars")]
        public int Period { get; set; }

        [Browsable(false)]
        [XmlIgnore()]
        public override double UpperRange
        {
            get
            {
                return 0;
            }
        }

        [Browsable(false)]
        [XmlIgnore()]
        public override double LowerRange
        {
            get
            {
                return -100;
            }
        }

        public override ConditionsFilter ConditionFilter
        {
            get
            {
                return ConditionsFilter.Oscillator_Short_Term;
            }
        }
    }
}
