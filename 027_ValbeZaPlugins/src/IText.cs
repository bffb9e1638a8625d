/*
 * A chart text label placed by bars-ago or time X and value Y, with colors, outline pen, font,
 * alignment in both directions and a vertical pixel offset.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ValbeZa.Plugins
{
	public interface IText : IDrawObject
	{
		int BarsAgo { get; set; }
		DateTime X { get; set; }
		double Y { get; set; }
		string Text { get; set; }
		Color TextColor { get; set; }
		Color FillColor { get; set; }
		Pen Outline { get; set; }
		Font Font { get; set; }
		StringAlignment Alignment { get; set; }
		HorizontalAlignment HorizontalAlign { get; set; }
		System.Windows.Forms.VisualStyles.VerticalAlignment VerticalAlign { get; set; }
		int YpixelOffset { get; set; }
	}
}
