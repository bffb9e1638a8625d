using System;
using System.Drawing;

namespace ValbeZa.Helper.Unmanaged
{
    /// <summary>
    /// A mouse event seen by the HookManager: where the mouse is, in screen coordinates.
    /// </summary>
    public class HookEventArgs : EventArgs
    {
        public HookEventArgs(Point location)
        {
            Location = location;
        }

        public Point Location { get; private set; }
    }
}
