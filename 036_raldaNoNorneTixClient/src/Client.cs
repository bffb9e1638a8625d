/*
 * Presents one public entry point for a native-backed realtime media client. It forwards every
 * call of five interfaces to a dedicated member object: server connection, audio devices, video
 * devices, screen capture and realtime sessions. The constructor registers these members, plus the
 * shared session manager, with the inherited component list. It also subscribes to their events so
 * that each is raised again from this object's own public event. Every async/sync pair is passed
 * straight through, so result, threading and blocking behaviour are those of the member that
 * serves the call.
 */
using System;
using System.Threading.Tasks;

using raldaNo.Utils;
using raldaNo.InterfaceLib;
using raldaNo.RenderControlLibrary;
using AudioDeviceManagerTypes = raldaNo.InterfaceLib.AudioDeviceManagerTypes;
using ScreenCaptureManagerTypes = raldaNo.InterfaceLib.ScreenCaptureManagerTypes;
using ServerConnectionTypes = raldaNo.InterfaceLib.ServerConnectionTypes;

namespace raldaNo.NorneTix.Client
{
    /// <summary>
    /// Inherits component registration from NativeApp. Apart from the constructor, every member is
    /// a one-line delegation, so changing behaviour means changing the Impl objects rather than
    /// this class.
    /// </summary>
    public class Client : NativeApp, IClient, IServerConnection, IAudioDeviceManager, IVideoDeviceManager, IScreenCaptureManager
    {
        #pragma warning disable format // @formatter:off
        /// <summary>
        /// Field initializers run before the base constructor, so these five members already exist
        /// when the constructor body registers them.
        /// </summary>
        ServerConnectionImpl     m_serverConnection = new ServerConnectionImpl();
        AudioDeviceManagerImpl   m_audio            = new AudioDeviceManagerImpl();
        VideoDeviceManagerImpl   m_video            = new VideoDeviceManagerImpl();
        ScreenCaptureDeviceManagerImpl m_screen     = new ScreenCaptureDeviceManagerImpl();
        /// <summary>
        /// One manager instance serves two roles: it is handed to ClientImpl, which asks it to wrap
        /// each native session it receives, and it is registered as a component in its own right.
        /// </summary>
        RealtimeSessionManager   m_realtimeSession  = new RealtimeSessionManager();
        /// <summary>
        /// Assigned in the constructor rather than by an initializer, because a field initializer
        /// cannot refer to another instance field such as m_realtimeSession.
        /// </summary>
        ClientImpl               m_client;
        #pragma warning restore format // @formatter:on
        
        public Client() : base()
        {
            // Instantiate 
            m_client = new ClientImpl(m_realtimeSession);
            
            // Add components to the dll loader.
            addComponent(m_client);
            // A new member object needs its own addComponent call here, since nothing else
            // registers it.
            addComponent(m_serverConnection);
            addComponent(m_audio);
            addComponent(m_video);
            addComponent(m_screen);
            addComponent(m_realtimeSession);
            
            // Setup callback propagation
            m_serverConnection.ConnectionStateChanged += (o, args) => ConnectionStateChanged?.Invoke(o, args);
            // Each handler passes the original sender through unchanged, so subscribers receive
            // the inner component rather than this Client as sender. The null-conditional Invoke
            // makes a raise with no subscribers do nothing.
            m_audio.AudioDeviceConfigurationChanged += (o, args) => AudioDeviceConfigurationChanged?.Invoke(o, args);
            m_audio.AudioRecordVolumeLevel += (o, args) => AudioRecordVolumeLevel?.Invoke(o, args);
            m_video.VideoDeviceConfigurationChanged += (o, args) => VideoDeviceConfigurationChanged?.Invoke(o, args);
            m_screen.MonitorConfigurationChanged += (o, args) => MonitorConfigurationChanged?.Invoke(o, args);
        }
        
        // IServerConnection
        //
        
            public string ServerUrl  { set { m_serverConnection.ServerUrl  = value; } }
            /// <summary>
            /// These are write-only: each setter hands the value to the server connection at once
            /// and nothing is kept here, so the values cannot be read back through Client.
            /// </summary>
            public string Login      { set { m_serverConnection.Login      = value; } }
            public string ClientId   { set { m_serverConnection.ClientId   = value; } }
            public string Token      { set { m_serverConnection.Token      = value; } }
            public string Password   { set { m_serverConnection.Password   = value; } }
            
