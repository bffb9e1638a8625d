using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Plugins;

namespace ValbeZa.Custom
{
	[Description("William Blau was the developer of the Double Smoothed Stochastic (DSS), which is a double-smoothed stochastic indicator. After a while, it was improved upon by Walter Bressert as a variation of the double-smoothed stochastic. Smaller changes in the price movements cause this indicator to react more sensitively, and it also produces more signals than the one Blau developed. The Bressert version therefore also illustrates extreme zones more clearly than the Blau version.Regardless of the various calculation methods used, the DSS always stays within a scale of 0 to 100. The extreme zones in the developed stochastics are the same as for the original stochastics. The upper extreme area is marked at 80, and the lower extreme zone at 20 - these values cannot be changed. For many applications, it is wise to include an additional middle line at 50, and to adapt this to the circumstances as needed.")]
	public class DoubleStochastics : ValbeZa.Custom.Indicator
	{
		#region Object Properties
		[Browsable(false)]
		[XmlIgnore]
		public DataSeries K
		{
			// K is the only output series, slot 0.
			get { return Outputs[0]; }
		}

		#endregion

		#region Input Parameters

		[DisplayName("1 Period")]
		[InputParameter]
		[Description("Stochastic %K period")]
		public int Period { get; set; }

		/// <summary>
		/// Mode decides which of the two EMA periods below are used.
		/// </summary>
		[Description("Calculation Mode (Blau, Blau2, Bressert)")]
		[InputParameter]
		[DisplayName("2 Mode")]
		public DoubleStochasticsMode Mode { get; set; }

		/// <summary>
		/// Only read in the Blau2 and Bressert modes, so changing it in Blau mode has no effect.
		/// </summary>
		[DisplayName("3 EMA Period1")]
		[InputParameter]
		[Description("EMA-Period (for Blau2 and Bressert only)")]
		public int EMAPeriod1 { get; set; }

		/// <summary>
		/// Only read in Blau2 mode.
		/// </summary>
		[DisplayName("4 EMA Period2")]
		[InputParameter]
		[Description("EMA-Period2 (for Blau2 only)")]
		public int EMAPeriod2 { get; set; }

		#endregion
	}
}
