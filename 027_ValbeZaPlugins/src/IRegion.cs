/*
 * A drawing object that adds only a pen and a color to IDrawObject.
 */
using System.Drawing;

namespace ValbeZa.Plugins
{
	public interface IRegion : IDrawObject
	{
		Pen Pen { get; set; }
		Color Color { get; set; }
	}
}
