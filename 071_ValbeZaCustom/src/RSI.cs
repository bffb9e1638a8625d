/*
 * Turns close-to-close changes into a 0 to 100 oscillator on the first output and, when Smooth is
 * positive, an SMA of it on the second. Each bar splits the change since Period bars earlier into
 * a gain series and a loss series, smooths both with SMMA over period, and sets the ratio as the
 * RSI value. The four helper series are created in OnInit and must exist before OnCalculate writes
 * to them.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ValbeZa.API;
using ValbeZa.Plugins;
using ValbeZa.Custom;

namespace ValbeZa.Custom
{	
	/// <summary>
	/// The RSI was developed by J. Welles Wilder and is one of the more popular and useful Momentum Oscillators. It compares the size of the most recent winnings with the size of the most recent losses. This means that it evaluates the relationships between the up and down closing prices. The information is depicted between 0 and 100.
	/// </summary>
	[Description("The RSI was developed by J. Welles Wilder and is one of the more popular and useful Momentum Oscillators. It compares the size of the most recent winnings with the size of the most recent losses. This means that it evaluates the relationships between the up and down closing prices. The information is depicted between 0 and 100.")]
	public class RSI : Indicator
	{
		private int period;
		private int smooth;
		private ValbeZa.API.DataSeries smoothedGain;
		private ValbeZa.API.DataSeries smoothedLoss;
		private ValbeZa.API.DataSeries changeLoss;
		private ValbeZa.API.DataSeries changeGain;

		protected override void OnInit()
		{
			IsOverlay = false;
			changeGain = new DataSeries(this);
			changeLoss = new DataSeries(this);
			smoothedGain = new DataSeries(this);
			smoothedLoss = new DataSeries(this);
			Add(new OutputDescriptor(new Pen(Color.Blue, 2), OutputSerieDrawStyle.Line, "Default"));
			Add(new OutputDescriptor(new Pen(Color.Gold, 2), OutputSerieDrawStyle.Line, "Avg"));
			// Only the Avg line is dashed; index 1 follows the order of the Add calls above.
			OutputDescriptors[1].Pen.DashStyle = DashStyle.Dash;

		}
		
		protected override void OnCalculate()
		{
			var num = Close[0];
			// The change is taken against the close Period bars back by absolute bar index, not
			// against the previous bar. Early bars clamp to bar 0, so bar 0 compares with itself
			// and gives a change of 0.
			var Prev = Bars.GetClose(Math.Max(0, ProcessingBarIndex - Period));
			var num2 = num - Prev;
			// At most one of the two is non-zero on a bar: a change of -3 gives gain 0 and loss 3.
			var val1 = Math.Max(0, num2);
			var val2 = Math.Max(0, -num2);
			
			changeGain.Set(val1);
			changeLoss.Set(val2);
			
			smoothedGain.Set(SMMA(changeGain, period)[0]);
			smoothedLoss.Set(SMMA(changeLoss, period)[0]);
			
			// A zero loss average, also when the gain average is zero, gives the top value 100
			// instead of a division by zero. Otherwise gain 2 and loss 1 give 100 - 100 / (1 + 2)
			// = 66.67.
			if (smoothedLoss[0] == 0.0)
				Default.Set(100);
			else
				Default.Set(100 - 100 / (1 + smoothedGain[0] / smoothedLoss[0]));
			
			// With Smooth at 0 or below, the Avg output is not set for the bar.
			if (smooth > 0)
				Avg.Set(SMA(Default, smooth)[0]);
		}
		
		[Browsable(false)]
		[XmlIgnore]
		[DisplayName("RSI")]
		public ValbeZa.API.DataSeries Default
		{
			get
			{
				return Outputs[0];
			}
		}
		
		[Browsable(false)]
		[XmlIgnore]
		public ValbeZa.API.DataSeries Avg
		{
			get
			{
				return Outputs[1];
			}
		}
			
		[Description("Count of historical Bars")]
		[InputParameter]
		public int Period
		{
			get{
				return period;}
			set{period = value;}
		}
			
		[Description("Smoother Bars")]
		[InputParameter]
		public int Smooth
		{
			get{
				return smooth;}
			set{smooth = value;}
		}
		
		[Browsable(false)]
		[XmlIgnore]
		public override double UpperRange
		{
			get{
				return 80.0;}
		}
		
		[Browsable(false)]
		[XmlIgnore]
		public override double LowerRange
		{
			get{
				return 20.0;}
		}
		
		public override ConditionsFilter ConditionFilter
		{
			get	{return ConditionsFilter.ConditionsForPriceValueCrossingManualLevelAboveClosingPrice | ConditionsFilter.ConditionsForPriceValueCrossingManualLevelBelowClosingPrice;}
		}
	}
}
