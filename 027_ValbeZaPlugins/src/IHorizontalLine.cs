/*
 * Declares a drawable horizontal line with a settable price Y, a pen and a label. Y2 is read-only
 * and marked obsolete in favor of Y.
 */
using System.Drawing;

namespace ValbeZa.Plugins
{
    public interface IHorizontalLine : IDrawObject
    {
        double Y { get; set; }

        [System.Obsolete("Added for compatibility compatibility reasons. Use Y property instead.")]
        double Y2 { get; }

        Pen Pen
        {
            get;
            set;
        }
        string Label
        {
            get;
            set;
        }
    }
}
