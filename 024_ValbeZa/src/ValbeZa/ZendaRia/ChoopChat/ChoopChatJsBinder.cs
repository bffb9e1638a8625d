using ValbeZa.API;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.ZendaRia.ChoopChat;
using ValbeZa.ZendaRia.Controls.Board.Helpers.ChoopChat;
using System;
using System.Threading.Tasks;

namespace ValbeZa.ZendaRia.ChoopChat
{
    public partial class ChoopChatJsBinder : JsBinder
    {
#if UNRESOLVED_API // repeats of ChoopChatJsBinder.Conference.cs, which holds the fuller members
        public event EventHandler<ParticipantInfo> ParticipantJoined;

        public event EventHandler<ParticipantInfo> ParticipantLeft;

        public event EventHandler<bool> ScreenSharingStatusChanged;

        public event EventHandler<bool> VideoAvailabilityChanged;

        public event EventHandler<ChoopChatConnectionStatus> ConnectionStatusChanged;

        public event EventHandler<bool> AudioAvailabilityChanged;

        public event EventHandler<bool> AudioMuteStatusChanged;

        public event EventHandler<bool> VideoMuteStatusChanged;

        public event EventHandler<string> MicError;

        public event EventHandler<string> CameraError;

        /// <summary>
        /// This is a Func event, so only the last subscriber's return value reaches the caller, and
        /// with no subscriber the invocation yields nothing.
        /// </summary>
        public event Func<string> ScreenSharingSourceIdNeeded;

        public event EventHandler ReadyToClose;

        public event EventHandler LeftAlone;

        public ChoopChatConnectionStatus ConnectionStatus { get; set; }

        public bool IsMicAvailable { get; set; } = true;

        public bool IsCameraAvailable { get; set; } = true;

        /// <summary>
        /// These start as true until SetDefaultDeviceStates runs. The mute flags then become false,
        /// so code that reads them before a conference is joined sees muted and sharing.
        /// </summary>
        public bool IsInScreenSharing { get; set; } = true;

        public bool IsAudioMuted { get; set; } = true;

        public bool IsCameraMuted { get; set; } = true;

        public ChoopChatJsBinder(ICore core)
        {
        }

        public void SetParams(long myId)
        {
        }

        public void SetPrefferedVideoQuality(VIDEO_QUALITY_LEVELS videoQuality = VIDEO_QUALITY_LEVELS.LOW)
        {
        }

        public VIDEO_QUALITY_LEVELS GetPrefferedVideoQuality()
        {
            return default(VIDEO_QUALITY_LEVELS);
        }

        public void ReplaceStandardScreenSharing(string frameName)
        {
        }

#endif
        internal void ResetState()
        {
            // A new conference starts: no conference joined yet and the devices as in a fresh call.
            this._isVideoConferenceActive = false;
            this._isVideoConferenceRunning = false;
            this.SetDefaultDeviceStates();
        }

#if UNRESOLVED_API // repeats of ChoopChatJsBinder.Conference.cs, which holds the fuller members
        public object GetScreenSharingOptions()
        {
            return null;
        }

        public string GetScreenSharingSourceId()
        {
            return null;
        }

#endif
        internal ChoopChatSettings GetSettings()
        {
            return this._settings;
        }

        public void SetScreenSharingSourceId(string value)
        {
            this._settings.ScreenSharingSource = value;
        }

        private void SetScreenSharingState(bool isInScreenSharing)
        {
            this.IsInScreenSharing = isInScreenSharing;
            this.ScreenSharingStatusChanged?.Invoke(this, isInScreenSharing);
        }

#if UNRESOLVED_API // repeats of ChoopChatJsBinder.Conference.cs, which holds the fuller members
        public void CheckAvailabilities()
        {
        }

#endif
        internal void RefreshState()
        {
            this.RaiseConnectionStatusChanged();
        }

