using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Plugins;
using ValbeZa.Helper;

/// <summary>
/// Candlestick-Pattern: UpsideGapTwoCrows.
/// </summary>

namespace ValbeZa.Custom
{     [Description("Candlestick-Pattern: UpsideGapTwoCrows.")]
    
	
  public class CandleSticksUpsideGapTwoCrows : Indicator{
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
			 if (CandleStickFunctions.IsUpsideGapTwoCrows(this)) 
			  {
					// The trend is measured from bar 2, the first bar of the pattern, so that it
					// is taken before the gap.
					if (CandleStickFunctions.IsTrend(this, TrendStrength, 2)==1)
					{
						  // The arrow is placed on bar 2, four ticks above that bar's high, to
						  // mark where the pattern begins.
						  AddChartArrowDown("UpsideGapTwoCrows" + ProcessingBarIndex, true, 2, High[2] + (4 * TickSize), Color.BlueViolet, false);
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
