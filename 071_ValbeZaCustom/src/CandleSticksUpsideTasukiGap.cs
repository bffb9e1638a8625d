using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Plugins;
using ValbeZa.Helper;

/// <summary>
/// Candlestick-Pattern: UpsideTasukiGap.
/// </summary>

namespace ValbeZa.Custom
{   
	/// <summary>
	/// Writes 1 when the pattern appears inside a downtrend, -1 when it appears otherwise, and 0
	/// when no pattern is found.
	/// </summary>
	[Description("Candlestick-Pattern: UpsideTasukiGap.")]
   
  public class CandleSticksUpsideTasukiGap : Indicator{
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
			   if (CandleStickFunctions.IsUpsideTasukiGap(this)) 
			  {
					// Only a trend result of -1, measured from bar 0, counts as a match.
					if (CandleStickFunctions.IsTrend(this, TrendStrength, 0)==-1)
					{
						  // The arrow sits two ticks below the low of bar 0 and is tagged for each
						  // bar.
						  AddChartArrowUp("UpsideTasukiGap" + ProcessingBarIndex, true, 0, Low[0] - (2 * TickSize), Color.BlueViolet, false);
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
