/*
 * Ellipse drawing object defined by two points, each given as bars ago, a time and a value, drawn
 * with a color and a pen.
 */
namespace ValbeZa.Plugins
{
    using System;
    using System.Drawing;

    public interface IEllipse : IDrawObject
    {
        int BarsAgo1 { get; set; }

        int BarsAgo2 { get; set; }

        DateTime X1 { get; set; }

        DateTime X2 { get; set; }

        double Y1 { get; set; }

        double Y2 { get; set; }

        Color Color { get; set; }

        Pen Pen { get; set; }
    }
}
