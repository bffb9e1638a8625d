/*
 * Chart paint arguments that pass a graphics surface and clip rectangle to the base class.
 */
using System.Drawing;
using System.Windows.Forms;

using DRASALIA.Enums;


namespace DRASALIA
{
    public class ChartPaintEventArgs : PaintEventArgs
    {
        public ChartPaintEventArgs(Graphics graphics, Rectangle clipRect) : base(graphics, clipRect) { }

        /// <summary>
        /// Always true, and there is no setter.
        /// </summary>
        public bool DrawBackground { get { return true; } }
    }
}
