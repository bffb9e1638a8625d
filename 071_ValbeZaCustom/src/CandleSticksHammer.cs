using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Plugins;

namespace ValbeZa.Custom
{
	[Description("Candlestick-Pattern: Hammer.")]
	public class CandleSticksHammer : Indicator
	{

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
