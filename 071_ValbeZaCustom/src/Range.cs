using System;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Drawing;
using System.Windows.Forms;
using ValbeZa.API;
using ValbeZa.Plugins;
using ValbeZa.Custom;

namespace ValbeZa.Custom
{   
	/// <summary>
	/// Range outputs the span/difference between the high and the low in ticks for each bar. Range is always larger than or equal to 0.
	/// </summary>
	[Description("Range outputs the span/difference between the high and the low in ticks for each bar. Range is always larger than or equal to 0.")]
	public class Range : Indicator
	{
		protected override void OnInit()
		{
			IsOverlay = false;
			Add(new OutputDescriptor(new Pen(Color.Black, 2), OutputSerieDrawStyle.Line, "Default"));	
		}
		
		protected override void OnCalculate()
		{
			// A non-positive tick size would make the division below meaningless or infinite, so
			// the bar is skipped and left unset.
			if (Bars.Instrument.TickSize <= 0)
				return;
			
			// Span is rounded to whole ticks, e.g. high 101.50, low 100.25, tick 0.25 gives 5.
			OutSeries.Set(Math.Round((High[0] - Low[0]) /Bars.Instrument.TickSize));
		}
	}
}
