/*
 * Describes a drawable triangle by three corner points, each given as a bars-ago offset, a time
 * and a price, plus its pen and color.
 */
using System.Drawing;
namespace ValbeZa.Plugins
{
    public interface ITriangle : IDrawObject
    {
        int BarsAgo1 { get; set; }
        int BarsAgo2 { get; set; }
        int BarsAgo3 { get; set; }
        System.DateTime X1 { get; set; }
        System.DateTime X2 { get; set; }
        System.DateTime X3 { get; set; }
        double Y1 { get; set; }
        double Y2 { get; set; }
        double Y3 { get; set; }
        Pen pen { get; set; }
        System.Drawing.Color Color { get; set; }
    }
}
