using System;
using System.Linq;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Drawing;
using System.Windows.Forms;
using ValbeZa.API;
using ValbeZa.Plugins;
using ValbeZa.Custom;

namespace ValbeZa.Custom
{	
	/// <summary>
	/// The concept of the Relative Strength according to Levy is that the past developments contribute greatly to the strength that will be found in the future. Essentially, the current performance is compared to the performance of the past. The calculation is carried out by taking the weekly closes (or daily closes) and dividing these by the arithmetic mean of the closing prices of the inspected period. The result is then balanced around the 10 marker, and a sorted list is created where the first place is filled with the value of the highest RSL.
	/// </summary>
	[Description("The concept of the Relative Strength according to Levy is that the past developments contribute greatly to the strength that will be found in the future. Essentially, the current performance is compared to the performance of the past. The calculation is carried out by taking the weekly closes (or daily closes) and dividing these by the arithmetic mean of the closing prices of the inspected period. The result is then balanced around the 10 marker, and a sorted list is created where the first place is filled with the value of the highest RSL.")]
	public class RSL : Indicator
	{
		private int period;

		protected override void OnInit()
		{
			IsOverlay = false;
			Add(new OutputDescriptor(new Pen(Color.RoyalBlue, 3), OutputSerieDrawStyle.Line, "Default"));
		}
		
		protected override void OnCalculate()
		{
			if (Period <= 0)
				return;
			
			double value;
			double num2;

			// Early on, the window shrinks to the bars available, so bar 2 with Period 10 averages
			// 3 closes.
			value = Math.Min(ProcessingBarIndex, Period - 1);
			// Reciprocal of the window length; the sum times this is the mean close.
			num2 = (1 / (value + 1));
			var num4 = 0.0;
			
			for (var j = 0; j <= value; j = j + 1)
				num4 = num4 + Bars.GetClose(ProcessingBarIndex - j);
			
			// A zero sum would divide by zero, so the bar is left unset.
			if (num4 == 0.0)
				return;
			
			// Close over mean close, e.g. close 105 and mean 100 give 1.05; values above 1 mean
			// price sits above its average.
			var RSLValue = (Close[0] / (num4 * num2));
			OutSeries.Set(RSLValue);
		}
		
		[Description("Number of historical bars")]
		[DisplayName("Period")]
		[InputParameter]
		public int Period
		{
			get{
				return period;}
			set{period = value;}
		}
	}
}
