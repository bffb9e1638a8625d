using System;
using System.Threading.Tasks;
using System.Runtime.InteropServices;


using raldaNo.Utils;

namespace raldaNo.InterfaceLib
{
    /// <summary>
    /// Native-sided implementation of the IServerConnection in c#.
    /// Loads delegates from the given dll wrapper and implements all methods with a c# friendly interface.
    /// </summary>
    public class ServerConnectionImpl : IApplicationComponent, IServerConnection
    {

       ///////////////////////////////
       //  Native Methods
       //////////////////////////////

       [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
       private delegate void DelSetServerStringProperties([MarshalAs(UnmanagedType.LPWStr)] string strProp);

       private DelSetServerStringProperties m_delSetServerUrl;
       private DelSetServerStringProperties m_delSetConnectLogin;
       private DelSetServerStringProperties m_delSetConnectClientId;
       private DelSetServerStringProperties m_delSetConnectToken;
       private DelSetServerStringProperties m_delSetConnectPassword;
       
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void DelSetConnectionStateChangedCallback(DelConnectionStateChangedCallback fpCallback, IntPtr pData);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void DelConnectionStateChangedCallback(IntPtr pData, ServerConnectionStateEnum eNewState, ResultEnum eResult);
        private DelSetConnectionStateChangedCallback m_delSetConnectionStateChangedCallback;

        private DelConnectionStateChangedCallback m_delConnectionStateChangedCallback;

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
       private delegate void DelGetConnectToken(DelGetConnectTokenCallback  fpCallback, IntPtr pData);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void DelGetConnectTokenCallback(IntPtr pData, ResultEnum eResult, [MarshalAs(UnmanagedType.LPWStr)] string strToken);
        private DelGetConnectToken m_delGetConnectToken;

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
       private delegate void DelDisConnect();

       /// <summary>
       /// Connect and disconnect share one delegate type because both take no arguments and return
       /// nothing.
       /// </summary>
       private DelDisConnect m_delConnect;
       private DelDisConnect m_delDisconnect;


        /// <summary>
        /// Loads the needed delegates from the given dll wrapper.
        /// </summary>
        /// <param name="dllLoader">The loaded dll wrapper to load the delegates from.</param>
        /// <returns>bool indicating success.</returns>
        public bool loadDelegates(DllLoader dllLoader)
        {
           
            //load Methods
            m_delConnect = (DelDisConnect)dllLoader.loadDelegate(typeof(DelDisConnect), "connectToServer");
            m_delDisconnect = (DelDisConnect)dllLoader.loadDelegate(typeof(DelDisConnect), "disconnectFromServer");
            m_delSetConnectionStateChangedCallback = (DelSetConnectionStateChangedCallback)dllLoader.loadDelegate(typeof(DelSetConnectionStateChangedCallback), "setConnectionStateChangedCallback");
            m_delSetServerUrl = (DelSetServerStringProperties)dllLoader.loadDelegate(typeof(DelSetServerStringProperties), "setServerUrl");
            m_delSetConnectLogin = (DelSetServerStringProperties)dllLoader.loadDelegate(typeof(DelSetServerStringProperties), "setConnectLogin");
            m_delSetConnectClientId = (DelSetServerStringProperties)dllLoader.loadDelegate(typeof(DelSetServerStringProperties), "setConnectClientId");
            m_delSetConnectToken = (DelSetServerStringProperties)dllLoader.loadDelegate(typeof(DelSetServerStringProperties), "setConnectToken");
            m_delGetConnectToken = (DelGetConnectToken)dllLoader.loadDelegate(typeof(DelGetConnectToken), "getConnectToken");
            m_delSetConnectPassword = (DelSetServerStringProperties)dllLoader.loadDelegate(typeof(DelSetServerStringProperties), "setConnectPassword");

            if (m_delConnect != null && m_delDisconnect != null
                && m_delSetConnectionStateChangedCallback != null
                && m_delSetServerUrl != null
                && m_delSetConnectLogin != null
                && m_delSetConnectClientId != null
                && m_delSetConnectToken != null
                && m_delGetConnectToken != null
                && m_delSetConnectPassword != null
                )
            {
                return true;
            }
            else
            {
                if (System.Diagnostics.Debugger.IsAttached) System.Diagnostics.Debugger.Break();
                return false;
            }
        }

        /// <summary>
        /// Set up any callbacks required for the internal functionality.
        /// Has to be called after the delegates are loaded.
        /// </summary>
        public bool setupCallbacks()
        {
            // Runs on the engine's callback thread, so subscribers updating Windows Forms controls
            // must switch to the UI thread.
            m_delConnectionStateChangedCallback = delegate (IntPtr pData, ServerConnectionStateEnum eNewState, ResultEnum eResult)
            {
                ServerConnectionTypes.ConnectionStateChangedArgs eventArgs = new ServerConnectionTypes.ConnectionStateChangedArgs();
                eventArgs.eNewState = eNewState;
                eventArgs.eResult= eResult;
                ConnectionStateChanged?.Invoke(this, eventArgs);
            };
            // Storing the delegate in a field keeps it alive while the engine holds the function
            // pointer; a local would be collected and the next state change would call into freed
            // memory.
            m_delSetConnectionStateChangedCallback(m_delConnectionStateChangedCallback, IntPtr.Zero);

            return true;
        }

        /// <summary>
        /// Unloads all loaded delegates.
        /// </summary>
        public void unloadDelegates()
        {
            // Unregisters with null before the delegate field is dropped so native code cannot
            // call a collected delegate.
            m_delSetConnectionStateChangedCallback?.Invoke(null, IntPtr.Zero);

            m_delSetConnectionStateChangedCallback = null;
            m_delConnectionStateChangedCallback = null;

            m_delConnect = null;
            m_delDisconnect = null;
            m_delSetConnectionStateChangedCallback = null;
            m_delSetServerUrl =  null;
            m_delSetConnectLogin =  null;
            m_delSetConnectClientId =  null;
            m_delSetConnectToken = null;
            m_delGetConnectToken = null;
            m_delSetConnectPassword = null;
        }

        /// <summary>
        /// Sets the server url to use for the connection.
        /// </summary>
        public string ServerUrl
        {
            set
            {
                // Each setter only forwards the value; nothing is stored here, so these properties
                // have no getter.
                m_delSetServerUrl(value);
            }
        }

        /// <summary>
        /// Sets the login string to use for the connection.
        /// </summary>
        public string Login
        {
            set
            {
                m_delSetConnectLogin(value);
            }
        }

        /// <summary>
        /// Sets the clien id string to use for the connection.
        /// </summary>
        public string ClientId
        {
            set
            {
                m_delSetConnectClientId(value);
            }
        }

        /// <summary>
        /// Sets the token to use for the connection, if signed external.
        /// </summary>
        public string Token
        {
            set
            {
                m_delSetConnectToken(value);
            }
        }

        /// <summary>
        /// Sets the password to use for the connection.
        /// </summary>
        public string Password
        {
            set
            {
                m_delSetConnectPassword(value);
            }
        }

        /// <summary>
        /// Initiates a connection to the server using the previously set parameters.
        /// </summary>
        public void connect()
        {
            // Uses the URL, login, client id, token and password set earlier; the result arrives
            // through ConnectionStateChanged, not a return value.
            m_delConnect();
        }

        /// <summary>
        /// Disconnects from the server.
        /// </summary>
        public void disconnect()
        {
            m_delDisconnect();
        }

        /// <summary>
        /// Requests a server connection token to sign using the external application async.
        /// </summary>
        /// <returns>Task with the result.</returns>
        public Task<ServerConnectionTypes.TokenSigningRequestResult> getServerConnectTokenAsync()
        {
            var taskSource = new TaskCompletionSource<ServerConnectionTypes.TokenSigningRequestResult>();
            DelGetConnectTokenCallback callback = delegate (IntPtr pData, ResultEnum eResult, string strToken)
            {
                ServerConnectionTypes.TokenSigningRequestResult result = new ServerConnectionTypes.TokenSigningRequestResult();
                result.eResult = eResult;
                // strToken is copied into a managed string as a wide string during the callback,
                // so it remains valid after the native call returns.
                result.strToken = strToken;
                taskSource.SetResult(result);
                GCHandle.FromIntPtr(pData).Free();
            };
            // The GCHandle roots the callback until native code answers; the callback frees it, so
            // the engine must call back exactly once per request.
            m_delGetConnectToken(callback, GCHandle.ToIntPtr(GCHandle.Alloc(callback)));
            return taskSource.Task;
        }

        /// <summary>
        /// Requests a server connection token to sign using the external application sync.
        /// </summary>
        /// <returns>Result.</returns>
        public ServerConnectionTypes.TokenSigningRequestResult getServerConnectTokenSync()
        {
            var task = getServerConnectTokenAsync();
            // Blocks until the token callback fires; if that callback is delivered on this thread,
            // the call deadlocks.
            task.Wait();
            return task.Result;
        }

        /// <summary>
        /// Raised from the native state change callback registered in setupCallbacks.
        /// </summary>
        public event ServerConnectionTypes.ConnectionStateChangedEventHandler ConnectionStateChanged;
    }
}
