using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Plugins;
using ValbeZa.Helper;

/// <summary>
/// Candlestick-Pattern: RedInvertedHammer.
/// </summary>

namespace ValbeZa.Custom
{
   /// <summary>
   /// Writes 1 when the pattern appears inside an uptrend, -1 when it appears otherwise, and 0 when
   /// no pattern is found.
   /// </summary>
   [Description("Candlestick-Pattern: RedInvertedHammer.")]
   
  public class CandleSticksRedInvertedHammer : Indicator{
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
		   if (CandleStickFunctions.IsRedInvertedHammer(this)) 
			{
		  	   // This requires an uptrend, a result of 1, yet the arrow drawn below still points
		  	   // up.
		  	   if (CandleStickFunctions.IsTrend(this, TrendStrength, 0)==1)
				{
				      // The arrow is drawn on bar 0, two ticks below the low. The tag is unique
				      // for each bar.
				      AddChartArrowUp("RedInvertedHammer" + ProcessingBarIndex, true, 0, Low[0] - (2 * TickSize), Color.BlueViolet, false);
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