            /// <summary>
            /// Raised only by the forwarding handler set up in the constructor, never directly by
            /// this class.
            /// </summary>
            public event ServerConnectionTypes.ConnectionStateChangedEventHandler ConnectionStateChanged;
            
            /// <summary>
            /// Returns the connection member's task unchanged; awaiting it and calling the Sync
            /// variant yield the same TokenSigningRequestResult type.
            /// </summary>
            public Task<ServerConnectionTypes.TokenSigningRequestResult> getServerConnectTokenAsync()
            {
                return m_serverConnection.getServerConnectTokenAsync();
            }
            
            public ServerConnectionTypes.TokenSigningRequestResult getServerConnectTokenSync()
            {
                return m_serverConnection.getServerConnectTokenSync();
            }
            
            /// <summary>
            /// connect and disconnect return no result; state changes arrive through
            /// ConnectionStateChanged.
            /// </summary>
            public void connect()
            {
                m_serverConnection.connect();
            }
            
            public void disconnect()
            {
                m_serverConnection.disconnect();
            }
            
        //
        // IServerConnection
        
        
        // IClient
        //
        
            public event   EventHandler AudioDeviceConfigurationChanged;
            /// <summary>
            /// These four events are forwarded from m_audio, m_video and m_screen.
            /// AudioRecordVolumeLevel uses its own handler type, while the other three use plain
            /// EventHandler.
            /// </summary>
            public event   AudioDeviceManagerTypes.AudioRecordVolumeLevelEventHandler AudioRecordVolumeLevel;
            public event   EventHandler VideoDeviceConfigurationChanged;
            public event   EventHandler MonitorConfigurationChanged;

            /// <summary>
            /// Session calls go to ClientImpl, whose task is completed from a native callback. On
            /// success the result carries a session object built by the shared m_realtimeSession.
            /// </summary>
            public Task<ClientTypes.RealtimeSessionResult> createRealtimeSessionAsync(string strRoomId, string strSignature)
            {
                return m_client.createRealtimeSessionAsync(strRoomId, strSignature);
            }
            
            /// <summary>
            /// The method name, including its spelling, is fixed by IClient, so it cannot change
            /// here without changing the interface and ClientImpl as well.
            /// </summary>
            public ClientTypes.RealtimeSessionResult createRealtimeSessioSync(string strRoomId, string strSignature)
            {
                return m_client.createRealtimeSessioSync(strRoomId, strSignature);
            }
            
            public Task<ClientTypes.RealtimeSessionResult> joinRealtimeSessionAsync(string strRoomId, string strSignature)
            {
                return m_client.joinRealtimeSessionAsync(strRoomId, strSignature);
            }
            
            public ClientTypes.RealtimeSessionResult joinRealtimeSessionSync(string strRoomId, string strSignature)
            {
                return m_client.joinRealtimeSessionSync(strRoomId, strSignature);
            }
            
            /// <summary>
            /// Takes the same room id and signature pair as create and join, but the result is a
            /// bare ResultEnum with no session object.
            /// </summary>
            public Task<ResultEnum> terminateRealtimeSessionAsync(string strRoomId, string strSignature)
            {
                return m_client.terminateRealtimeSessionAsync(strRoomId, strSignature);
            }
            
            public ResultEnum terminateRealtimeSessionSync(string strRoomId, string strSignature)
            {
                return m_client.terminateRealtimeSessionSync(strRoomId, strSignature);
            }
            
            /// <summary>
            /// bExist in the result is meaningful only when eResult is Success; ClientImpl leaves
            /// it false otherwise.
            /// </summary>
            public Task<ClientTypes.DoesRealtimeSessionExistResult> doesRealtimeSessionExistAsync(string strRoomId, string strSignature)
            {
                return m_client.doesRealtimeSessionExistAsync(strRoomId, strSignature);
            }
            
            public ClientTypes.DoesRealtimeSessionExistResult doesRealtimeSessionExistSync(string strRoomId, string strSignature)
            {
                return m_client.doesRealtimeSessionExistSync(strRoomId, strSignature);
            }
                
        //
        // IClient
        
        
        // IAudioDeviceManager
        //
        
