using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Plugins;
using ValbeZa.Helper;

/// <summary>
/// Candlestick-Pattern: MorningStar.
/// </summary>

namespace ValbeZa.Custom
{   
	/// <summary>
	/// Writes 1 when the three-bar pattern follows a downtrend, -1 when it does not, and 0 when no
	/// pattern is found.
	/// </summary>
	[Description("Candlestick-Pattern: MorningStar.")]
  
  public class CandleSticksMorningStar : Indicator{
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
			  if (CandleStickFunctions.IsMorningStar(this)) 
			  {
					// The trend is read from bar 0, while the arrow marks the first bar of the
					// pattern.
					if (CandleStickFunctions.IsTrend(this, TrendStrength, 0)==-1)
					{
						  // The arrow is anchored to bar 2, two ticks below that bar's low, so it
						  // marks the start of the pattern rather than the current bar.
						  AddChartArrowUp("MorningStar" + ProcessingBarIndex, true, 2, Low[2] - (2 * TickSize), Color.BlueViolet, false);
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
		[InputParameter]
		[DisplayName("Trend strength")]
		[Description("Count of bars to detect the Trend strength")]
		public int TrendStrength
		{
			get { return trendStrength; }
			set { trendStrength = value; }
		}		
		#endregion
  }
}
