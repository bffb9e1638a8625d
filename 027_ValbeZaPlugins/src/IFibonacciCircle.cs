/*
 * Declares a drawable Fibonacci circle. Its two anchor points are each set through a bars-ago
 * offset, a timestamp and a price. A pen sets its style and ShowString says whether text is shown.
 * All eight members are read-write.
 */
using System.Drawing;

namespace ValbeZa.Plugins
{
    public interface IFibonacciCircle : IDrawObject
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
