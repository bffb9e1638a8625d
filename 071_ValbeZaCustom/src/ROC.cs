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
	/// The Rate of Change Indicator is a simple and effective momentum oscillator that measures the relative percentual change of the prices from one period to the next. The calculation compares the current price to the price of n periods ago.
	/// </summary>
	[Description("The Rate of Change Indicator is a simple and effective momentum oscillator that measures the relative percentual change of the prices from one period to the next. The calculation compares the current price to the price of n periods ago.")]
	public class ROC : Indicator
	{
		private int period;

		protected override void OnInit()
		{
			IsOverlay = false;
			Add(new OutputDescriptor(new Pen(Color.Orange, 2), OutputSerieDrawStyle.Line, "Default"));
			Add(new OutputDescriptor(new Pen(Color.RoyalBlue, 2), OutputSerieDrawStyle.Line, "Signal"));	
		}
		
		protected override void OnCalculate()
		{
			var num = Close[0];
			var Prev = Bars.GetClose(System.Math.Max(0, ProcessingBarIndex - period));
			
			// Percent change against the close Period bars back, e.g. 110 against 100 gives 10; a
			// previous close of zero divides by zero.
			OutSeries.Set(100 * ((num - Prev) / Prev));
		}
	
		[Description("Numbers of historical bars")]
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
			get
			{
				return 0;
			}
		}
		
		/// <summary>
		/// Conditions for this indicator are crossings of the zero middle line.
		/// </summary>
		public override ValbeZa.API.ConditionsFilter ConditionFilter
		{
			get	{return ConditionsFilter.ConditionsForPriceValueCrossingMiddleRangeLine;}
		}
	}
}
