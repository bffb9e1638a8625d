/*
 * Loads a 32-bit or 64-bit native token-signing DLL and exposes its exported functions as managed
 * methods for creating key pairs, signing tokens and verifying them, in both attached and detached
 * forms. init must succeed before the other calls do real work, and destroy releases the DLL. Each
 * wrapper that gets a string back passes the native function a callback plus a GCHandle pointer.
 * The callback copies the string into a captured local and frees that handle. If a delegate was
 * never bound, the wrapper returns false and empty strings.
 */
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System;

namespace raldaNo.LoginTokenLibCSharp
{
    /**
     * @brief 登入令牌帮助库，将base64的操作内置
     */
    public class sLoginTokenHelper
    {
        /// <summary>
        /// Returns true only when the DLL loads and all five exports bind; any other outcome
        /// returns false.
        /// </summary>
        public bool init(string strDllDirectory)
        {
            // The directory is joined to the file name with no separator, so it must end with one.
            // For example, "C:\libs\" becomes "C:\libs\sLoginTokenLibDll_64.dll" in a 64-bit
            // process.
            string strDllPath = strDllDirectory + "sLoginTokenLibDll";
            // The DLL chosen must match the bitness of the process, because a 64-bit process
            // cannot load a 32-bit DLL.
            if( Environment.Is64BitProcess )
            {
                strDllPath += "_64.dll";
            }
            else
            {
                strDllPath += "_32.dll";
            }
            m_dllLoader = new raldaNo.Utils.DllLoader(strDllPath);
            // If load fails, the delegate fields are left as they were and false is returned.
            if (m_dllLoader.load())
            {
                m_delCreateKeyPair = (DelCreateKeyPair)m_dllLoader.loadDelegate(typeof(DelCreateKeyPair), "createKeyPair");
                m_delSignToken = (DelSignToken)m_dllLoader.loadDelegate(typeof(DelSignToken), "signToken");
                m_delSignTokenDetached = (DelSignTokenDetached)m_dllLoader.loadDelegate(typeof(DelSignTokenDetached), "signTokenDetached");
                m_delVerifyToken = (DelVerifyToken)m_dllLoader.loadDelegate(typeof(DelVerifyToken), "verifyToken");
                m_delVerifyTokenDetached = (DelVerifyTokenDetached)m_dllLoader.loadDelegate(typeof(DelVerifyTokenDetached), "verifyTokenDetached");

                // Every wrapper checks its own delegate for null, but this check makes init report
                // failure when even one export is missing.
                if( null != m_delCreateKeyPair && null != m_delSignToken && null != m_delSignTokenDetached && null != m_delVerifyToken && null != m_delVerifyTokenDetached )
                {
                    return true;
                }
                else
                {
                    // Breaks into an attached debugger at the point where an export fails to bind.
                    if( Debugger.IsAttached ) Debugger.Break();
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// Uses m_dllLoader without a null check, so init must have been called first. The
        /// delegates are cleared before unloading so the wrappers return false instead of calling
        /// into freed code.
        /// </summary>
        public void destroy()
        {
            m_delCreateKeyPair = null;
            m_delSignToken = null;
            m_delSignTokenDetached = null;
            m_delVerifyToken = null;
            m_delVerifyTokenDetached = null;
            m_dllLoader.unload();
        }

        /**
         * @brief 生成json格式密钥对，JWT那样来的。
         */
        public bool creatKeyPair(out string strPrivateKey, out string strPublicKey)
        {
            // These defaults are what the caller gets when the delegate is unbound or the callback
            // never runs: false and empty strings.
            bool result = false;
            string strPrivateKeyResult = "";
            string strPublicKeyResult = "";
            if (null != m_delCreateKeyPair)
            {
                // The lambda captures the local result strings, so anything the native side passes
                // to the callback reaches the out parameters after the call returns.
                DelCreateKeyPairCallbackFunction callbackFunction = (IntPtr pData, string strPrivateKeyDel, string strPublicKeyDel) =>
                {
                    strPrivateKeyResult = strPrivateKeyDel;
                    strPublicKeyResult = strPublicKeyDel;
                    GCHandle.FromIntPtr(pData).Free();//时间上这里回调必须会在调用函数结束前被调用，所以不需要memory-barrier什么的。
                };
                // GCHandle.Alloc keeps the callback delegate reachable while native code holds it.
                // The handle goes to native code as pData, and the callback passes it back so it
                // can be freed there.
                result = m_delCreateKeyPair(callbackFunction, GCHandle.ToIntPtr(GCHandle.Alloc(callbackFunction)));
            }
            strPrivateKey = strPrivateKeyResult;
            strPublicKey = strPublicKeyResult;
            return result;
        }

        /**
         * @brief 对token签名，签名的时代的base64url编码，验签的时候的输出token是普通json点点token。
         * 好处是token看起来是点点连接的json字符串，但签名部分的原始数据并没有经过base64url编码，效率较高，流量较小。
         */
        public bool signToken(string strPrivateKey, string strToken, out string strTokenSigned )
        {
            bool result = false;
            string strTokenSignedResult = "";
            if (null != m_delSignToken)
            {
                // Works the same way as creatKeyPair, but with a single signed-token string coming
                // back through the callback.
                DelSignTokenCallbackFunction callbackFunction = (IntPtr pData, string strSignedTokenDel) =>
                {
                    strTokenSignedResult = strSignedTokenDel;
                    GCHandle.FromIntPtr(pData).Free();//时间上这里回调必须会在调用函数结束前被调用，所以不需要memory-barrier什么的。
                };
                // The private key and the token are marshaled as UTF-16 strings for the duration
                // of the call.
                result = m_delSignToken(strPrivateKey, strToken, callbackFunction, GCHandle.ToIntPtr(GCHandle.Alloc(callbackFunction)));
            }
            strTokenSigned = strTokenSignedResult;
            return result;
        }

        /**
         * @brief 对token签名，签名的时代的base64url编码，验签的时候的输出token是普通json点点token。
         * 好处是token看起来是点点连接的json字符串，但签名部分的原始数据并没有经过base64url编码，效率较高，流量较小。
         */
        public bool signTokenDetached(string strPrivateKey, string strToken, out string strSignature)
        {
            bool result = false;
            string strSignatureResult = "";
            if (null != m_delSignTokenDetached)
            {
                // Works like signToken, except that only the signature comes back and the token
                // itself is not returned.
                DelSignTokenDetachedCallbackFunction callbackFunction = (IntPtr pData, string strSignatureDel) =>
                {
                    strSignatureResult = strSignatureDel;
                    GCHandle.FromIntPtr(pData).Free();//时间上这里回调必须会在调用函数结束前被调用，所以不需要memory-barrier什么的。
                };
                result = m_delSignTokenDetached(strPrivateKey, strToken, callbackFunction, GCHandle.ToIntPtr(GCHandle.Alloc(callbackFunction)));
            }
            strSignature = strSignatureResult;
            return result;
        }


        /**
         * @brief 对token验签，签名的时代的base64url编码，验签的时候的输出token是普通json点点token。
         * 好处是token看起来是点点连接的json字符串，但签名部分的原始数据并没有经过base64url编码，效率较高，流量较小。
         */
        public bool verifyToken(string strPublicKey, string strTokenSigned, out string strTokenUnsigned)
        {
            bool result = false;
            string strTokenUnsignedResult = "";
            if (null != m_delVerifyToken)
            {
                // Works the same way as signToken, except that the callback returns the unsigned
                // token recovered from strTokenSigned.
                DelVerifyTokenCallbackFunction callbackFunction = (IntPtr pData, string strUnsignedTokenDel) =>
                {
                    strTokenUnsignedResult = strUnsignedTokenDel;
                    GCHandle.FromIntPtr(pData).Free();//时间上这里回调必须会在调用函数结束前被调用，所以不需要memory-barrier什么的。
                };
                // The out string keeps whatever the callback supplied, whether or not the native
                // function returns true, so callers should check the result first.
                result = m_delVerifyToken(strPublicKey, strTokenSigned, callbackFunction, GCHandle.ToIntPtr(GCHandle.Alloc(callbackFunction)));
            }
            strTokenUnsigned = strTokenUnsignedResult;
            return result;
        }
        /**
         * @brief 对token验签，detached模式下token是普通json点点token，并且签名的数据并没有经过base64编码。
         */
        public bool verifyTokenDetached(string strPublicKey, string strToken, string strSignature)
        {
            bool bRet = false;
            if (null != m_delVerifyTokenDetached)
            {
                // No string comes back here, so this call needs no callback and no GCHandle.
                bRet = m_delVerifyTokenDetached(strPublicKey, strToken, strSignature);
            }
            return bRet;
        }


        /// <summary>
        /// Every delegate uses Cdecl and LPWStr, so the native exports must use the cdecl
        /// convention and wide-character strings. The bool returns are marshaled as 4-byte BOOL
        /// values.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void DelCreateKeyPairCallbackFunction(IntPtr pData, [In, MarshalAs(UnmanagedType.LPWStr)] string strPrivateKey, [In, MarshalAs(UnmanagedType.LPWStr)] string strPublicKey);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate bool DelCreateKeyPair(DelCreateKeyPairCallbackFunction del, IntPtr pData);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void DelSignTokenCallbackFunction(IntPtr pData, [In, MarshalAs(UnmanagedType.LPWStr)] string strSignedToken);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate bool DelSignToken([In, MarshalAs(UnmanagedType.LPWStr)] string strPrivateKey, [In, MarshalAs(UnmanagedType.LPWStr)] string strToken, DelSignTokenCallbackFunction del, IntPtr pData);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void DelSignTokenDetachedCallbackFunction(IntPtr pData, [In, MarshalAs(UnmanagedType.LPWStr)] string strSignature);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate bool DelSignTokenDetached([In, MarshalAs(UnmanagedType.LPWStr)] string strPrivateKey, [In, MarshalAs(UnmanagedType.LPWStr)] string strToken, DelSignTokenDetachedCallbackFunction del, IntPtr pData);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void DelVerifyTokenCallbackFunction(IntPtr pData, [In, MarshalAs(UnmanagedType.LPWStr)] string strUnsignedToken);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate bool DelVerifyToken([In, MarshalAs(UnmanagedType.LPWStr)] string strPublicKey, [In, MarshalAs(UnmanagedType.LPWStr)] string strSignedToken, DelVerifyTokenCallbackFunction del, IntPtr pData);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate bool DelVerifyTokenDetached([In, MarshalAs(UnmanagedType.LPWStr)] string strPublicKey, [In, MarshalAs(UnmanagedType.LPWStr)] string strToken, [In, MarshalAs(UnmanagedType.LPWStr)] string strSignature);

        /// <summary>
        /// These are bound by init and cleared by destroy. A null field makes its wrapper return
        /// false.
        /// </summary>
        private DelCreateKeyPair m_delCreateKeyPair;
        private DelSignToken m_delSignToken;
        private DelSignTokenDetached m_delSignTokenDetached;
        private DelVerifyToken m_delVerifyToken;
        private DelVerifyTokenDetached m_delVerifyTokenDetached;

        /// <summary>
        /// Created on each init call and used by destroy to unload the DLL.
        /// </summary>
        private raldaNo.Utils.DllLoader m_dllLoader;
    }
}
