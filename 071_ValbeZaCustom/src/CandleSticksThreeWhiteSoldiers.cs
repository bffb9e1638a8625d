using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Plugins;
using ValbeZa.Helper;

/// <summary>
/// Candlestick-Pattern: ThreeWhiteSoldiers.
/// </summary>

namespace ValbeZa.Custom
{
    /// <summary>
    /// Writes 1 when the pattern appears inside a downtrend, -1 when it appears otherwise, and 0
    /// when no pattern is found.
    /// </summary>
    [Description("Candlestick-Pattern: ThreeWhiteSoldiers.")]
    
	
  public class CandleSticksThreeWhiteSoldiers : Indicator{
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
			   if (CandleStickFunctions.IsThreeWhiteSoldiers(this)) 
			  {
					// A match requires IsTrend to return -1 when measured from bar 0.
					if (CandleStickFunctions.IsTrend(this, TrendStrength, 0)==-1)
					{
						  // The arrow is drawn on the last bar of the pattern, two ticks below its
						  // low, with one tag for each bar.
						  AddChartArrowUp("ThreeWhiteSoldiers" + ProcessingBarIndex, true, 0, Low[0] - (2 * TickSize), Color.BlueViolet, false);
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
