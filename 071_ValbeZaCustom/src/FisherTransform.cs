using System;
using System.ComponentModel;
using ValbeZa.API;
using ValbeZa.Plugins;

namespace ValbeZa.Custom
{
	[Description("The physicist John Ehlers created the Fisher Transform in 2002. The intention of the indicator is to show where there are turning points, which can be achieved with the help of the Inverse Fisher Transform. This changes indicators in such a way that the movements are less random, and the signal quality is clearer. The Fisher Transform either stretches or compresses the input values of the function so that the output is very likely to be between -1 and 1. This gives us a clearly identifiable pattern where even indicators such as the RSI become better defined and more precise.")]
	public class FisherTransform : ValbeZa.Custom.Indicator
	{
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
