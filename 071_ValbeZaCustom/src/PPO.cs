/*
 * Computes, on each closed bar, how far a fast EMA of the close lies above a slow one as a
 * percentage of the slow one. It then smooths that value exponentially into a second output, drawn
 * in a separate panel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Xml.Serialization;
using ValbeZa.API;

namespace ValbeZa.Custom
{
	/// <summary>
	/// The Percentage Price Oscillator shows the percentual difference between two moving averages. 
	/// The PPO is classed as a momentum indicator and is similar in its construction to the MACD.
	/// </summary>
	[Description("The Percentage Price Oscillator shows the percentual difference between two moving averages. The PPO is classed as a momentum indicator and is similar in its construction to the MACD.")]
	public class PPO : Indicator
	{
		#region Methods

		protected override void OnInit()
		{
			// Outputs are added in index order: Default reads Outputs[0] and Smoothed reads
			// Outputs[1].
			Add(new OutputDescriptor(Color.Blue, "PPO"));
			Add(new OutputDescriptor(Color.Red, "Signal"));
			Add(new OutputDescriptor(new Pen(Color.Blue, 1), OutputSerieDrawStyle.Bar, "Histogram"));
			CalculateOnClosedBar = true;
			IsOverlay = false;
		}

		protected override void OnCalculate()
		{
			// No value is written until the bar index reaches Slow plus Smooth.
			if (ProcessingBarIndex < Slow + Smooth)
				return;

			// With a fast EMA of 102 and a slow EMA of 100, this gives (2 / 100) * 100 = 2.
			Default[0] = ((EMA(Close, Fast)[0] - EMA(Close, Slow)[0]) / EMA(Close, Slow)[0]) * 100;

			// With Smooth 9, a = 2 / 10 = 0.2, so the new signal is 0.2 times the PPO plus 0.8
			// times the previous signal.
			double a = 2.0 / (double)(Smooth + 1);
			Smoothed[0] = a * Default[0] + (1 - a) * Smoothed[1];
		}

		[XmlIgnore()]
		[Browsable(false)]
		public DataSeries Default
		{
			get { return Outputs[0]; }
		}

		[Description("Fast-EMA Bars count")]
		[InputParameter]
		public int Fast { get; set; }

		[Description("Slow-EMA Bars count")]
		[InputParameter]
		public int Slow { get; set; }

		[Description("Smoother Bars Count")]
		[InputParameter]
		public int Smooth { get; set; }

		[Browsable(false)]
		[XmlIgnore()]
		public DataSeries Smoothed
		{
			get { return Outputs[1]; }
		}

		 [XmlIgnore]
		[Browsable(false)]
		public override double MiddleRange
		{
			get { return 0; }
		}

		public override ConditionsFilter ConditionFilter
		{
			get
			{
				{
					return ConditionsFilter.AddNofilter | ConditionsFilter.Minus100To100;
				}
			}
		}

		[Browsable(false)]
		[XmlIgnore()]
		public override double UpperRange
		{
			get
			{
				{
					return 0;
				}
			}
		}
		#endregion

	}
}
