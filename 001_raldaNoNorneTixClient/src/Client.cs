/*
 * Wraps a native client library behind managed APIs for the server connection, realtime sessions,
 * audio devices, video devices and screen capture. Client owns one instance of each component,
 * registers all six with its NativeApp base and forwards every interface member and change event
 * straight to the matching component. ClientImpl serves the realtime session calls: it resolves
 * three exported native functions by name, calls them with a managed callback, and turns each
 * callback into the result of a Task. Each Sync method starts the matching Async one and blocks
 * until the native callback has completed it. Sessions reported on success are built through the
 * RealtimeSessionManager that Client shares with ClientImpl.
 */
using System;
using System.Threading.Tasks;

using raldaNo.InterfaceLib;
using raldaNo.Utils;
using System.Runtime.InteropServices;
using System.Collections.Concurrent;
using raldaNo.NorneTix.Client.ClientTypes;
using raldaNo.RenderControlLibrary;
using System.Diagnostics;

namespace raldaNo.NorneTix.Client
{
    /// <summary>
    /// Public entry point that keeps no data beyond its component references and relayed events, so
    /// each member behaves exactly as the component it forwards to.
    /// </summary>
    public class Client : NativeApp, IClient, IServerConnection, IAudioDeviceManager, IVideoDeviceManager, IScreenCaptureManager
    {
        /// <summary>
        /// Field initializers run before the constructor body, so these components already exist
        /// when the constructor registers them.
        /// </summary>
        private ServerConnectionImpl m_serverConnection = new ServerConnectionImpl();
        /// <summary>
        /// Assigned in the constructor rather than inline because it needs m_realtimeSession, and a
        /// field initializer cannot reference another instance field.
        /// </summary>
        private ClientImpl m_client;
        private AudioDeviceManagerImpl m_audio = new AudioDeviceManagerImpl();
        private VideoDeviceManagerImpl m_video = new VideoDeviceManagerImpl();
        private ScreenCaptureDeviceManagerImpl m_screen = new ScreenCaptureDeviceManagerImpl();
        /// <summary>
        /// Shared: this same instance is handed to ClientImpl and also registered as a component,
        /// so sessions returned by ClientImpl come from it.
        /// </summary>
        private RealtimeSessionManager m_realtimeSession = new RealtimeSessionManager();

        /// <summary>
        /// These four events are raised only when the inner component raises its own event; sender
        /// and arguments pass through unchanged.
        /// </summary>
        public event EventHandler AudioDeviceConfigurationChanged;
        public event EventHandler VideoDeviceConfigurationChanged;
        public event EventHandler MonitorConfigurationChanged;
        public event ServerConnectionTypes.ConnectionStateChangedEventHandler ConnectionStateChanged;

        public Client()
        {
            m_client = new ClientImpl(m_realtimeSession);

            // All six components are registered with the base class in this order, ClientImpl
            // first and the session manager last.
            addComponent(m_client);
            addComponent(m_serverConnection);
            addComponent(m_audio);
            addComponent(m_video);
            addComponent(m_screen);
            addComponent(m_realtimeSession);

            // Relays with the inner component as sender, so handlers receive that component rather
            // than this Client; with no subscribers the null-conditional call does nothing.
            m_serverConnection.ConnectionStateChanged += (o, args) => { ConnectionStateChanged?.Invoke(o, args); };

            // Same relay pattern for the three device managers.
            m_audio.AudioDeviceConfigurationChanged += (o, args) => { AudioDeviceConfigurationChanged?.Invoke(o, args); };
            m_video.VideoDeviceConfigurationChanged += (o, args) => { VideoDeviceConfigurationChanged?.Invoke(o, args); };
            m_screen.MonitorConfigurationChanged += (o, args) => { MonitorConfigurationChanged?.Invoke(o, args); };
        }

        // IServerConnection
        public string ServerUrl { set { m_serverConnection.ServerUrl = value; } }
        /// <summary>
        /// Connection settings are set-only and stored by the connection component, not here, so
        /// they cannot be read back through this class.
        /// </summary>
        public string Login { set { m_serverConnection.Login = value; } }
        public string ClientId { set { m_serverConnection.ClientId = value; } }
        public string Token { set { m_serverConnection.Token = value; } }
        public string Password { set { m_serverConnection.Password = value; } }
        /// <summary>
        /// Token requests, connect and disconnect go straight to the connection component, which
        /// decides whether its Sync form blocks.
        /// </summary>
        public Task<ServerConnectionTypes.TokenSigningRequestResult> getServerConnectTokenAsync() { return m_serverConnection.getServerConnectTokenAsync(); }
        public ServerConnectionTypes.TokenSigningRequestResult getServerConnectTokenSync() { return m_serverConnection.getServerConnectTokenSync(); }
        public void connect() { m_serverConnection.connect(); }
        public void disconnect() { m_serverConnection.disconnect(); }

