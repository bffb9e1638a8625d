/*
 * Wraps a language identifier and decodes it from a native struct that holds one UTF-16 string
 * pointer. AudioStreamStructMarshaler calls this marshaler once per array element. Only the
 * native-to-managed direction is implemented.
 */
using System;
using System.Runtime.InteropServices;

namespace raldaNo.InterfaceLib
{
    public sealed class Language
    {
        public string Identifier
        {
            get
            {
                return m_strIdentifier;
            }
        }

        public Language(string strIdentifier)
        {
            m_strIdentifier = strIdentifier;
        }

        private string m_strIdentifier;
    }

    internal class LanguageStructMarshaler : ICustomMarshaler
    {
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
        public struct LanguageStructDll
        {
            public string strLanguage;
        }

        private static LanguageStructMarshaler s_instance;

        /// <summary>
        /// Returns a lazily created shared instance and ignores the cookie.
        /// </summary>
        public static ICustomMarshaler GetInstance(string cookie)
        {
            if (s_instance == null)
            {
                return s_instance = new LanguageStructMarshaler();
            }
            else
            {
                return s_instance;
            }
        }

        public void CleanUpManagedData(Object ManagedObj)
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

        public IntPtr MarshalManagedToNative(Object managedObj)
        {
            throw new NotSupportedException();
        }

        public Object MarshalNativeToManaged(IntPtr pNativeData)
        {
            // The single string field is copied into a managed string, so the Language no longer
            // depends on the native memory; a null pointer gives a null Identifier.
            LanguageStructDll structDll = (LanguageStructDll)Marshal.PtrToStructure(pNativeData, typeof(LanguageStructDll));

            return new Language(structDll.strLanguage);
        }
    }
}
