using System;
using System.Drawing;
using System.Windows.Forms;

namespace ValbeZa.GUI
{
    /// <summary>
    /// Where drop-downs stand in their parent.
    /// </summary>
    public static class Util
    {
        /// <summary>
        /// The area of the parent (its client coordinates) a drop-down may take: its whole client area.
        /// </summary>
        public static Rectangle GetDefaultDorbenexBounds(Control parent)
        {
            return parent.ClientRectangle;
        }
    }
}

namespace ValbeZa.Controls
{
    internal static class Util
    {
        /// <summary>
        /// Runs the action once, after the given milliseconds, on the calling (UI) thread.
        /// </summary>
        public static void Delay(int milliseconds, Action action)
        {
            var timer = new Timer { Interval = Math.Max(1, milliseconds) };
            timer.Tick += (sender, e) =>
            {
                timer.Dispose();
                action();
            };
            timer.Start();
        }
    }
}
