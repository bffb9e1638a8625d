/*
 * Wraps native server-connection exports as Cdecl delegates. String settings go to native code
 * through setter-only properties, connect and disconnect are forwarded directly, and
 * connection-state changes arrive through a callback that raises ConnectionStateChanged. The
 * lifecycle is loadDelegates, then setupCallbacks, then unloadDelegates, which unregisters the
 * native callback before clearing every delegate. Fetching a connect token uses a GCHandle passed
 * as pData and a TaskCompletionSource completed from the callback, with a blocking Sync wrapper.
 */
using raldaNo.Utils;
using System;
using System.Runtime.InteropServices;
using System.Threading.Tasks;

namespace raldaNo.InterfaceLib
{
    public class ServerConnectionImpl : IApplicationComponent, IServerConnection
    {
        public event ServerConnectionTypes.ConnectionStateChangedEventHandler ConnectionStateChanged;

        public bool loadDelegates(DllLoader dllLoader)
        {
            // connectToServer and disconnectFromServer share the parameterless DelDisConnect
            // signature.
            m_delConnect = (DelDisConnect)dllLoader.loadDelegate(typeof(DelDisConnect), "connectToServer");
            m_delDisconnect = (DelDisConnect)dllLoader.loadDelegate(typeof(DelDisConnect), "disconnectFromServer");
            m_delSetConnectionStateChangedCallback = (DelSetConnectionStateChangedCallback)dllLoader.loadDelegate(typeof(DelSetConnectionStateChangedCallback), "setConnectionStateChangedCallback");
            m_delSetServerUrl = (DelSetServerStringProperties)dllLoader.loadDelegate(typeof(DelSetServerStringProperties), "setServerUrl");
            m_delSetConnectLogin = (DelSetServerStringProperties)dllLoader.loadDelegate(typeof(DelSetServerStringProperties), "setConnectLogin");
            m_delSetConnectClientId = (DelSetServerStringProperties)dllLoader.loadDelegate(typeof(DelSetServerStringProperties), "setConnectClientId");
            m_delSetConnectToken = (DelSetServerStringProperties)dllLoader.loadDelegate(typeof(DelSetServerStringProperties), "setConnectToken");
            m_delGetConnectToken = (DelGetConnectToken)dllLoader.loadDelegate(typeof(DelGetConnectToken), "getConnectToken");
            m_delSetConnectPassword = (DelSetServerStringProperties)dllLoader.loadDelegate(typeof(DelSetServerStringProperties), "setConnectPassword");

            // Returns true only when all nine exports loaded above resolved; otherwise it breaks
            // into the debugger and returns false.
            if (m_delConnect != null && m_delDisconnect != null && m_delSetConnectionStateChangedCallback != null && m_delSetServerUrl != null &&
                m_delSetConnectLogin != null && m_delSetConnectClientId != null && m_delSetConnectToken != null && m_delGetConnectToken != null && m_delSetConnectPassword != null)
            {
                return true;
            }
            else
            {
                System.Diagnostics.Debugger.Break();
                return false;
            }
        }

        public bool setupCallbacks()
        {
            // Kept in a field so the function pointer held by native code stays valid. It copies
            // the native state and result into ConnectionStateChangedArgs before raising the
            // event.
            m_delConnectionStateChangedCallback = delegate (IntPtr pData, ServerConnectionStateEnum eNewState, ResultEnum eResult)
            {
                ServerConnectionTypes.ConnectionStateChangedArgs state = new ServerConnectionTypes.ConnectionStateChangedArgs();
                state.eNewState = eNewState;
                state.eResult = eResult;

                // The local copy keeps a concurrent unsubscribe from turning the null check into a
                // NullReferenceException.
                var changeEvent = this.ConnectionStateChanged;

                if (changeEvent != null)
                {
                    changeEvent(this, state);
                }
            };

            // IntPtr.Zero is passed as pData because the closure already captures this.
            m_delSetConnectionStateChangedCallback(m_delConnectionStateChangedCallback, IntPtr.Zero);

            return true;
        }

