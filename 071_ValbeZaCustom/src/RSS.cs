/*
 * Sets its single output to the RSI of a moving-average spread. Each bar sets emaFast to the EMA
 * of the close over EMA1, then sets spread to emaFast minus the EMA of emaFast over EMA2, then
 * reads the RSI of spread over Length. Both helper series have to be set for the bar before the
 * RSI call reads them.
 */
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
	/// The Relative Spread Strength Indicator was developed in 2006 and calculates the value of the RSI based on the difference of two SMAs.
	/// </summary>
	[Description("The Relative Spread Strength Indicator was developed in 2006 and calculates the value of the RSI based on the difference of two SMAs.")]
	public class RSS : Indicator
	{
		private ValbeZa.API.DataSeries emaFast;
		private ValbeZa.API.DataSeries spread;
		private int ema1;
		private int ema2;
		private int length;

		protected override void OnInit()
		{
			IsOverlay = false;
			Add(new OutputDescriptor(new Pen(Color.DodgerBlue, 3), OutputSerieDrawStyle.Line, "Default"));
			emaFast = new ValbeZa.API.DataSeries(this);
			spread = new ValbeZa.API.DataSeries(this);
		}
		
		protected override void OnCalculate()
		{
			emaFast.Set(EMA(Close, EMA1)[0]);
			spread.Set(emaFast[0] - EMA(emaFast, EMA2)[0]);	
			var num = spread[0];
			
			// A spread of exactly zero gives the neutral value 50 instead of an RSI reading.
			if (num != 0.0){
				// Passes 0 as the third argument and reads only the current value of the result.
				OutSeries.Set(RSI(spread, Length, 0)[0]);}
			else{
				OutSeries.Set(50.0);}
		}
		
		[InputParameter]
		public int EMA1
		{
			get{
				return ema1;}
			set{ema1 = value;}
		}
			
		[InputParameter]
		public int EMA2
		{
			get{
				return ema2;}
			set{ema2 = value;}
		}
			
		[InputParameter]
		public int Length
		{
			get{
				return length;}
			set{length = value;}
		}
		
		/// <summary>
		/// 80 and 20 set the upper and lower reference levels, the same as in RSI.
		/// </summary>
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
