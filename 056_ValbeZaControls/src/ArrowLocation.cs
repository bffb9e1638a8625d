/*
 * Flag values for the sides that show an arrow, which can be combined, for example Top | Left = 3,
 * and are edited in the designer by ArrowLocationUITypeEditor.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;

namespace ValbeZa.Controls
{
    [Flags]
    [Editor(typeof(ArrowLocationUITypeEditor), typeof(UITypeEditor))]
    public enum ArrowLocation
    {
        None = 0,
        Top = 1,
        Left = 2,
        Right = 4,
        Bottom = 8,
    }
}
