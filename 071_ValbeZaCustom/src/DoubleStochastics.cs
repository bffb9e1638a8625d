/*
 * Computes a double-smoothed stochastic of the close in one of three modes and writes it to the
 * single output K. Each bar first finds the lowest low and highest high of the last Period bars.
 * The private series store per-bar values so the EMA calls can smooth them across bars. A flat
 * range gives 50 rather than a division by zero.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Plugins;

namespace ValbeZa.Custom
{
	[Description("William Blau was the developer of the Double Smoothed Stochastic (DSS), which is a double-smoothed stochastic indicator. After a while, it was improved upon by Walter Bressert as a variation of the double-smoothed stochastic. Smaller changes in the price movements cause this indicator to react more sensitively, and it also produces more signals than the one Blau developed. The Bressert version therefore also illustrates extreme zones more clearly than the Blau version.Regardless of the various calculation methods used, the DSS always stays within a scale of 0 to 100. The extreme zones in the developed stochastics are the same as for the original stochastics. The upper extreme area is marked at 80, and the lower extreme zone at 20 - these values cannot be changed. For many applications, it is wise to include an additional middle line at 50, and to adapt this to the circumstances as needed.")]
	public class DoubleStochastics : ValbeZa.Custom.Indicator
	{
		/// <summary>
		/// Blau's own smoothing periods, used by the Blau mode.
		/// </summary>
		private const int BlauPeriod1 = 3;
		private const int BlauPeriod2 = 3;
		/// <summary>
		/// In Blau modes this holds close minus low; in Bressert mode it holds the raw 0..100
		/// stochastic.
		/// </summary>
		private DataSeries _distance;
		/// <summary>
		/// In Blau modes this holds high minus low; in Bressert mode it holds the stochastic of the
		/// smoothed series.
		/// </summary>
		private DataSeries _range;
		/// <summary>
		/// Used only in Bressert mode.
		/// </summary>
		private DataSeries _smoothed;

		protected override void OnInit()
		{
			Add(new OutputDescriptor(Color.Blue, "K"));
			IsOverlay = false;
			_distance = new DataSeries(this);
			_range = new DataSeries(this);
			_smoothed = new DataSeries(this);
		}

		/// <summary>
		/// Blau: the close's distance to the Period low and the Period range, each smoothed by two EMAs (3 and 3 bars in
		/// Blau mode, EMAPeriod1 and EMAPeriod2 in Blau2), then set in relation. Bressert: the stochastic of the close,
		/// smoothed by an EMA of EMAPeriod1 bars, and the stochastic of that, smoothed again.
		/// </summary>
		protected override void OnCalculate()
		{
			// On early bars the window shrinks: with Period 10, bar 0 gives count 1, so low and
			// high are the bar's own. count is zero or less only when Period is.
			int count = Math.Min(Period, ProcessingBarIndex + 1);
			if (count <= 0) return;
			double low = Low[0], high = High[0];
			for (int i = 1; i < count; i++)
			{
				low = Math.Min(low, Low[i]);
				high = Math.Max(high, High[i]);
			}
			if (Mode == DoubleStochasticsMode.Bressert)
			{
				// Example: low 90, high 110, close 105 gives 100 * 15 / 20 = 75.
				_distance.Set(high == low ? 50 : 100 * (Close[0] - low) / (high - low));
				_smoothed.Set(EMA(_distance, EMAPeriod1)[0]);
				double sLow = _smoothed[0], sHigh = _smoothed[0];
				// The second stochastic scans the same count bars, but over the smoothed values.
				for (int i = 1; i < count; i++)
				{
					sLow = Math.Min(sLow, _smoothed[i]);
					sHigh = Math.Max(sHigh, _smoothed[i]);
				}
				_range.Set(sHigh == sLow ? 50 : 100 * (_smoothed[0] - sLow) / (sHigh - sLow));
				K.Set(EMA(_range, EMAPeriod1)[0]);
				return;
			}
			// Blau mode fixes both periods at 3 and ignores EMAPeriod1 and EMAPeriod2.
			int period1 = Mode == DoubleStochasticsMode.Blau ? BlauPeriod1 : EMAPeriod1;
			int period2 = Mode == DoubleStochasticsMode.Blau ? BlauPeriod2 : EMAPeriod2;
			_distance.Set(Close[0] - low);
			_range.Set(high - low);
			double range = EMA(EMA(_range, period1), period2)[0];
			// Example: smoothed distance 6 over smoothed range 8 gives 75.
			K.Set(range == 0 ? 50 : 100 * EMA(EMA(_distance, period1), period2)[0] / range);
		}

		#region Object Properties
		[Browsable(false)]
		[XmlIgnore]
		public DataSeries K
		{
			get { return Outputs[0]; }
		}

		#endregion

		#region Input Parameters

		[DisplayName("1 Period")]
		[InputParameter]
		[Description("Stochastic %K period")]
		public int Period { get; set; }

		[Description("Calculation Mode (Blau, Blau2, Bressert)")]
		[InputParameter]
		[DisplayName("2 Mode")]
		public DoubleStochasticsMode Mode { get; set; }

		[DisplayName("3 EMA Period1")]
		[InputParameter]
		[Description("EMA-Period (for Blau2 and Bressert only)")]
		public int EMAPeriod1 { get; set; }

		/// <summary>
		/// Read only when Mode is neither Bressert nor Blau.
		/// </summary>
		[DisplayName("4 EMA Period2")]
		[InputParameter]
		[Description("EMA-Period2 (for Blau2 only)")]
		public int EMAPeriod2 { get; set; }

		#endregion
	}
}
