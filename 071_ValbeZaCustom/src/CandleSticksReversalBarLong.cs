using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Plugins;
using ValbeZa.Helper;

/// <summary>
/// Candlestick-Pattern: ReversalBarLong.
/// </summary>

namespace ValbeZa.Custom
{  [Description("Candlestick-Pattern: ReversalBarLong.")]
   
  public class CandleSticksReversalBarLong : Indicator{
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
			   if (CandleStickFunctions.IsReversalBarLong(this)) 
			 {
					// The offset of -1 is passed through to IsTrend as it stands. A match requires
					// the call to return -1.
					if (CandleStickFunctions.IsTrend(this, TrendStrength, -1)==-1)
					{
						   // The arrow is drawn on bar 1, two ticks below its low, so the mark
						   // lands on the bar before the current one.
						   AddChartArrowUp("ReversalBarLong" + ProcessingBarIndex, true, 1, Low[1] - (2 * TickSize), Color.BlueViolet, false);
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