        /// <summary>
        /// Passing null first stops native notifications before the managed callback field is
        /// cleared and the delegate can be collected.
        /// </summary>
        public void unloadDelegates()
        {
            if (m_delSetConnectionStateChangedCallback != null)
            {
                m_delSetConnectionStateChangedCallback(null, IntPtr.Zero);
            }

            m_delConnectionStateChangedCallback = null;
            m_delConnect = null;
            m_delDisconnect = null;
            m_delSetConnectionStateChangedCallback = null;
            m_delSetServerUrl = null;
            m_delSetConnectLogin = null;
            m_delSetConnectClientId = null;
            m_delSetConnectToken = null;
            m_delGetConnectToken = null;
            m_delSetConnectPassword = null;
        }

        /// <summary>
        /// Setter-only: each assignment goes straight to native code as an LPWStr and no managed
        /// copy is kept, so there is nothing to read back.
        /// </summary>
        public string ServerUrl
        {
            set { m_delSetServerUrl(value); }
        }

        public string Login
        {
            set { m_delSetConnectLogin(value); }
        }

        public string ClientId
        {
            set { m_delSetConnectClientId(value); }
        }

        /// <summary>
        /// Token pushes a value into native code; getServerConnectTokenAsync instead asks native
        /// code for one.
        /// </summary>
        public string Token
        {
            set { m_delSetConnectToken(value); }
        }

        public string Password
        {
            set { m_delSetConnectPassword(value); }
        }

        /// <summary>
        /// Has no return value; connection outcomes are reported only through
        /// ConnectionStateChanged.
        /// </summary>
        public void connect()
        {
            m_delConnect();
        }

        public void disconnect()
        {
            m_delDisconnect();
        }

        /// <summary>
        /// The callback receives strToken already marshaled from an LPWStr into a managed string.
        /// The GCHandle passed as pData keeps the callback alive until native code invokes it and
        /// it frees that handle.
        /// </summary>
        public Task<ServerConnectionTypes.TokenSigningRequestResult> getServerConnectTokenAsync()
        {
            TaskCompletionSource<ServerConnectionTypes.TokenSigningRequestResult> taskSource = new TaskCompletionSource<ServerConnectionTypes.TokenSigningRequestResult>();

            DelGetConnectTokenCallback callbackFunction =
                delegate (IntPtr pData, ResultEnum eResult, string strToken)
                {
                    ServerConnectionTypes.TokenSigningRequestResult state = new ServerConnectionTypes.TokenSigningRequestResult();
                    state.eResult = eResult;
                    state.strToken = strToken;
                    taskSource.SetResult(state);
                    GCHandle.FromIntPtr(pData).Free();
                };

            m_delGetConnectToken(callbackFunction, GCHandle.ToIntPtr(GCHandle.Alloc(callbackFunction)));

            return taskSource.Task;
        }

        /// <summary>
        /// Blocks until the native token callback has run and set the result.
        /// </summary>
        public ServerConnectionTypes.TokenSigningRequestResult getServerConnectTokenSync()
        {
            Task<ServerConnectionTypes.TokenSigningRequestResult> task = getServerConnectTokenAsync();

            task.Wait();

            return task.Result;
        }

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        delegate void DelSetConnectionStateChangedCallback(DelConnectionStateChangedCallback fpCallback, IntPtr pData);

        /// <summary>
        /// This one signature serves all five string setters.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        delegate void DelSetServerStringProperties([MarshalAs(UnmanagedType.LPWStr)] string strProp);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        delegate void DelDisConnect();

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        delegate void DelConnectionStateChangedCallback(IntPtr pData, ServerConnectionStateEnum eNewState, ResultEnum eResult);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        delegate void DelGetConnectToken(DelGetConnectTokenCallback fpCallback, IntPtr pData);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        delegate void DelGetConnectTokenCallback(IntPtr pData, ResultEnum eResult, [MarshalAs(UnmanagedType.LPWStr)]string strToken);

        private DelSetServerStringProperties m_delSetServerUrl;
        private DelSetServerStringProperties m_delSetConnectLogin;
        private DelSetServerStringProperties m_delSetConnectClientId;
        private DelSetServerStringProperties m_delSetConnectToken;
        private DelSetServerStringProperties m_delSetConnectPassword;
        private DelSetConnectionStateChangedCallback m_delSetConnectionStateChangedCallback;
        private DelConnectionStateChangedCallback m_delConnectionStateChangedCallback;
        private DelGetConnectToken m_delGetConnectToken;
        private DelDisConnect m_delConnect;
        private DelDisConnect m_delDisconnect;
    }

}
