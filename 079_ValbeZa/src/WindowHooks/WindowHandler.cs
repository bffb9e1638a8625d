using System;
using System.Runtime.CompilerServices;

namespace WindowHooks
{
    internal class WindowHandler : WindowHandlerBase
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override bool HandleWindow(IntPtr a)
        {
            // Returns true for every handle, including IntPtr.Zero, with no other effect.
            return true;
        }
    }
}