        // IClient
        public Task<RealtimeSessionResult> createRealtimeSessionAsync() { return m_client.createRealtimeSessionAsync(); }
        /// <summary>
        /// The Sync session calls block the caller until the native callback has fired; see
        /// ClientImpl below.
        /// </summary>
        public RealtimeSessionResult createRealtimeSessioSync() { return m_client.createRealtimeSessioSync(); }
        public Task<RealtimeSessionResult> joinRealtimeSessionAsync(string strSessionID) { return m_client.joinRealtimeSessionAsync(strSessionID); }
        public RealtimeSessionResult joinRealtimeSessionSync(string strSessionID) { return m_client.joinRealtimeSessionSync(strSessionID); }
        public Task<ResultEnum> terminateRealtimeSessionAsync(string strSessionID) { return m_client.terminateRealtimeSessionAsync(strSessionID); }
        public ResultEnum terminateRealtimeSessionSync(string strSessionID) { return m_client.terminateRealtimeSessionSync(strSessionID); }

        // IAudioDeviceManager
        public Task<QueryDevicesResult> getAudioRecordingDevicesAsync() { return m_audio.getAudioRecordingDevicesAsync(); }
        public QueryDevicesResult getAudioRecordingDevicesSync() { return m_audio.getAudioRecordingDevicesSync(); }
        public Task<QueryDevicesResult> getAudioPlaybackDevicesAsync() { return m_audio.getAudioPlaybackDevicesAsync(); }
        public QueryDevicesResult getAudioPlaybackDevicesSync() { return m_audio.getAudioPlaybackDevicesSync(); }
        /// <summary>
        /// Device selections are passed as given; any checking of the Device happens in the audio
        /// manager.
        /// </summary>
        public Task<ResultEnum> setAudioRecordingDeviceAsync(Device audioDevice) { return m_audio.setAudioRecordingDeviceAsync(audioDevice); }
        public ResultEnum setAudioRecordingDeviceSync(Device audioDevice) { return m_audio.setAudioRecordingDeviceSync(audioDevice); }
        public Task<ResultEnum> setAudioPlaybackDeviceAsync(Device audioDevice) { return m_audio.setAudioPlaybackDeviceAsync(audioDevice); }
        public ResultEnum setAudioPlaybackDeviceSync(Device audioDevice) { return m_audio.setAudioPlaybackDeviceSync(audioDevice); }

        // IVideoDeviceManager
        public Task<QueryDevicesResult> getVideoRecordingDevicesAsync() { return m_video.getVideoRecordingDevicesAsync(); }
        public QueryDevicesResult getVideoRecordingDevicesSync() { return m_video.getVideoRecordingDevicesSync(); }
        public Task<ResultEnum> setVideoRecordingDeviceAsync(Device videoDevice) { return m_video.setVideoRecordingDeviceAsync(videoDevice); }
        public ResultEnum setVideoRecordingDeviceSync(Device videoDevice) { return m_video.setVideoRecordingDeviceSync(videoDevice); }
        /// <summary>
        /// Preview controls and the preview switch are handed to the video manager unchanged; the
        /// screen capture members below follow the same pattern.
        /// </summary>
        public ResultEnum addVideoPreviewControl(DirectXRenderSlaveControl control) { return m_video.addVideoPreviewControl(control); }
        public ResultEnum removeVideoPreviewControl(DirectXRenderSlaveControl control) { return m_video.removeVideoPreviewControl(control); }
        public Task<ResultEnum> enableVideoPreviewAsync(bool bEnable) { return m_video.enableVideoPreviewAsync(bEnable); }
        public ResultEnum enableVideoPreviewSync(bool bEnable) { return m_video.enableVideoPreviewSync(bEnable); }

