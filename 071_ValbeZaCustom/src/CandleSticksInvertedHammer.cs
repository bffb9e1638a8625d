using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Plugins;
using ValbeZa.Helper;
using System.Drawing;


namespace ValbeZa.Custom
{
    /// <summary>
    /// Writes 1 when the pattern appears inside an uptrend, -1 when it appears outside one, and 0
    /// when no pattern is found.
    /// </summary>
    [Description("Detects common candlestick InvertedHammer.")]
    public class CandleSticksInvertedHammer : Indicator
    {
        private int trendStrength;
		private Color PatternFoundColor = Color.Red;
			
		#region OnInit()
		/// <summary>
		/// OnInit() Method.
		/// </summary>
		protected override void OnInit()
		{
			// The pattern signal (1 found, -1 found against the trend, 0 none) stands in a panel of its own.
			Add(new OutputDescriptor(PatternFoundColor, "PatternFound"));
			IsOverlay = false;
		}
		#endregion
		
		#region OnCalculate()
		/// <summary>
		/// OnCalculate() Method.
		/// </summary>
		protected override void OnCalculate()
		{
			if (CandleStickFunctions.IsInvertedHammer(this)) 
			{
				// Only an IsTrend result of 1, measured from bar 0, counts as a match here.
				if (CandleStickFunctions.IsTrend(this, TrendStrength, 0)==1)
				{
					 // The arrow points down and sits four ticks above the high. CurrentBar in the
					 // tag keeps the arrows of different bars apart.
					 AddChartArrowDown("InvertedHammer" + ProcessingBarIndex, true, 0, High[0] + (4 * TickSize), Color.BlueViolet, false);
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
		#endregion
		
		#region Properties
		/// <summary>
		/// PatternFound DataSeries.
		/// </summary>
		[Browsable(false)]
		[XmlIgnore()]
		public DataSeries PatternFound
		{
			get	{ return Outputs[0]; }
		}
		
		/// <summary>
		/// Gets or sets the TrendStrength.
		/// </summary>
		[Description("Count of bars to detect the Trend strength")]
		[InputParameter]
		[DisplayName("Trend strength")]
		public int TrendStrength
		{
			get { return trendStrength; }
			set { trendStrength = value; }
		}		
		#endregion
    }
}
