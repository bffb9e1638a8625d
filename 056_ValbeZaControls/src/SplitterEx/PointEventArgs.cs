/*
 * Event data that carries one Point; SplitterControlEx.ShowContextMenu uses it to report where the
 * right button was released.
 */
using System;
using System.Drawing;

namespace ValbeZa.Controls.SplitterEx
{
    public class PointEventArgs : EventArgs
    {
        public readonly Point Point;

        public PointEventArgs(Point point)
        {
            Point = point;
        }
    }
}