        // IScreenCaptureManager
        public Task<QueryDevicesResult> getMonitorsAsync() { return m_screen.getMonitorsAsync(); }
        public QueryDevicesResult getMonitorsSync() { return m_screen.getMonitorsSync(); }
        public Task<QueryDevicesResult> getWindowsAsync() { return m_screen.getWindowsAsync(); }
        public QueryDevicesResult getWindowsSync() { return m_screen.getWindowsSync(); }
        public Task<ScreenCaptureManagerTypes.ScreenshotResult> getScreenshotAsync(Device device) { return m_screen.getScreenshotAsync(device); }
        public ScreenCaptureManagerTypes.ScreenshotResult getScreenshotSync(Device device) { return m_screen.getScreenshotSync(device); }
        public Task<ResultEnum> setScreenCaptureDeviceAsync(Device videoDevice) { return m_screen.setScreenCaptureDeviceAsync(videoDevice); }
        public ResultEnum setScreenCaptureDeviceSync(Device videoDevice) { return m_screen.setScreenCaptureDeviceSync(videoDevice); }
        public ResultEnum addScreenCapturePreviewControl(DirectXRenderSlaveControl control) { return m_screen.addScreenCapturePreviewControl(control); }
        public ResultEnum removeScreenCapturePreviewControl(DirectXRenderSlaveControl control) { return m_screen.removeScreenCapturePreviewControl(control); }
        public Task<ResultEnum> enableScreenCapturePreviewAsync(bool bEnable) { return m_screen.enableScreenCapturePreviewAsync(bEnable); }
        public ResultEnum enableScreenCapturePreviewSync(bool bEnable) { return m_screen.enableScreenCapturePreviewSync(bEnable); }
    }

    /// <summary>
    /// Native-backed implementation of the session calls; loadDelegates must succeed before any
    /// IClient member is used, since each one invokes a delegate field that is null until then.
    /// </summary>
    internal class ClientImpl : IApplicationComponent, IClient
    {
        /// <summary>
        /// Both the native exports and the callbacks use the C calling convention, which must match
        /// how the native library declares them.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        delegate void DelCreateRealtimeSession(DelRealtimeSessionCallbackFunction fpCallback, IntPtr pData);
        /// <summary>
        /// Callback shape shared by create and join: pData returns the context pointer passed in,
        /// pSession is the native session handle and strSessionId arrives as a UTF-16 string turned
        /// into a managed string.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        delegate void DelRealtimeSessionCallbackFunction(IntPtr pData, ResultEnum eResult, IntPtr pSession, [MarshalAs(UnmanagedType.LPWStr)] string strSessionId);

        /// <summary>
        /// The session id is marshaled to native code as a null-terminated UTF-16 string.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        delegate void DelJoinRealtimeSession(DelRealtimeSessionCallbackFunction fpCallback, IntPtr pData, [MarshalAs(UnmanagedType.LPWStr)] string strSessionID);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        delegate void DelTerminateRealtimeSession(DelTerminateRealtimeSessionCallbackFunction fpCallback, IntPtr pData, [MarshalAs(UnmanagedType.LPWStr)] string strSessionID);
        /// <summary>
        /// Terminate reports only a result code, with no session data.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        delegate void DelTerminateRealtimeSessionCallbackFunction(IntPtr pData, ResultEnum eResult);

        /// <summary>
        /// Bound by loadDelegates and set back to null by unloadDelegates.
        /// </summary>
        private DelCreateRealtimeSession m_delCreateRealtimeSession;
        private DelJoinRealtimeSession m_delJoinRealtimeSession;
        private DelTerminateRealtimeSession m_delTerminateRealtimeSession;
        /// <summary>
        /// Turns native session handles and ids into IRealtimeSession objects for successful create
        /// and join calls.
        /// </summary>
        private RealtimeSessionManager m_realtimeSessionManager;

        /// <summary>
        /// Resolves the three exports by name; if any is missing it breaks into an attached
        /// debugger and returns false, leaving any delegates already found assigned.
        /// </summary>
        public bool loadDelegates(DllLoader dllLoader)
        {
            // Client API
            m_delCreateRealtimeSession = (DelCreateRealtimeSession)dllLoader.loadDelegate(typeof(DelCreateRealtimeSession), "createRealtimeSession");
            m_delJoinRealtimeSession = (DelJoinRealtimeSession)dllLoader.loadDelegate(typeof(DelJoinRealtimeSession), "joinRealtimeSession");
            m_delTerminateRealtimeSession = (DelTerminateRealtimeSession)dllLoader.loadDelegate(typeof(DelTerminateRealtimeSession), "terminateRealtimeSession");

            if (m_delCreateRealtimeSession == null || m_delJoinRealtimeSession == null || m_delTerminateRealtimeSession == null)
            {
                if (Debugger.IsAttached) Debugger.Break();
                return false;
            }

            return true;
        }

        /// <summary>
        /// No native callbacks are registered up front, so this always reports success.
        /// </summary>
        public bool setupCallbacks()
        {
            return true;
        }

        /// <summary>
        /// After this, any IClient call fails on the null delegate until loadDelegates runs again.
        /// </summary>
        public void unloadDelegates()
        {
            // Client API
            m_delCreateRealtimeSession = null;
            m_delJoinRealtimeSession = null;
            m_delTerminateRealtimeSession = null;
        }

