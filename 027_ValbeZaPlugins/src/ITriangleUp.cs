/*
 * Describes a single-point upward triangle marker by bar offset or time, price and color.
 */
using System;
using System.Drawing;

namespace ValbeZa.Plugins
{
    public interface ITriangleUp : IDrawObject
    {
        int BarsAgo { get; set; }
        DateTime X { get; set; }
        double Y { get; set; }
        Color Color { get; set; }
    }
}
