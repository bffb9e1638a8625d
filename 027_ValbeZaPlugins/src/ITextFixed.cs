/*
 * Text placed at a TextPosition instead of chart coordinates, with font, colors and pen.
 */
namespace ValbeZa.Plugins
{
    using System.Drawing;

    public interface ITextFixed : IDrawObject
    {
        string SText { get; set; }
        TextPosition Position { get; set; }
        Font Font { get; set; }
        Color Color { get; set; }
        Color TextColor { get; set; }
        Pen Pen { get; set; }
    }
}
