/*
 * Custom marshaler that turns a native stream struct, holding one pointer to an identifier string,
 * into a managed Stream. Managed-to-native marshaling and size queries throw
 * NotSupportedException. One lazily created instance is shared, and the cookie is ignored.
 */
using System;
using System.Runtime.InteropServices;

namespace raldaNo.InterfaceLib
{
    internal class StreamStructMarshaler : ICustomMarshaler
    {
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct StreamStructDll
        {
            public IntPtr pStrIdentifier;
        };

        static StreamStructMarshaler s_instance;

        public static ICustomMarshaler GetInstance(string cookie)
        {
            if (s_instance == null)
            {
                return s_instance = new StreamStructMarshaler();
            }

            return s_instance;
        }

        public void CleanUpManagedData(object ManagedObj)
        {
        }

        /// <summary>
        /// Releases the native buffer with FreeHGlobal, so the buffer must come from a compatible
        /// allocator.
        /// </summary>
        public void CleanUpNativeData(IntPtr pNativeData)
        {
            Marshal.FreeHGlobal(pNativeData);
        }

        public int GetNativeDataSize()
        {
            throw new NotSupportedException();
        }

        public IntPtr MarshalManagedToNative(object ManagedObj)
        {
            throw new NotSupportedException();
        }

        public object MarshalNativeToManaged(IntPtr pNativeData)
        {
            StreamStructDll iters = (StreamStructDll)Marshal.PtrToStructure(pNativeData, typeof(StreamStructDll));

            // PtrToStringAuto reads the identifier as UTF-16 on Windows.
            return new Stream(Marshal.PtrToStringAuto(iters.pStrIdentifier));
        }

    }
}
