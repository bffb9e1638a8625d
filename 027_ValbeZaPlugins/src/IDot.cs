/*
 * Dot drawing object placed by a bars-ago count, a time X and a value Y, with a color.
 */
namespace ValbeZa.Plugins
{
    using System;
    using System.Drawing;

    public interface IDot : IDrawObject
    {
        int BarsAgo { get; set; }

        DateTime X { get; set; }

        double Y { get; set; }

        Color Color { get; set; }
    }
}
