/*
 * Marks reversal bars on the price chart and outputs 1 for a long one, -1 for a short one and 0
 * otherwise. Each bar first resets the output to 0. It then filters by body size, by the body
 * being large against both wicks, by the input series direction and by the direction two bars
 * back. Only a bar that passes all of these gets its value, its bar color and its arrow, as the
 * user settings allow.
 */
using ValbeZa.API;
using ValbeZa.Custom;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Attributes;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Xml.Serialization;
using System.Collections.Concurrent;

namespace ValbeZa.Custom
{	
	/// <summary>
	/// The Reversal Bars indicator assists you in finding reversal bars within the chart. The indicator has a plot and will output the value of 1 for long reversal bars, -1 for short reversal bars and 0 for none. You are able to make several changes such as colors, display arrows etc.
	/// </summary>
	[Description("The Reversal Bars indicator assists you in finding reversal bars within the chart. The indicator has a plot and will output the value of 1 for long reversal bars, -1 for short reversal bars and 0 for none. You are able to make several changes such as colors, display arrows etc.")]
	public class ReversalBars : LicensedIndicatorBase
	{
		private bool colorizeBars = true;
		private bool showArrows = true;
		private Color longRbColor;
		private Color shortRbColor;
		/// <summary>
		/// Bodies smaller than this, in price units, are never marked; at 0 every body passes.
		/// </summary>
		private double minBodySize;
		
		public ReversalBars() : base() { }
		
		protected override void OnInit()
		{
			IsOverlay = true;
			Add(new OutputDescriptor(Color.Black, "rb"));
		}
		
		protected override void OnStart()
		{
			
			if (LicenseProperties != null){
				foreach (var licenses in this.LicenseProperties.GetLicenses(this.GetType().Name.Split('_').Last().ToLower(), "ReversalBars")){
					break;
				}
		    }
			
		}
		
		/// <summary>
		/// The indicator counts as released when the license is online-activated, as checked
		/// through the predicate given to the base class.
		/// </summary>
		public override bool IsReleased() { return IsReleased(lv => lv.IsLicenseOnlineActivated); }
		
		protected override void OnCalculate()
		{
			var input = InSeries;
			// Setting 0 first means that every early return below leaves 0 for the bar.
			OutSeries.Set(0);
			
			// With fewer than six input values, the 0 stays in place.
			if (input.Count < 6){
				return;}
			
			
			var curBarBody = (Close[0] - Open[0]);
			var curBarBodySize = Math.Abs(curBarBody);
			if (curBarBodySize < minBodySize){
				return;}
				
			// Direction comes from the input series and counts only when its current value equals
			// the close. An input other than the close therefore passes only on bars where the two
			// values happen to match.
			var curBarBodyBull = (input[0] == Close[0] && input[0] > input[1]);
			var curBarBodyBear = (input[0] == Close[0] && input[0] < input[1]);
			
			var OpenWickSize = Math.Abs(Open[0] - Low[0]);
			var CloseWickSize = Math.Abs(High[0] - Close[0]);
			
			var Prev1C = input[1];
			var Prev2C = input[2];
			var Prev3C = input[3];
			
			var Prev1 = (ProcessingBarIndex > 0 ? Math.Abs(OutSeries[1]) : curBarBodySize);
			
			var prior2BarBodyBull = (Prev2C > Prev3C);
			var prior2BarBodyBear = (Prev2C < Prev3C);
			
			
			// The body must be more than twice each wick. Open 100, close 104, low 99.5 and high
			// 105 give a body of 4 against 2 * 0.5 and 2 * 1, so this bar passes.
			if (curBarBodySize > (2 * OpenWickSize)
           && 	curBarBodySize > (2 * CloseWickSize))
           	{
           		
           		// Reversal bar
				if (curBarBodyBull)
				{
					// Long reversal bar
					if (prior2BarBodyBear)
					{
							// This first test sets the value and returns, so the second test below
							// runs only when it fails, and the same arrow is not added twice.
							if (curBarBodySize > Prev1 * 0.7
							&& (Prev1C < Prev2C * 1.1
							|| Prev2C < Prev3C * 1.1
							)){
								
								OutSeries.Set(1);
								
								if (colorizeBars)
									ColorizeBar(longRbColor);
								
								// The arrow tag includes the bar index, so each bar gets its own
								// arrow, placed at the bar's low.
								if (showArrows)
									AddChartArrowUp("^LRBarArrow" + ProcessingBarIndex, true, 0, Low[0], Color.Green);
								
								return;}
							
							if (curBarBodySize > Prev1){
								
								OutSeries.Set(1);
								
								if (colorizeBars)
									ColorizeBar(longRbColor);
								
								if (showArrows)
									AddChartArrowUp("^LRBarArrow" + ProcessingBarIndex, true, 0, Low[0], Color.Green);
							}
					}
				}
				else if (curBarBodyBear) // Short reversal bar
				{
					// Mirrors the long case with the factor 0.9 and a downward arrow at the high.
					if (prior2BarBodyBull)
					{
							if (curBarBodySize > Prev1 * 0.7
							&& (Prev1C > Prev2C * 0.9
							|| Prev2C > Prev3C * 0.9
							)){
									
								OutSeries.Set(-1);
								
								if (colorizeBars)	
									ColorizeBar(shortRbColor);
								
								if (showArrows)
									AddChartArrowDown("vLRBarArrow" + ProcessingBarIndex, true, 0, High[0], Color.Red);
								
								return;}
							
							if (curBarBodySize > Prev1){
								
								OutSeries.Set(-1);
								
								if (colorizeBars)	
									ColorizeBar(shortRbColor);
								
								if (showArrows)
									AddChartArrowDown("vLRBarArrow" + ProcessingBarIndex, true, 0, High[0], Color.Red);
							}
					}
				}
			}
		}
		
		/// <summary>
		/// Colors only the bar being processed, through BarColor.
		/// </summary>
		private void ColorizeBar(Color color)
		{
			BarColor = color;
		}
		
		[Description("Colorize reversal bars in the chart.")]	
		[DisplayName("1 Colorize bars")]	
		[CategoryDisplay]
		public bool ColorizeBars
		{
			get{
				return colorizeBars;}
			set{
				colorizeBars = value;}
		}
			
		[Description("Show arrows under or over reversalbars.")]
		[DisplayName("2 Show arrows")]
		[CategoryDisplay]
		public bool ShowArrows
		{
			get{
				return showArrows;}
			set{
				showArrows = value;}
		}
		
		/// <summary>
		/// Color is excluded from XML, so the color is saved and restored through this string form.
		/// </summary>
		[Browsable(false)]
		public string LongRbColorSerialize
		{
			get{
				return SerializableColor.ToString(LongRbColor);}
			set{
				LongRbColor = SerializableColor.FromString(value);}
		}
		
		[Description("Color of long reversalbars")]	
		[DisplayName("3 long color")]	
		[CategoryDisplay]
		[XmlIgnore]
		public Color LongRbColor
		{
			get{
				return longRbColor;}
			set{
				longRbColor = value;}
		}
		
		[Browsable(false)]
		public string ShortRbColorSerialize
		{
			get{
				return SerializableColor.ToString(ShortRbColor);}
			set{
				ShortRbColor = SerializableColor.FromString(value);}
		}
			
		[Description("Color of short reversalbars")]	
		[DisplayName("4 short color")]	
		[CategoryDisplay]
		[XmlIgnore]
		public Color ShortRbColor
		{
			get{
				return shortRbColor;}
			set{
				shortRbColor = value;}
		}
	}
}
