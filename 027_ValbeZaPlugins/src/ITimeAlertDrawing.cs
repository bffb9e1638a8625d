/*
 * A vertical line drawing with an image, its size and a flag for showing the line.
 */
using System.Drawing;

namespace ValbeZa.Plugins
{
	public interface ITimeAlertDrawing : IVerticalLine, IDrawObject
	{
		Image Image { get; set; }
		Size ImageSize { get; set; }
		bool ShowLine { get; set; }
	}
}
