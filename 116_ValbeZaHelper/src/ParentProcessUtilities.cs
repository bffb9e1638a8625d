using System;
using System.Runtime.InteropServices;

namespace ValbeZa.Helper
{
    /// <summary>
    /// Structure used to bring parant infomation of process
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct ParentProcessUtilities
    {
        // These members must match PROCESS_BASIC_INFORMATION
        internal IntPtr Reserved1;
        /// <summary>
        /// Field order and IntPtr sizes must stay exactly as declared so the sequential layout
        /// matches the native structure on both 32- and 64-bit.
        /// </summary>
        internal IntPtr PebBaseAddress;
        internal IntPtr Reserved2_0;
        internal IntPtr Reserved2_1;
        internal IntPtr UniqueProcessId;
        /// <summary>
        /// Holds the parent's process id.
        /// </summary>
        internal IntPtr InheritedFromUniqueProcessId;
    }
}
