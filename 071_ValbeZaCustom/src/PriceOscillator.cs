using System;
using System.ComponentModel;
using System.Drawing;
using System.Xml.Serialization;
using ValbeZa.API;

namespace ValbeZa.Custom
{
	/// <summary>
	/// The Price Oscillator is an indicator based on the difference between two moving averages. 
	/// The difference is accounted for in absolute values and not in percentages. 
	/// </summary>
	[Description("The Price Oscillator is an indicator based on the difference between two moving averages. The difference is accounted for in absolute values and not in percentages.")]
	public class PriceOscillator : Indicator
	{
		#region Methods

		protected override void OnInit()
		{
			// Add outputs in the order you want them to be calculated - not the order they will be drawn.
			Add(new OutputDescriptor(Color.Orange, "PriceOscillator"));
			Add(new OutputDescriptor(new Pen(Color.DarkBlue, 1), OutputSerieDrawStyle.Bar, "PO Histogram"));
			CalculateOnClosedBar = true;
			IsOverlay = false;
                }

		protected override void OnCalculate()
		{
			// Needs Fast + Slow + Smooth bars before the first value, e.g. 12 + 26 + 9 = 47 bars
			// with those inputs.
			if (Bars.Count < (Fast + Slow + Smooth))
				return;

			// Absolute gap between the two EMAs in price units, e.g. 105 - 100 gives 5, unlike the
			// percentage form in PPO.
			double PriceOscillatorVal = (EMA(Close, Fast)[0] - EMA(Close, Slow)[0]);
			Outputs[0][0] = PriceOscillatorVal;
		}

		[InputParameter]
		[Description("Fast-EMA Bars")]
		public int Fast { get; set; } = 12;

		[InputParameter]
		[Description("Slow-EMA Bars")]
		public int Slow { get; set; } = 26;

		[InputParameter]
		[Description("Smoother Bars")]
		public int Smooth { get; set; } = 9;


		[Browsable(false)]
		[XmlIgnore()]
		public override double MiddleRange
		{
			get
			{
					return 0;
				}
		}

		public override ConditionsFilter ConditionFilter
		{
			get
			{
				{
					// The oscillator is signed around zero, matching the MiddleRange of 0 below.
					return ConditionsFilter.AddNofilter | ConditionsFilter.RestrictedNegative;
				}
			}
		}
		#endregion

	}
}
