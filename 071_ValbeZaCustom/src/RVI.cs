/*
 * Computes a weighted ratio of smoothed close minus open to smoothed high minus low over the
 * current bar and the three bars before it. Open, close, high and low are each smoothed by SMMA
 * over period. The numerator and denominator are stored in fields and read back through two
 * getters before the ratio is set. Values move around the zero middle line.
 */
using ValbeZa.API;
using ValbeZa.Custom;
using ValbeZa.Plugins;
using System.Drawing;
using System.Xml.Serialization;
using System.ComponentModel;

namespace ValbeZa.Custom
{	
	/// <summary>
	/// Compares the closing price relative to its price range, and the result is smoothed by calculating an exponential moving average of the values.
	/// </summary>
	[Description("Compares the closing price relative to its price range, and the result is smoothed by calculating an exponential moving average of the values.")]
	public class RVI : Indicator
	{
		private int period;
		private double numerator;
		private double denominator;
		private double numeratorValue;
		private double denominatorValue;

		protected override void OnInit()
		{
			IsOverlay = false;
			Add(new OutputDescriptor(new Pen(Color.RoyalBlue, 2), OutputSerieDrawStyle.Line, "Default"));
			Add(new OutputDescriptor(new Pen(Color.Orange, 2), OutputSerieDrawStyle.Line, "Signal"));	
		}
		
		protected override void OnCalculate()
		{
			// Lookbacks reach back to [3], which needs four bars, so bars 0 to 2 produce no value.
			if (ProcessingBarIndex < 3)
				return;
			
			var num = SMMA(Open, period);
			var num2 = SMMA(Close, period);
			var num3 = SMMA(High, period);
			var num4 = SMMA(Low, period);
			
			// A flat current smoothed range skips the bar.
			if ((num3[0] - num4[0]) == 0.0)
				return;
		
			// Weights 6, 4, 2 and 1 run from the oldest bar to the current one. If every smoothed
			// bar has close minus open 1 and high minus low 4, the ratio is 13 / 52 = 0.25.
			numerator = 6.0 * (num2[3] - num[3]) + 4.0 * (num2[2] - num[2]) + 2.0 * (num2[1] - num[1]) + (num2[0] - num[0]);
			denominator = 6.0 * (num3[3] - num4[3]) + 4.0 * (num3[2] - num4[2]) + 2.0 * (num3[1] - num4[1]) + (num3[0] - num4[0]);
			numeratorValue = GetNumerator();
			denominatorValue = GetDenominator();
			OutSeries.Set(numeratorValue / denominatorValue);
		}
		
		private double GetNumerator()
		{
			return numerator;
		}
		
		private double GetDenominator()
		{
			return denominator;
		}
	
		[Description("Count of historical bars.")]
		[InputParameter]
		public int Period
		{
			get{
				return period;}
			set{period = value;}
		}
		
		[Browsable(false)]
		[XmlIgnore]
		public override double MiddleRange
		{
			get{
				return 0.0;}
		}
		
		public override ValbeZa.API.ConditionsFilter ConditionFilter
		{
			get	{return ConditionsFilter.ConditionsForPriceValueCrossingMiddleRangeLine;}
		}
	}
}
