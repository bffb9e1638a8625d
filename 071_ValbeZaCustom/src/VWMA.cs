/*
 * Computes a volume-weighted average of the input over the last Period bars. The overridden
 * properties give the host a middle range of 0, no sensor series and the moving-average filter
 * category.
 */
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
            Add(new OutputDescriptor(System.Drawing.Color.Orange, "VWMA"));
        }

        protected override void OnCalculate()
        {
            // The input's values over the last Period bars, each weighed by its bar's volume.
            if (Period <= 0)
                return;
            double weighted = 0, volume = 0;
            // Near the start the window shrinks to the bars that exist: at bar 2 with Period 20 it
            // takes three bars. For example, values 10 and 12 with volumes 100 and 300 give (1000
            // + 3600) / 400 = 11.5.
            for (int barsAgo = 0; barsAgo < System.Math.Min(Period, ProcessingBarIndex + 1); barsAgo++)
            {
                weighted += InSeries[barsAgo] * Volume[barsAgo];
                volume += Volume[barsAgo];
            }
            // If the window has no volume, the bar gets no value rather than a division by zero.
            if (volume != 0)
                OutSeries.Set(weighted / volume);
        }

        [InputParameter]
        [Description("Numbers of historical Bars.")]
        public int Period { get; set; }

        [Browsable(false)]
        [XmlIgnore()]
        public override double MiddleRange
        {
            get
            {
                return 0;
            }
        }

        [Browsable(false)]
        [XmlIgnore()]
        public override IDataSeries Sensor
        {
            get { return null; }
        }


        public override ConditionsFilter ConditionFilter
        {
            get
            {
                return ConditionsFilter.Moving_Average;
            }
        }

    }
}
