using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Plugins;
using ValbeZa.Helper;

/// <summary>
/// Candlestick-Pattern: HangingMan.
/// </summary>

namespace ValbeZa.Custom
{    
    /// <summary>
    /// Writes 1 when the pattern appears inside a downtrend, -1 when it appears against that trend,
    /// and 0 when no pattern is found on the bar.
    /// </summary>
    [Description("Candlestick-Pattern: HangingMan.")]
   
  public class CandleSticksHangingMan : Indicator{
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
			  if (CandleStickFunctions.IsHangingMan(this)) 
			  {
					// The trend is measured from bar 0, the pattern bar itself, and only a result
					// of -1 counts as a match.
					if (CandleStickFunctions.IsTrend(this, TrendStrength, 0)==-1)
					{
						  // The tag carries CurrentBar so that each bar keeps its own arrow. The
						  // arrow sits two ticks below the low.
						  AddChartArrowUp("HangingMan" + ProcessingBarIndex, true, 0, Low[0] - (2 * TickSize), Color.BlueViolet, false);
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
