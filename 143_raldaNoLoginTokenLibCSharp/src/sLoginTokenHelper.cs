/*
 * Wraps a native token library, picked by process bitness, to create key pairs, sign tokens and
 * verify signed tokens. init builds the DLL path, loads it through DllLoader and binds three
 * exported cdecl functions to delegates; the other methods do nothing until that binding succeeds,
 * and destroy drops the delegates and unloads the library. Each operation passes the native
 * function a callback plus a GCHandle pointer to that same callback. The callback copies the wide
 * strings into captured locals and frees the handle, and the method reads those locals once the
 * native call returns. An unbound function yields false with empty output strings.
 */
using System;
using raldaNo.Utils;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace raldaNo.LoginTokenLibCSharp 
{
    public class sLoginTokenHelper
    {
        /// <summary>
        /// The native signatures use cdecl, and every string crosses the boundary as a UTF-16
        /// LPWStr.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate bool DelCreateKeyPair(DelCreateKeyPairCallbackFunction del, IntPtr pData);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void DelCreateKeyPairCallbackFunction(IntPtr pData, [MarshalAs(UnmanagedType.LPWStr)] string strPrivateKey, [MarshalAs(UnmanagedType.LPWStr)] string strPublicKey);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate bool DelSignToken([MarshalAs(UnmanagedType.LPWStr)] string strPrivateKey, [MarshalAs(UnmanagedType.LPWStr)] string strToken, DelSignTokenCallbackFunction del, IntPtr pData);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void DelSignTokenCallbackFunction(IntPtr pData, [MarshalAs(UnmanagedType.LPWStr)] string strSignedToken);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate bool DelVerifyToken([MarshalAs(UnmanagedType.LPWStr)] string strPublicKey, [MarshalAs(UnmanagedType.LPWStr)] string strSignedToken, DelVerifyTokenCallbackFunction del, IntPtr pData);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void DelVerifyTokenCallbackFunction(IntPtr pData, [MarshalAs(UnmanagedType.LPWStr)] string strUnsignedToken);

        // variables
        private DelCreateKeyPair m_delCreateKeyPair = null;
        private DelSignToken m_delSignToken = null;
        private DelVerifyToken m_delVerifyToken = null;

        private DllLoader m_dllLoader;

        public bool init( string strDllDirectory)
        {
            // The directory is concatenated as is, so it needs its own trailing separator: "libs\"
            // in a 64-bit process gives "libs\sLoginTokenLibDll_64.dll".
            string strDllName = strDllDirectory + "sLoginTokenLibDll";
            if (Environment.Is64BitProcess == true)
            {
                strDllName = strDllName + "_64.dll";
            }
            else
            {
                strDllName = strDllName + "_32.dll";
            }

            m_dllLoader = new DllLoader(strDllName);

            if (m_dllLoader.load())
            {
                m_delCreateKeyPair = (DelCreateKeyPair)m_dllLoader.loadDelegate(typeof(DelCreateKeyPair), "createKeyPair");
                m_delSignToken = (DelSignToken)m_dllLoader.loadDelegate(typeof(DelSignToken), "signToken");
                m_delVerifyToken = (DelVerifyToken)m_dllLoader.loadDelegate(typeof(DelVerifyToken), "verifyToken");
                // All three exports must bind for init to succeed; if any is missing, an attached
                // debugger is paused and init returns false.
                if (m_delCreateKeyPair != null && m_delSignToken != null && m_delVerifyToken != null)
                {
                    return true;
                }
                else
                {
                    Debugger.Break();
                }
            }
            return false;
        }

        public void destroy()
        {
            m_delCreateKeyPair = null;
            m_delSignToken = null;
            m_delVerifyToken = null;

            // m_dllLoader is only created in init, so destroy expects init to have run first.
            m_dllLoader.unload();
        }

        public bool creatKeyPair( out string strPrivateKey, out string strPublicKey)
        {
            bool bResult = false;
            string strPrivateKeyResult = "";
            string strPublicKeyResult = "";
            if( m_delCreateKeyPair != null)
            {
                // The callback receives the handle pointer as pData and frees it, releasing the
                // allocation made in the call below.
                DelCreateKeyPairCallbackFunction delCallbackFunction = delegate (IntPtr pData, string strPrivateKeyDel, string strPublicKeyDel)
                {
                    strPrivateKeyResult = strPrivateKeyDel;
                    strPublicKeyResult = strPublicKeyDel;
                    GCHandle.FromIntPtr(pData).Free();
                };

                // The GCHandle keeps the callback delegate reachable while native code holds its
                // function pointer, so the collector cannot reclaim it mid-call.
                bResult = m_delCreateKeyPair(delCallbackFunction, GCHandle.ToIntPtr(GCHandle.Alloc(delCallbackFunction)));
            }
            // The outputs stay empty when the delegate is unbound or the callback never ran.
            strPrivateKey = strPrivateKeyResult;
            strPublicKey = strPublicKeyResult;
            return bResult;
        }

        public bool signToken( string strPrivateKey, string strToken, out string strTokenSigned)
        {
            bool bResult = false;
            string strTokenSignedResult = "";
            if (m_delSignToken != null)
            {
                DelSignTokenCallbackFunction delCallbackFunction = delegate (IntPtr pData, string strSignedTokenDel)
                {
                    strTokenSignedResult = strSignedTokenDel;
                    GCHandle.FromIntPtr(pData).Free();
                };

                // The private key and token are passed through unchanged; the signed token arrives
                // only through the callback.
                bResult = m_delSignToken(strPrivateKey, strToken, delCallbackFunction, GCHandle.ToIntPtr(GCHandle.Alloc(delCallbackFunction)));
            }
            strTokenSigned = strTokenSignedResult;
            return bResult;
        }

        public bool verifyToken(string strPublicKey, string strTokenSigned, out string strTokenUnsigned)
        {
            bool bResult = false;
            string strTokenUnsignedResult = "";
            if (m_delVerifyToken != null)
            {
                DelVerifyTokenCallbackFunction delCallbackFunction = delegate (IntPtr pData, string strUnsignedTokenDel)
                {
                    strTokenUnsignedResult = strUnsignedTokenDel;
                    GCHandle.FromIntPtr(pData).Free();
                };

                // As with signing, the unsigned token is delivered through the callback, and the
                // returned bool is the native result.
                bResult = m_delVerifyToken(strPublicKey, strTokenSigned, delCallbackFunction, GCHandle.ToIntPtr(GCHandle.Alloc(delCallbackFunction)));
            }
            strTokenUnsigned = strTokenUnsignedResult;
            return bResult;
        }
    }
}
