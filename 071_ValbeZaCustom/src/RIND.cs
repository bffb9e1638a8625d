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
	/// The Range Indicator (RIND) was developed by Jack Weinberg and published in 1954 for the first time. The indicator compares the span (range) between the high and low on an intraday basis to the span (range) between the current closing price and the previous day’s closing price.
	/// </summary>
	[Description("The Range Indicator (RIND) was developed by Jack Weinberg and published in 1954 for the first time. The indicator compares the span (range) between the high and low on an intraday basis to the span (range) between the current closing price and the previous day’s closing price.")]
	public class RIND : Indicator
	{
		private int periodQ;
		private int smooth;
		private ValbeZa.API.DataSeries intraday;
		private ValbeZa.API.DataSeries interday;

		protected override void OnInit()
		{
			IsOverlay = false;
			intraday = new DataSeries(this);
			interday = new DataSeries(this);
			Add(new OutputDescriptor(new Pen(Color.Black, 2), OutputSerieDrawStyle.Line, "Default"));
		}
		
		protected override void OnCalculate()
		{
			var num = Math.Abs(High[0] - Low[0]);
			var num2 = Math.Abs(Close[1] - Close[0]);
			
			// Bars with zero intraday or interday span are skipped, which also leaves the intraday
			// and interday series unset for that bar.
			if (num == 0.0 || num2 == 0.0)
				return;
		
			intraday.Set(num);
			interday.Set(num2);
			// Each sum is capped at 10 before the ratio, e.g. sums 14 and 5 give 10 / 5 = 2.
			OutSeries.Set((Math.Min(10, SUM(intraday, PeriodQ)[0]) / Math.Min(10, SUM(interday, PeriodQ)[0])));
			
			// A smoothing of 0 or less leaves the raw ratio in place.
			if (Smooth > 0)
				OutSeries.Set(EMA(OutSeries, Smooth)[0]);
		}
			
		/// <summary>
		/// The PeriodQ bars of the sums and the bar before them.
		/// </summary>
		protected override int GetRequiredBarsCount()
		{
			return PeriodQ + 1;
		}
		
		[Description("Count of historical bars.")]
		[DisplayName("Period q")]
		[InputParameter]
		public int PeriodQ
		{
			get{
				return periodQ;}
			set{periodQ = value;}
		}
			
		[Description("EMA smoothing Bars.")]
		[InputParameter]
		public int Smooth
		{
			get{
				return smooth;}
			set{smooth = value;}
		}
	}
}
