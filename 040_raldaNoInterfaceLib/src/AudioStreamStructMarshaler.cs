/*
 * Converts a native audio stream struct into an AudioStream. It reads the identifier and a
 * pointer-plus-count language array, then decodes each language entry through
 * LanguageStructMarshaler. Only the native-to-managed direction works; the reverse direction and
 * the size query throw NotSupportedException.
 */
using System;
using System.Runtime.InteropServices;

namespace raldaNo.InterfaceLib
{        
    internal class AudioStreamStructMarshaler : ICustomMarshaler
    {
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
        public struct AudioStreamStructDll
        {
            public string strIdentifier;
            public IntPtr aryLanguages;
            public uint uiLengthLanguages;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
        public struct LanguageStructDll
        {
            public string strLanguage;
        }

        private static AudioStreamStructMarshaler s_instance;

        /// <summary>
        /// Lazily creates one shared instance, as the custom-marshaler contract asks, and ignores
        /// the cookie.
        /// </summary>
        public static ICustomMarshaler GetInstance(string cookie)
        {
            if (s_instance == null)
            {
                return s_instance = new AudioStreamStructMarshaler();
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
            // Releases the pointer with FreeHGlobal, so the native block must come from the
            // HGlobal allocator.
            Marshal.FreeHGlobal(pNativeData);
        }

        public int GetNativeDataSize()
        {
            throw new NotSupportedException();
        }

        public IntPtr MarshalManagedToNative(Object ManagedObj)
        {
            throw new NotSupportedException();
        }

        public Object MarshalNativeToManaged(IntPtr pNativeData)
        {
            AudioStreamStructDll structDll = (AudioStreamStructDll)Marshal.PtrToStructure(pNativeData, typeof(AudioStreamStructDll));

            // uiLengthLanguages sizes the array; zero gives an empty language list and reads
            // nothing through aryLanguages.
            Language[] languages = new Language[structDll.uiLengthLanguages];
            IntPtr iter = structDll.aryLanguages;
            for (uint i = 0; i < structDll.uiLengthLanguages; ++i)
            {
                languages[i] = (Language)LanguageStructMarshaler.GetInstance(null).MarshalNativeToManaged(iter);
                // Each entry is one string pointer, so with 8-byte pointers the third language is
                // read at aryLanguages + 16.
                iter += Marshal.SizeOf(typeof(LanguageStructDll));
            }

            AudioStream stream = new AudioStream(structDll.strIdentifier, languages);

            return stream;
        }
    }
}
