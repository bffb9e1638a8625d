using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Plugins;
using ValbeZa.Helper;

/// <summary>
/// Candlestick-Pattern: ShootingStar.
/// </summary>

namespace ValbeZa.Custom
{    [Description("Candlestick-Pattern: ShootingStar.")]
   
  public class CandleSticksShootingStar : Indicator{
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
			   if (CandleStickFunctions.IsShootingStar(this)) 
			  {
					// A match requires IsTrend to return 1 when measured from the pattern bar, bar
					// 0.
					if (CandleStickFunctions.IsTrend(this, TrendStrength, 0)==1)
					{
						  // The arrow is drawn four ticks above the high of bar 0. Keying the tag
						  // by bar keeps the earlier arrows on the chart.
						  AddChartArrowDown("ShootingStar" + ProcessingBarIndex, true, 0, High[0] + (4 * TickSize), Color.BlueViolet, false);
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
