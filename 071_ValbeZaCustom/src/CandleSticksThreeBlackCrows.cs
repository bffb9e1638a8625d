using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Plugins;
using ValbeZa.Helper;

/// <summary>
/// Candlestick-Pattern: ThreeBlackCrows.
/// </summary>

namespace ValbeZa.Custom
{  
	/// <summary>
	/// Writes 1 when the pattern appears inside an uptrend, -1 when it appears otherwise, and 0
	/// when no pattern is found.
	/// </summary>
	[Description("Candlestick-Pattern: ThreeBlackCrows.")]
    
	
  public class CandleSticksThreeBlackCrows : Indicator{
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
			   if (CandleStickFunctions.IsThreeBlackCrows(this)) 
			  {
					// Only a trend result of 1, measured from bar 0, counts as a match.
					if (CandleStickFunctions.IsTrend(this, TrendStrength, 0)==1)
					{
						  // The tag prefix is "ArrowDown", so it does not name the pattern. Any
						  // other object tagged "ArrowDown" plus a bar number would clash with it.
						  AddChartArrowDown("ArrowDown" + ProcessingBarIndex, true, 0, High[0] + (4 * TickSize), Color.BlueViolet, false);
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
		[XmlIgnore()]
		[Browsable(false)]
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