            public Task<QueryDevicesResult> getAudioRecordingDevicesAsync()
            {
                // The plural queries return QueryDevicesResult, while the singular getters further
                // down return one device as QueryDeviceResult.
                return m_audio.getAudioRecordingDevicesAsync();
            }
            
            public QueryDevicesResult getAudioRecordingDevicesSync()
            {
                return m_audio.getAudioRecordingDevicesSync();
            }
            
            public Task<QueryDevicesResult> getAudioPlaybackDevicesAsync()
            {
                return m_audio.getAudioPlaybackDevicesAsync();
            }
            
            public QueryDevicesResult getAudioPlaybackDevicesSync()
            {
                return m_audio.getAudioPlaybackDevicesSync();
            }
            
            /// <summary>
            /// The Device is passed through without any check here; validation, if any, happens in
            /// m_audio.
            /// </summary>
            public Task<ResultEnum> setAudioRecordingDeviceAsync(Device audioDevice)
            {
                return m_audio.setAudioRecordingDeviceAsync(audioDevice);
            }
            
            public ResultEnum setAudioRecordingDeviceSync(Device audioDevice)
            {
                return m_audio.setAudioRecordingDeviceSync(audioDevice);
            }
            
            public Task<ResultEnum> setAudioPlaybackDeviceAsync(Device audioDevice)
            {
                return m_audio.setAudioPlaybackDeviceAsync(audioDevice);
            }
            
            public ResultEnum setAudioPlaybackDeviceSync(Device audioDevice)
            {
                return m_audio.setAudioPlaybackDeviceSync(audioDevice);
            }
            
            public Task<QueryDeviceResult> getAudioRecordingDeviceAsync()
            {
                return m_audio.getAudioRecordingDeviceAsync();
            }
            
            public QueryDeviceResult getAudioRecordingDeviceSync()
            {
                return m_audio.getAudioRecordingDeviceSync();
            }
            
            public Task<QueryDeviceResult> getAudioPlaybackDeviceAsync()
            {
                return m_audio.getAudioPlaybackDeviceAsync();
            }
            
            public QueryDeviceResult getAudioPlaybackDeviceSync()
            {
                return m_audio.getAudioPlaybackDeviceSync();
            }
            
            /// <summary>
            /// uiPercent is unsigned, so negative values cannot reach m_audio; no upper bound is
            /// enforced at this level.
            /// </summary>
            public Task<ResultEnum> setAudioPlaybackVolumeAsync(uint uiPercent)
            {
                return m_audio.setAudioPlaybackVolumeAsync(uiPercent);
            }
            
            public ResultEnum setAudioPlaybackVolumeSync(uint uiPercent)
            {
                return m_audio.setAudioPlaybackVolumeSync(uiPercent);
            }
            
            public Task<ResultEnum> muteAudioPlaybackAsync(bool bMute)
            {
                return m_audio.muteAudioPlaybackAsync(bMute);
            }
            
            public ResultEnum muteAudioPlaybackSync(bool bMute)
            {
                return m_audio.muteAudioPlaybackSync(bMute);
            }
            
            /// <summary>
            /// Readings, when reported, reach callers through the AudioRecordVolumeLevel event
            /// forwarded in the constructor.
            /// </summary>
            public void enableAudioRecordVolumeLevelReporting(bool bEnable)
            {
                m_audio.enableAudioRecordVolumeLevelReporting(bEnable);
            }
            
            /// <summary>
            /// Returns nothing, so there is no result to check from this call.
            /// </summary>
            public void playAudioTestSound()
            {
                m_audio.playAudioTestSound();
            }
        //
        // IAudioDeviceManager
        
        
        // IVideoDeviceManager
        //
        
            public Task<QueryDevicesResult> getVideoRecordingDevicesAsync()
            {
                // The video member has only a recording side, plus preview control management.
                return m_video.getVideoRecordingDevicesAsync();
            }
            
            public QueryDevicesResult getVideoRecordingDevicesSync()
            {
                return m_video.getVideoRecordingDevicesSync();
            }
            
            public Task<ResultEnum> setVideoRecordingDeviceAsync(Device videoDevice)
            {
                return m_video.setVideoRecordingDeviceAsync(videoDevice);
            }
            
            public ResultEnum setVideoRecordingDeviceSync(Device videoDevice)
            {
                return m_video.setVideoRecordingDeviceSync(videoDevice);
            }
            
