using System;
using System.ComponentModel;
using System.Drawing;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Plugins;

namespace ValbeZa.Custom
{
	[Description("Candlestick-Pattern: Hammer.")]
	public class CandleSticksHammer : Indicator
	{
		protected override void OnInit()
		{
			// The pattern signal (1 found, -1 found against the trend, 0 none) stands in a panel of its own.
			Add(new OutputDescriptor(Color.Red, "PatternFound"));
			IsOverlay = false;
		}

		protected override void OnCalculate()
		{
			// A hammer counts when it follows a fall over the TrendStrength bars before it.
			if (CandleStickFunctions.IsHammer(this))
			{
				if (CandleStickFunctions.IsTrend(this, TrendStrength, 1) == -1)
				{
					AddChartArrowUp("Hammer" + ProcessingBarIndex, true, 0, Low[0] - (2 * TickSize), Color.BlueViolet, false);
					PatternFound.Set(1);
				}
				else
				{
					PatternFound.Set(-1);
				}
			}
			else
			{
				PatternFound.Set(0);
			}
		}

		#region Object "PatternFound" Properties

		[Browsable(false)]
		[XmlIgnore]
		public DataSeries PatternFound
		{
			// Single output in slot 0 that carries the detection result for each bar.
			get { return Outputs[0]; }
		}

		#endregion

		#region Input Parameters

		/// <summary>
		/// Sets how many bars are used to judge the prevailing trend before the candle.
		/// </summary>
		[Description("Count of bars to detect the Trend strength")]
		[DisplayName("Trend strength")]
		[InputParameter]
		public int TrendStrength { get; set; }


		#endregion
	}
}
