/*
 * Declares drawable Fibonacci retracements between two anchor points. Each point is set through a
 * bars-ago offset, a timestamp and a price, and a pen and a ShowString flag set the look. All
 * members can be read and written.
 */
using System.Drawing;

namespace ValbeZa.Plugins
{
    public interface IFibonacciRetracements : IDrawObject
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
