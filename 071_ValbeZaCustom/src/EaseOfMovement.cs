using System;
using System.Drawing;
using System.ComponentModel;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Plugins;

namespace ValbeZa.Custom
{
	[Description("Ease of Movement (EMV) is a volume-based oscillator created by Richard Arms that constantly moves above and below the zero line. It is intended to measure the 'ease' of price movement, as suggested by the name. Arms developed Equivolume charts in order to visually display price ranges and volume. Ease of Movement expands upon Equivolume by quantifying the price/volume relationship and displaying the results in the form of an oscillator. Generally, when the oscillator is in a positive area, prices are advancing with relative ease. On the other hand, when the oscillator is in negative territory, prices are falling with relative ease.")]
	public class EaseOfMovement : Indicator
	{
		private DataSeries _emv;

		protected override void OnInit()
		{
			Add(new OutputDescriptor(Color.Blue, "EMV"));
			IsOverlay = false;
			_emv = new DataSeries(this);
		}

		/// <summary>
		/// The move of the bar's midpoint against the last bar's, over the box ratio (volume / VolumeDivisor per unit of
		/// range), smoothed by an EMA of Smoothing bars.
		/// </summary>
		protected override void OnCalculate()
		{
			double range = High[0] - Low[0];
			if (ProcessingBarIndex == 0 || range == 0 || Volume[0] == 0)
				_emv.Set(0);
			else
				_emv.Set(((High[0] + Low[0]) / 2 - (High[1] + Low[1]) / 2) / (Volume[0] / Math.Max(1, VolumeDivisor) / range));
			OutSeries.Set(EMA(_emv, Smoothing)[0]);
		}

		#region Input Parameters

		/// <summary>
		/// Period of the EMA that smooths the raw values.
		/// </summary>
		[InputParameter]
		[Description("Period for the EMA-Smoother.")]
		public int Smoothing { get; set; }
		
		/// <summary>
		/// Per the description, raising the divisor makes the values larger, so it changes the
		/// scale of the output.
		/// </summary>
		[InputParameter]
		[DisplayName("Volume divisor")]
		[Description("Makes the indicator values larger. The higher the divisor the larger are the indicator numbers.")]
		public int VolumeDivisor { get; set; }

		#endregion

		/// <summary>
		/// The Range of the IDataSeries Middle.
		/// </summary>
		[Browsable(false)]
		[XmlIgnore]
		public override double MiddleRange
		{
			// Zero is the line the oscillator moves above and below, so it serves as the middle
			// level.
			get { return 0; }
		}

		/// <summary>
		/// The ConditionFilter this Indicator will be assigned to, when used in the Conditional Designer
		/// </summary>
		/// <value>
		/// The condition filter.
		/// </value>
		public override ConditionsFilter ConditionFilter
		{
			// Range groups this oscillator with filters that compare values against levels.
			get { return ConditionsFilter.Range; }
		}
	}
}
