/*
 * Computes a linearly weighted moving average of the input, recomputed in full on every bar. The
 * overridden properties give the host a middle range of 0, no sensor series and the moving-average
 * filter category.
 */
using System.ComponentModel;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Plugins;
using ValbeZa.Helper;

namespace ValbeZa.Custom
{
	[Description("The Weighted Moving Average is the most well-known of the weighted averages. It is used to identify and react to price changes more quickly. Current prices are given higher weighting than older values. An additional advantage is that bad signals in sideways markets are minimized. The WMA smoothes the price changes and allows for more efficient trade identification.")]
	public class WMA : Indicator
    {
		private double _startValue;
		private int _divider;
		private int _index;
		private double _lastValue;
		private double _deducted;


        protected override void OnInit()
        {
            Add(new OutputDescriptor(System.Drawing.Color.Orange, "WMA"));
		}


        /// <summary>
        /// Weights the last Period values 1 … Period, the newest the heaviest; the first bars use the bars there are.
        /// </summary>
        protected override void OnCalculate()
        {
            if (Period <= 0)
                return;
            // The sums and the loop index are fields, but they are reset here, so nothing carries
            // over from one bar to the next.
            _divider = 0;
            _startValue = 0;
            int count = System.Math.Min(Period, ProcessingBarIndex + 1);
            for (_index = 0; _index < count; _index++)
            {
                // The divider ends as count × (count + 1) / 2 and is never zero, because count is
                // at least 1. For example, count 3 with values 30, 20, 10, newest first, gives (90
                // + 40 + 10) / 6 ≈ 23.33.
                _divider += count - _index;
                _startValue += (count - _index) * InSeries[_index];
            }
            OutSeries.Set(_startValue / _divider);
		}

		[InputParameter]
		[Description("Count of historical bars ")]
		public int Period { get; set; }

		[Browsable(false)]
		[XmlIgnore]
		public override double MiddleRange
		{
			get
			{
				return 0;
			}
		}

		[Browsable(false)]
		[XmlIgnore]
		public override IDataSeries Sensor
		{
			get
			{
				return null;
			}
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
