/*
 * Flag enums for horizontal sides (Left, Right, or Both as their union, 1 | 2 = 3) and for the X
 * and Y axes.
 */
using System;
using System.Drawing.Design;
using DRASALIA.Tags;


namespace DRASALIA
{
    [Flags]
    public enum DrawingExtensionDirection
    {
        None = 0,
        Left = 1,
        Right = 2,
        Both = 3
    }

    [Flags]
    public enum DrawingExtensionMovement
    {
        None = 0,
        X = 1,
        Y = 2
    }
}
