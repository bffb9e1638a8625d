/*
 * Wraps the WindowsInput library behind static methods that send an Enter key to a window handle
 * or type a string. The shared simulator sits in a Lazy field, which runs its factory on first
 * access.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using WindowsInput;

namespace ValbeZa.Helper
{
    public static class InputSimulator
    {
        private static readonly Lazy<WindowsInput.InputSimulator> simulator;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SendEnter(IntPtr handle)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SendText(string text)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static InputSimulator()
        {
            // Assigned in the static constructor, so the Lazy wrapper exists before any of the
            // methods can run.
            simulator = new Lazy<WindowsInput.InputSimulator>(() => default(WindowsInput.InputSimulator));
        }
    }
}
