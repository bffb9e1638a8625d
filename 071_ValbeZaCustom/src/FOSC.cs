using System;
using System.Drawing;
using System.ComponentModel;
using ValbeZa.API;
using ValbeZa.Plugins;

namespace ValbeZa.Custom
{
	[Description("The FOSC makes a comparison of the current price against the value returned by the Time Series Forecast study. It is calculated as a percentage ratio of the difference between the close price and the Time Series Forecast value for the previous bar.when this oscillator displays positive values, it hints that the Time Series Forecast has underestimated the price, whereas negative values suggest that the TSF has overestimated the price. Usually, an SMA also accompanies the Forecast Oscillator line in the search for oscillator reversals.")]
	public class FOSC : Indicator
	{
		private DataSeries _forecast;

		protected override void OnInit()
		{
			Add(new OutputDescriptor(Color.Blue, "FOSC"));
			IsOverlay = false;
			_forecast = new DataSeries(this);
		}

		/// <summary>
		/// The time series forecast is the least-squares line over the last Period inputs, taken one bar ahead. The
		/// oscillator is the input's distance from the last bar's forecast, in percent of the input.
		/// </summary>
		protected override void OnCalculate()
		{
			int count = Math.Min(Period, ProcessingBarIndex + 1);
			if (count < 2) return;
			// x runs from 0 (the oldest bar) to count - 1 (this bar).
			double sumX = 0, sumY = 0, sumXY = 0, sumXX = 0;
			for (int i = 0; i < count; i++)
			{
				double x = count - 1 - i;
				sumX += x;
				sumY += InSeries[i];
				sumXY += x * InSeries[i];
				sumXX += x * x;
			}
			double slope = (count * sumXY - sumX * sumY) / (count * sumXX - sumX * sumX);
			double intercept = (sumY - slope * sumX) / count;
			_forecast.Set(intercept + slope * count);
			if (count < Period || InSeries[0] == 0) return;
			OutSeries.Set(100 * (InSeries[0] - _forecast[1]) / InSeries[0]);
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
