using System;
using System.Drawing;
using System.ComponentModel;
using ValbeZa.API;
using ValbeZa.Plugins;

namespace ValbeZa.Custom
{
	[Description("The physicist John Ehlers created the Fisher Transform in 2002. The intention of the indicator is to show where there are turning points, which can be achieved with the help of the Inverse Fisher Transform. This changes indicators in such a way that the movements are less random, and the signal quality is clearer. The Fisher Transform either stretches or compresses the input values of the function so that the output is very likely to be between -1 and 1. This gives us a clearly identifiable pattern where even indicators such as the RSI become better defined and more precise.")]
	public class FisherTransform : ValbeZa.Custom.Indicator
	{
		private DataSeries _value;

		protected override void OnInit()
		{
			Add(new OutputDescriptor(Color.Blue, "Fisher"));
			IsOverlay = false;
			_value = new DataSeries(this);
		}

		/// <summary>
		/// Ehlers: the median price's place in the range of the last Period medians, scaled to -1..1 and smoothed, then
		/// 0.5 * ln((1 + x) / (1 - x)), smoothed with half of the last value.
		/// </summary>
		protected override void OnCalculate()
		{
			int count = Math.Min(Period, ProcessingBarIndex + 1);
			if (count <= 0) return;
			double min = Median[0], max = Median[0];
			for (int i = 1; i < count; i++)
			{
				min = Math.Min(min, Median[i]);
				max = Math.Max(max, Median[i]);
			}
			double last = ProcessingBarIndex == 0 ? 0 : _value[1];
			double value = max == min ? 0 : 0.66 * ((Median[0] - min) / (max - min) - 0.5) + 0.67 * last;
			value = Math.Max(-0.999, Math.Min(0.999, value));
			_value.Set(value);
			OutSeries.Set(0.5 * Math.Log((1 + value) / (1 - value)) + 0.5 * (ProcessingBarIndex == 0 ? 0 : OutSeries[1]));
		}

		#region Input Parameters

		[Description("Count of historical bars.")]
		[InputParameter]
		public int Period { get; set; }

		#endregion

		#region Indicator Overrides

		/// <summary>
		/// The Range of the IDataSeries Middle.
		/// </summary>
		public override double MiddleRange
		{
			get
			{
				// Zero is the middle of the -1 to 1 span the output mostly falls in.
				return 0;
			}
		}

        /// <summary>
        /// The ConditionFilter this Indicator will be assigned to, when used in the Conditional Designer
        /// </summary>
        /// <value>
        /// The condition filter.
        /// </value>
        public override ConditionsFilter ConditionFilter
        {
            // BarRange places this indicator among the bar-range filters, unlike the other
            // oscillators here.
            get { return ConditionsFilter.BarRange; }
        }

		#endregion
	}
}
