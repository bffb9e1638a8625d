using System;
using System.ComponentModel;
using ValbeZa.API;
using ValbeZa.Plugins;

namespace ValbeZa.Custom
{
	[Description("The FOSC makes a comparison of the current price against the value returned by the Time Series Forecast study. It is calculated as a percentage ratio of the difference between the close price and the Time Series Forecast value for the previous bar.when this oscillator displays positive values, it hints that the Time Series Forecast has underestimated the price, whereas negative values suggest that the TSF has overestimated the price. Usually, an SMA also accompanies the Forecast Oscillator line in the search for oscillator reversals.")]
	public class FOSC : Indicator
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
				// Zero separates underestimated (positive) from overestimated (negative)
				// forecasts.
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
            // Range puts the oscillator under level-based filters.
            get { return ConditionsFilter.Range; }
        }

		#endregion
	}
}