            /// <summary>
            /// Attaching or detaching a render control is synchronous only and returns a
            /// ResultEnum, with no async variant.
            /// </summary>
            public ResultEnum addVideoPreviewControl(DirectXRenderSlaveControl control)
            {
                return m_video.addVideoPreviewControl(control);
            }

            public ResultEnum removeVideoPreviewControl(DirectXRenderSlaveControl control)
            {
                return m_video.removeVideoPreviewControl(control);
            }

            /// <summary>
            /// Preview switching has both forms; the bool turns it on or off in one call.
            /// </summary>
            public Task<ResultEnum> enableVideoPreviewAsync(bool bEnable)
            {
                return m_video.enableVideoPreviewAsync(bEnable);
            }
            
            public ResultEnum enableVideoPreviewSync(bool bEnable)
            {
                return m_video.enableVideoPreviewSync(bEnable);
            }
            
            public Task<QueryDeviceResult> getVideoRecordingDeviceAsync()
            {
                return m_video.getVideoRecordingDeviceAsync();
            }
            
            public QueryDeviceResult getVideoRecordingDeviceSync()
            {
                return m_video.getVideoRecordingDeviceSync();
            }
            
        //
        // IVideoDeviceManager
        
        // IScreenCaptureManager
        //
        
            public Task<QueryDevicesResult> getMonitorsAsync()
            {
                // Monitors and windows are listed with the same QueryDevicesResult type used for
                // audio and video, so each monitor or window is also a Device.
                return m_screen.getMonitorsAsync();
            }

            public QueryDevicesResult getMonitorsSync()
            {
                return m_screen.getMonitorsSync();
            }

            public Task<QueryDevicesResult> getWindowsAsync()
            {
                return m_screen.getWindowsAsync();
            }

            public QueryDevicesResult getWindowsSync()
            {
                return m_screen.getWindowsSync();
            }

            /// <summary>
            /// Returns a single-device result, unlike the two list queries above.
            /// </summary>
            public Task<QueryDeviceResult> getFullDesktopAsync()
            {
                return m_screen.getFullDesktopAsync();
            }
            
            public QueryDeviceResult getFullDesktopSync()
            {
                return m_screen.getFullDesktopSync();
            }

            /// <summary>
            /// Takes any Device and returns the ScreenshotResult produced by m_screen, whose shape
            /// is defined in ScreenCaptureManagerTypes.
            /// </summary>
            public Task<ScreenCaptureManagerTypes.ScreenshotResult> getScreenshotAsync(Device device)
            {
                return m_screen.getScreenshotAsync(device);
            }

            public ScreenCaptureManagerTypes.ScreenshotResult getScreenshotSync(Device device)
            {
                return m_screen.getScreenshotSync(device);
            }

            /// <summary>
            /// The parameter is named videoDevice, but the call goes to m_screen, not m_video.
            /// </summary>
            public Task<ResultEnum> setScreenCaptureDeviceAsync(Device videoDevice)
            {
                return m_screen.setScreenCaptureDeviceAsync(videoDevice);
            }

            public ResultEnum setScreenCaptureDeviceSync(Device videoDevice)
            {
                return m_screen.setScreenCaptureDeviceSync(videoDevice);
            }

            /// <summary>
            /// Screen capture previews use the same DirectXRenderSlaveControl type as video
            /// previews but are managed separately by m_screen.
            /// </summary>
            public ResultEnum addScreenCapturePreviewControl(DirectXRenderSlaveControl control)
            {
                return m_screen.addScreenCapturePreviewControl(control);
            }

            public ResultEnum removeScreenCapturePreviewControl(DirectXRenderSlaveControl control)
            {
                return m_screen.removeScreenCapturePreviewControl(control);
            }

            public Task<ResultEnum> enableScreenCapturePreviewAsync(bool bEnable)
            {
                return m_screen.enableScreenCapturePreviewAsync(bEnable);
            }


            /// <summary>
            /// Synchronous counterpart of the call above, returning ResultEnum directly.
            /// </summary>
            public ResultEnum enableScreenCapturePreviewSync(bool bEnable)
            {
                return m_screen.enableScreenCapturePreviewSync(bEnable);
            }
                
        //
        // IScreenCaptureManager
    }
}
