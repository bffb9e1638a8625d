/*
 * A vertical chart line at one bar or time, with a pen, a label and a date-marker toggle.
 */
namespace ValbeZa.Plugins
{
	using System;
	using System.Drawing;

	public interface IVerticalLine : IDrawObject
	{
		int BarsAgo { get; set; }
		DateTime X { get; set; }
		Pen Pen { get; set; }
		bool IsShowDateMarker { get; set; }
		string Label { get; set; }
	}
}
