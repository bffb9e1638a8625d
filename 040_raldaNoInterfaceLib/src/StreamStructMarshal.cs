/*
 * Converts a native stream record, a packed struct holding one pointer to an identifier string,
 * into a managed Stream with a read-only identifier. The marshaler works only from native to
 * managed; asking for a size or for the other direction throws NotSupportedException.
 */
using System;
using System.Runtime.InteropServices;

namespace raldaNo.InterfaceLib
{
    public class Stream
    {
        private string m_strIdentifier;

        /// <summary>Stream unique identifier.</summary>
        public string Identifier { get { return m_strIdentifier; } }

        /// <summary>
        /// Internal, so Stream objects are created inside this assembly, such as by the marshaler
        /// below.
        /// </summary>
        internal Stream(string strIdentifier)
        {
            m_strIdentifier = strIdentifier;
        }
    }

    /// <summary>
    /// Marshal helper for the Stream struct.
    /// </summary>
    class StreamStructMarshaler : ICustomMarshaler
    {

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct StreamStructDll
        {
            public IntPtr pStrIdentifier;
        }

        static StreamStructMarshaler s_instance;

        /// <summary>
        /// The cookie is ignored; one shared instance is created on first request and then reused.
        /// </summary>
        public static ICustomMarshaler GetInstance(string cookie)
        {
            if (s_instance == null)
            {
                return s_instance = new StreamStructMarshaler();
            }
            return s_instance;
        }

        #region ICustomMarshaler Members

        public void CleanUpManagedData(object ManagedObj)
        {
        }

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
            StreamStructDll dllStruct = (StreamStructDll)Marshal.PtrToStructure(pNativeData, typeof(StreamStructDll));

            // Reads the struct at the pointer, then copies the string it points to;
            // PtrToStringAuto reads it with the platform's default character width.
            return new Stream(Marshal.PtrToStringAuto(dllStruct.pStrIdentifier));
        }
        #endregion
    }
}
