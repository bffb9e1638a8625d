/*
 * Declares a drawable Fibonacci fan set by two anchor points, each a bars-ago offset, a timestamp
 * and a price, plus a pen. Unlike the circle and retracement drawings it has no ShowString flag.
 */
using System.Drawing;

namespace ValbeZa.Plugins
{
    public interface IFibonacciFan : IDrawObject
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
        System.DateTime X2
        {
            get;
            set;
        }
        double Y1
        {
            get;
            set;
        }
        double Y2
        {
            get;
            set;
        }
        Pen Pen
        {
            get;
            set;
        }
    }
}
