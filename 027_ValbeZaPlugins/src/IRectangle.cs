/*
 * A rectangle drawing object set by two points, each a bars-ago offset or a time plus a Y value,
 * with a pen and a separate color.
 */
using System;
using System.Drawing;

namespace ValbeZa.Plugins
{
	public interface IRectangle : IDrawObject
	{
		int BarsAgo1 { get; set; }

		int BarsAgo2 { get; set; }

		DateTime X1 { get; set; }

		DateTime X2 { get; set; }

		double Y1 { get; set; }

		double Y2 { get; set; }

		Pen Pen { get; set; }

		Color Color { get; set; }
	}
}
