using System.Drawing;

namespace DRASALIA
{
    public class ChartPaintEventArgs : System.Windows.Forms.PaintEventArgs
    {
        /// <summary>
        /// Read-only and fixed at true, so every instance reports that the background should be
        /// drawn.
        /// </summary>
        public bool DrawBackground { get { return true; } }

        /// <summary>
        /// Hands both arguments unchanged to the PaintEventArgs base.
        /// </summary>
        public ChartPaintEventArgs(Graphics graphics, Rectangle clipRect)
            : base(graphics, clipRect)
        {
        }
    }
}
