using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Plugins;
using ValbeZa.Helper;

namespace ValbeZa.Custom
{
	[Description("The Chaikin Oscillator is a volume indicator that lets the trader know whether new highs are also accompanied by new volumes. This oscillator is a simple MACD that is applied to the accumulation/distribution line. Hereby, the difference between a 3-day exponential moving average and a 10-day exponential smoothed average for the accumulation/distribution line is calculated.")]
	public class ChaikinOscillator : Indicator
    {
		#region Variables
		private DataSeries ADLine;
		private DataSeries EMA_ADLine;
		private int fast=3;
		private int slow=10;
		#endregion
		
		#region OnInit()
		/// <summary>
		/// OnInit() Method.
		/// </summary>
		protected override void OnInit()
		{
            Add(new OutputDescriptor(Color.Orange, "ChaikinOscillator"));
            IsOverlay = false;
            ADLine = new DataSeries(this);
            EMA_ADLine = new DataSeries(this);
		}
		#endregion
		
		#region OnCalculate()
		/// <summary>
		/// OnCalculate() Method.
		/// </summary>
		protected override void OnCalculate()
		{
			// The guard requires both periods to be positive and Fast to be below Slow.
			if(Fast>0 && Slow>0 && Fast<Slow)
			{
				// The accumulation/distribution line: each bar adds its volume, weighted by where the close
				// stands in the bar's range.
				double HL = High[0] - Low[0];
				double volM = HL != 0 ? ((Close[0] - Low[0]) - (High[0] - Close[0])) / HL * Volume[0] : 0;
				ADLine.Set((ProcessingBarIndex == 0 ? 0 : ADLine[1]) + volM);
				// The oscillator is the Fast EMA less the Slow EMA of that line.
				EMA_ADLine.Set(EMA(ADLine, Fast)[0]);
				OutSeries.Set(EMA_ADLine[0] - EMA(ADLine, Slow)[0]);
			}
			else 
			{
				// When the periods are invalid, nothing is set for the bar and only a message is
				// printed, so that bar keeps whatever value it already had.
				Print("The fast period has to be > 0 and < period for slow!");
			}
		}
		#endregion
		
		#region Properties
		/// <summary>
		/// Gets or sets the Fast.
		/// </summary>
		[Description("Count of fast SMA bars")]
		[InputParameter]
		public int Fast
		{
			get { return fast; }
			set { fast = value; }
		}

		/// <summary>
		/// Gets or sets the Slow.
		/// </summary>
		[Description("Count of slow SMA bars")]
		[InputParameter]
		public int Slow
		{
			get { return slow; }
			set { slow = value; }
		}
		
		/// <summary>
		/// Gets the MiddleRange.
		/// </summary>
		public override double MiddleRange
		{
			get
			{
				return 0;
			}
		}

		/// <summary>
		/// Gets the ConditionFilter.
		/// </summary>
		public override ConditionsFilter ConditionFilter
		{
			get { return ConditionsFilter.OscillatorInverseZero; }
		}
		#endregion
	}
}