        public ClientImpl(RealtimeSessionManager manager)
        {
            m_realtimeSessionManager = manager;
        }

        // IClient
        public Task<RealtimeSessionResult> createRealtimeSessionAsync()
        {
            // Completed only from inside the native callback, so the returned task finishes only
            // when the native side calls back.
            TaskCompletionSource<RealtimeSessionResult> taskSource = new TaskCompletionSource<RealtimeSessionResult>();

            // The lambda captures taskSource and the manager; its native function pointer stays
            // valid only while this delegate object is alive.
            DelRealtimeSessionCallbackFunction fpCallback = new DelRealtimeSessionCallbackFunction((pData, eResult, pSession, strSessionId) =>
            {
                RealtimeSessionResult result = new RealtimeSessionResult();
                result.eResult = eResult;
                // On any other result realtimeSession stays null, the default of the struct's
                // reference field.
                if (eResult == ResultEnum.RESULT_SUCCESS)
                {
                    result.realtimeSession = m_realtimeSessionManager.createRealtimeSession(pSession, strSessionId);
                }

                // Published before the handle is freed; code awaiting the task may run inline
                // here, on whatever thread the native side uses for the callback.
                taskSource.SetResult(result);

                // Free GC Handles
                GCHandle handle = GCHandle.FromIntPtr(pData);
                handle.Free();
            });
            // GCHandle.Alloc keeps the delegate reachable while native code holds its pointer; the
            // handle travels as pData and is freed by the callback itself.
            m_delCreateRealtimeSession(fpCallback, GCHandle.ToIntPtr(GCHandle.Alloc(fpCallback)));

            return taskSource.Task;
        }

        public RealtimeSessionResult createRealtimeSessioSync()
        {
            // Wait blocks this thread until the callback calls SetResult; if the native function
            // runs the callback before returning, the task is already complete here.
            Task<RealtimeSessionResult> task = this.createRealtimeSessionAsync();
            task.Wait();
            return task.Result;
        }

        /// <summary>
        /// Same pattern as create, plus the session id; the returned session is built from the id
        /// the native callback reports.
        /// </summary>
        public Task<RealtimeSessionResult> joinRealtimeSessionAsync(string strSessionID)
        {
            TaskCompletionSource<RealtimeSessionResult> taskSource = new TaskCompletionSource<RealtimeSessionResult>();

            DelRealtimeSessionCallbackFunction fpCallback = new DelRealtimeSessionCallbackFunction((pData, eResult, pSession, strSessionId) =>
            {
                RealtimeSessionResult result = new RealtimeSessionResult();
                result.eResult = eResult;
                if (eResult == ResultEnum.RESULT_SUCCESS)
                {
                    result.realtimeSession = m_realtimeSessionManager.createRealtimeSession(pSession, strSessionId);
                }

                taskSource.SetResult(result);

                // Free GC Handles
                GCHandle handle = GCHandle.FromIntPtr(pData);
                handle.Free();
            });

            // The id string is marshaled only for the duration of this call, so native code needs
            // its own copy if it keeps the id for later.
            m_delJoinRealtimeSession(fpCallback, GCHandle.ToIntPtr(GCHandle.Alloc(fpCallback)), strSessionID);

            return taskSource.Task;
        }

        public RealtimeSessionResult joinRealtimeSessionSync(string strSessionID)
        {
            Task<RealtimeSessionResult> task = this.joinRealtimeSessionAsync(strSessionID);
            task.Wait();
            return task.Result;
        }

        /// <summary>
        /// Resolves to the raw result code; the session manager is not touched here.
        /// </summary>
        public Task<ResultEnum> terminateRealtimeSessionAsync(string strSessionID)
        {
            TaskCompletionSource<ResultEnum> taskSource = new TaskCompletionSource<ResultEnum>();

            DelTerminateRealtimeSessionCallbackFunction fpCallback = new DelTerminateRealtimeSessionCallbackFunction((pData, eResult) =>
            {
                // Same publish-then-free order as the session callbacks.
                taskSource.SetResult(eResult);

                // Free GC Handles
                GCHandle handle = GCHandle.FromIntPtr(pData);
                handle.Free();
            });

            m_delTerminateRealtimeSession(fpCallback, GCHandle.ToIntPtr(GCHandle.Alloc(fpCallback)), strSessionID);
            return taskSource.Task;
        }

        public ResultEnum terminateRealtimeSessionSync(string strSessionID)
        {
            // Blocks the caller like the other Sync calls.
            Task<ResultEnum> result = this.terminateRealtimeSessionAsync(strSessionID);
            result.Wait();
            return result.Result;
        }
    }
}
