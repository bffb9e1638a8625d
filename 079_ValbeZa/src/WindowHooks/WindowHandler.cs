/*
 * Subclasses the GUI controls navigator and overrides its window hook so that any handle is
 * accepted.
 */
using System;
using System.Runtime.CompilerServices;
using ValbeZa.Helper.Gui;

namespace WindowHooks
{
    internal class WindowHandler : GuiControlsNavigator
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override bool HandleWindow(IntPtr a)
        {
            // The handle is never read, so this holds even for IntPtr.Zero.
            return true;
        }
    }
}
