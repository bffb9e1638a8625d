/*
 * Declares a drawable Gann fan with two anchor points, each a bars-ago offset, a timestamp and a
 * price. It is styled by a single Color instead of the Pen that the Fibonacci drawings take.
 */
using System.Drawing;

namespace ValbeZa.Plugins
{
    public interface IGannFan : IDrawObject
    {
        int BarsAgo1
        {
            get;
            set;
        }

        int BarsAgo2
        {
            get;
            set;
        }
        System.DateTime X1
        {
            get;
            set;
        }
        double Y1
        {
            get;
            set;
        }
        System.DateTime X2
        {
            get;
            set;
        }
        double Y2
        {
            get;
            set;
        }
        Color Color
        {
            get;
            set;
        }
    }
}
