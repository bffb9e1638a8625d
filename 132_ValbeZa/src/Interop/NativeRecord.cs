/*
 * Lays out a record for native interop; fields marshal in declared order, so reordering changes
 * the layout.
 */
using System;
using System.Runtime.InteropServices;

namespace Interop
{
    #region STRUCTURES
    struct NativeRecord
    {
        public int Id;

        public int Flags;

        public long Timestamp;

        /// <summary>
        /// Marshals as a pointer to a null-terminated UTF-16 string.
        /// </summary>
        [MarshalAs(UnmanagedType.LPWStr)]
        public string Name;

        public int Priority;
    };
    #endregion
}
