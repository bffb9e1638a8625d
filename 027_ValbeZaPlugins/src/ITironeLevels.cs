/*
 * A drawable spanning two chart points, each given by bars-ago and time, drawn with a pen.
 */
using System;

namespace ValbeZa.Plugins
{
	public interface ITironeLevels : IDrawObject
	{
		int BarsAgo1 { get; set; }
		int BarsAgo2 { get; set; }
		DateTime X1 { get; set; }
		DateTime X2 { get; set; }
		System.Drawing.Pen pen { get; set; }

	}
}
