/*
 * A drawing object that spans two bars, each set by a bars-ago offset or a time, and is drawn with
 * one pen.
 */
using System;

namespace ValbeZa.Plugins
{
	public interface IQuadrantLines : IDrawObject
	{
		int BarsAgo1 { get; set; }

		int BarsAgo2 { get; set; }

		DateTime X1 { get; set; }

		DateTime X2 { get; set; }

		System.Drawing.Pen pen { get; set; }
	}
}
