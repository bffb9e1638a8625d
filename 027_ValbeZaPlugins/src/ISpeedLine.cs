/*
 * A drawable line between two chart points, each given by bars-ago, a time X and a value Y, drawn
 * with a Pen.
 */
using System;

namespace ValbeZa.Plugins
{
	public interface ISpeedLine : IDrawObject
	{
		int BarsAgo1 { get; set; }
		int BarsAgo2 { get; set; }
		DateTime X1 { get; set; }
		DateTime X2 { get; set; }
		double Y1 { get; set; }
		double Y2 { get; set; }
		System.Drawing.Pen Pen { get; set; }
	}
}
