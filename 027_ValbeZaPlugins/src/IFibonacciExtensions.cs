/*
 * Declares a drawable Fibonacci extension with three anchor points. Each point is set through a
 * bars-ago offset, a timestamp and a price, and a ShowString flag says whether text is shown.
 * Unlike the circle, fan and retracement drawings, its pen member is named pen in lower case, and
 * callers must use that spelling.
 */
using System.Drawing;

namespace ValbeZa.Plugins
{
    public interface IFibonacciExtensions : IDrawObject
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

        int BarsAgo3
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
        System.DateTime X3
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
        double Y3
        {
            get;
            set;
        }
        Pen pen
        {
            get;
            set;
        }
        bool ShowString
        {
            get;
            set;
        }
    }
}
