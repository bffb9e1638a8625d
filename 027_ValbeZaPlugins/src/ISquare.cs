/*
 * A square chart marker placed by bars-ago or time X and value Y, with a color.
 */
using System;

namespace ValbeZa.Plugins
{
	public interface ISquare : IDrawObject
	{
		int BarsAgo { get; set; }
		DateTime X { get; set; }
		double Y { get; set; }
		System.Drawing.Color Color { get; set; }
	}
}