        /// <summary>
        /// Connected while the page's conference is joined; after a leave, lost while the conference still runs
        /// (the page left it, nobody hung up), else still connecting.
        /// </summary>
        private void RaiseConnectionStatusChanged()
        {
            this.ConnectionStatus = this._isVideoConferenceActive ? ChoopChatConnectionStatus.Connected
                : this._isVideoConferenceRunning ? ChoopChatConnectionStatus.ConnectionLost : ChoopChatConnectionStatus.Connecting;
            this.ConnectionStatusChanged?.Invoke(this, this.ConnectionStatus);
        }

        private readonly ChoopChatSettings _settings = new ChoopChatSettings();

        /// <summary>
        /// The browser the meeting page runs in; the binder scripts it.
        /// </summary>
        private IBrowserComponent BrowserApiControl => this.Browser;

#if UNRESOLVED_API // repeats of ChoopChatJsBinder.Conference.cs, which holds the fuller members
        public void OnVideoConferenceJoined(string data)
        {
        }

#endif
        /// <summary>
        /// Puts every device flag back to the state of a fresh call: devices available, nothing
        /// muted, no screen sharing. Availability and mute events are raised after all fields are
        /// set, so a handler that reads another property sees the final state.
        /// </summary>
        private void SetDefaultDeviceStates()
        {
            IsMicAvailable = true;
            IsCameraAvailable = true;
            IsAudioMuted = false;
            IsCameraMuted = false;
            // Screen sharing goes through its own setter rather than the field, so any
            // notification or bookkeeping tied to that state happens here too.
            SetScreenSharingState(isInScreenSharing: false);
            this.VideoAvailabilityChanged?.Invoke(this, IsCameraAvailable);
            this.VideoMuteStatusChanged?.Invoke(this, IsCameraMuted);
            this.AudioAvailabilityChanged?.Invoke(this, IsMicAvailable);
            this.AudioMuteStatusChanged?.Invoke(this, IsAudioMuted);
        }

#if UNRESOLVED_API // repeats of ChoopChatJsBinder.Conference.cs, which holds the fuller members
        public void OnPrefferedVideoQualityChanged(VIDEO_QUALITY_LEVELS videoQuality)
        {
        }

#endif
        public void SettingsChanged()
        {
        }

#if UNRESOLVED_API // repeats of ChoopChatJsBinder.Conference.cs, which holds the fuller members
        public void OnVideoConferenceLeft(string data)
        {
        }

#endif
        public void OnReadyToClose(string data)
        {
            // The page gives the delay (in milliseconds) after which the meeting window may close.
            _ = this.CloseAfterDelay(data);
        }

        /// <summary>
        /// Only forwards the page's notice to subscribers; nothing here closes the chat.
        /// </summary>
        public void OnLeftAlone()
        {
            this.LeftAlone?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Raises ReadyToClose once the given delay has passed. timeInMS must be a decimal integer
        /// string, or int.Parse throws before any wait; for example "1500" waits 1.5 seconds. A
        /// negative value other than -1 makes Task.Delay throw, and "-1" waits forever.
        /// </summary>
        private async Task<string> CloseAfterDelay(string timeInMS)
        {
            await Task.Delay(int.Parse(timeInMS));
            // The event is raised on whichever thread resumes after the await, so subscribers that
            // touch WPF or Windows Forms controls must marshal back to the UI thread themselves.
            this.ReadyToClose?.Invoke(this, EventArgs.Empty);
            return null;
        }

#if UNRESOLVED_API // repeats of ChoopChatJsBinder.Conference.cs, which holds the fuller members
        public void OnParticipantJoined(string data)
        {
        }

        public void OnParticipantLeft(string data)
        {
        }

        public void OnScreenSharingStatusChanged(string data)
        {
        }

        public void OnVideoAvailabilityChanged(string data)
        {
        }

        public void OnAudioAvailabilityChanged(string data)
        {
        }

        public void OnAudioMuteStatusChanged(string data)
        {
        }

        public void OnVideoMuteStatusChanged(string data)
        {
        }

        public void OnMicError(string data)
        {
        }

        public void OnCameraError(string data)
        {
        }

        public void ToggleAudio()
        {
        }

        public void ToggleVideo()
        {
        }

        public void ToggleShareScreen()
        {
        }

        public void HangUp()
        {
        }
#endif
    }
}
