/*
 * Declares drawable Fibonacci time extensions. Like the retracements, it has two anchor points,
 * each a bars-ago offset, a timestamp and a price, plus a pen and a ShowString flag. All eight
 * members are read-write.
 */
using System.Drawing;

namespace ValbeZa.Plugins
{
    public interface IFibonacciTimeExtensions : IDrawObject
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
        bool ShowString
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
