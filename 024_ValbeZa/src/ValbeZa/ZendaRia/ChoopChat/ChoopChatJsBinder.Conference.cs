using ValbeZa.Plugins;
using ValbeZa.ZendaRia.Controls.Board.Helpers.ChoopChat;

using System;

namespace ValbeZa.ZendaRia.ChoopChat
{
    public partial class ChoopChatJsBinder : JsBinder
    {
        /// <summary>
        /// Conference settings template. Audio and video start muted, which matches the
        /// IsAudioMuted and IsCameraMuted defaults of true. Desktop sharing is held at exactly 5
        /// frames per second because min and max are equal. The room, participant fields and id 0
        /// are empty placeholders in this text.
        /// </summary>
        private static string GetDefaultConfiguration()
        {
            return "{\r\n    \"isPublic\": false,\r\n    \"roomName\": \"\",\r\n    \"localParticipant\": {\r\n        \"avatarURL\": \"\",\r\n        \"email\": \"\",\r\n        \"localId\": \"\",\r\n        \"name\": \"\",\r\n        \"id\": 0\r\n    },\r\n    \"settings\": {\r\n        \"startWithAudioMuted\": true,\r\n        \"startWithVideoMuted\": true\r\n    },\r\n    \"interfaceConfigOverwrite\": {\r\n        \"INVITATION_POWERED_BY\": false,\r\n        \"FILM_STRIP_MAX_HEIGHT\": 88,\r\n        \"DETAILS_BUTTON_ENABLED\": false,\r\n        \"TOOLBAR_BUTTONS\": [\r\n            \"desktop\"\r\n        ],\r\n        \"SETTINGS_SECTIONS\": [\r\n            \"devices\"\r\n        ],\r\n        \"APP_NAME\": \"Trader's Yard\",\r\n        \"PROVIDER_NAME\": \"Cydalix Ltd.\",\r\n        \"BRAND_WATERMARK_LINK\": \"http://www.choopchat.com/\",\r\n        \"DEFAULT_LOGO_URL\": \"/images/choopchat_rebranded144x144.png\",\r\n        \"WATERMARK_LINK\": \"http://www.choopchat.com/\",\r\n        \"SHOW_JITSI_WATERMARK\": true,\r\n        \"SHOW_WATERMARK_FOR_GUESTS\": true\r\n    },\r\n    \"configOverwrite\": {\r\n        \"disableSimulcast\": false,\r\n        \"enableUserRolesBasedOnToken\": false,\r\n        \"p2p\": {\r\n            \"enabled\": false,\r\n            \"disableH264\": false\r\n        },\r\n        \"desktopSharingFrameRate\": {\r\n            \"min\": 5,\r\n            \"max\": 5\r\n        },\r\n        \"resolution\": 720,\r\n        \"enableTalkWhileMuted\": false,\r\n        \"maxFullResolutionParticipants\": 2,\r\n        \"useStunTurn\": true,\r\n        \"autoSimulcast\": true,\r\n        \"disableRemoteMute\": true,\r\n        \"prejoinPageEnabled\": false\r\n    }\r\n}";
        }

        public ChoopChatJsBinder(ICore core)
        {
        }

        public event EventHandler<ParticipantInfo?>? ParticipantJoined;

        public event EventHandler<ParticipantInfo?>? ParticipantLeft;

        public event EventHandler<bool>? ScreenSharingStatusChanged;

        public event EventHandler<bool>? VideoAvailabilityChanged;

        public event EventHandler<ChoopChatConnectionStatus>? ConnectionStatusChanged;

        public event EventHandler<bool>? AudioAvailabilityChanged;

        public event EventHandler<bool>? AudioMuteStatusChanged;

        public event EventHandler<bool>? VideoMuteStatusChanged;

        public event EventHandler<string?>? MicError;

        public event EventHandler<string?>? CameraError;

        public event Func<string?>? ScreenSharingSourceIdNeeded;

        public event EventHandler? ReadyToClose;

        public event EventHandler? LeftAlone;

        /// <summary>
        /// Stays InConnection until the page reports a change of status.
        /// </summary>
        public ChoopChatConnectionStatus ConnectionStatus { get; set; } = ChoopChatConnectionStatus.Connecting;

        /// <summary>
        /// Devices count as available until the page reports otherwise or raises an error.
        /// </summary>
        public bool IsMicAvailable { get; set; } = true;

        public bool IsCameraAvailable { get; set; } = true;

        public bool IsInScreenSharing { get; set; }

        public bool IsAudioMuted { get; set; } = true;

        public bool IsCameraMuted { get; set; } = true;

        /// <summary>
        /// Only stores the id. Nothing shown here sends it to the page.
        /// </summary>
        public void SetParams(long myId)
        {
            this._myId = myId;
        }

        /// <summary>
        /// LOW is both the parameter default and the field's starting value, so calling this with
        /// no argument restores the initial setting.
        /// </summary>
        public void SetPrefferedVideoQuality(VIDEO_QUALITY_LEVELS videoQuality = VIDEO_QUALITY_LEVELS.LOW)
        {
            this._prefferedVideoQuality = videoQuality;
        }

        public VIDEO_QUALITY_LEVELS GetPrefferedVideoQuality()
        {
            return this._prefferedVideoQuality;
        }

        public void ReplaceStandardScreenSharing(string frameName)
        {
        }

        public object GetScreenSharingOptions()
        {
            this.ResetState();
            return null;
        }

        public string GetScreenSharingSourceId()
        {
            return this.GetSettings().ScreenSharingSource;
        }

        private void OnFlagChanged(bool value)
        {
            this.RefreshState();
        }

        public void CheckAvailabilities()
        {
            // Fire-and-forget: nothing is returned here, and the script runs in the page
            // asynchronously.
            base.ExecuteScriptAsync("Controller.checkAvailabilities();");
        }

        public void OnVideoConferenceJoined(string? data)
        {
            // Both flags are set before the status event is raised, so handlers already see the
            // conference as active.
            this._isVideoConferenceActive = true;
            this._isVideoConferenceRunning = true;
            this.RaiseConnectionStatusChanged();
        }

        public void OnPrefferedVideoQualityChanged(VIDEO_QUALITY_LEVELS videoQuality)
        {
        }

        public void OnVideoConferenceLeft(string? data)
        {
            this._isVideoConferenceActive = false;
        }

#if UNRESOLVED_API // ChoopChatJsBinder.cs holds the working OnLeftAlone
        public void OnLeftAlone()
        {
        }
#endif

        public void OnParticipantJoined(string data)
        {
            // Missing or unparsable payloads are dropped without raising any event.
            if (data != null)
            {
                ParticipantInfo? participantInfo = data.TryDeserializeObject<ParticipantInfo?>();
                if (participantInfo != null)
                {
                    // The handler is copied to a local first, so an unsubscribe between the null
                    // check and the call cannot turn it null.
                    EventHandler<ParticipantInfo> participantJoined = this.ParticipantJoined;
                    if (participantJoined != null)
                    {
                        participantJoined(this, participantInfo);
                    }
                }
            }
        }

        public void OnParticipantLeft(string data)
        {
            if (data != null)
            {
                // Same rule as joins: null or unparsable data raises nothing.
                ParticipantInfo? participantInfo = data.TryDeserializeObject<ParticipantInfo?>();
                if (participantInfo != null)
                {
                    EventHandler<ParticipantInfo> participantLeft = this.ParticipantLeft;
                    if (participantLeft != null)
                    {
                        participantLeft(this, participantInfo);
                    }
                }
            }
        }

        public void OnScreenSharingStatusChanged(string data)
        {
            // IsInScreenSharing is never updated here. The value only goes to subscribers, and
            // with none it is discarded.
            EventHandler<bool> screenSharingStatusChanged = this.ScreenSharingStatusChanged;
            if (screenSharingStatusChanged == null)
            {
                return;
            }
            // An unparsable payload is reported as false.
            screenSharingStatusChanged(this, data.TryDeserializeObject<bool>().GetValueOrDefault());
        }

        public void OnVideoAvailabilityChanged(string data)
        {
            // State is stored before the subscriber check, so the property stays current even with
            // no listeners. An unparsable payload marks the camera unavailable.
            this.IsCameraAvailable = data.TryDeserializeObject<bool>().GetValueOrDefault();
            EventHandler<bool> videoAvailabilityChanged = this.VideoAvailabilityChanged;
            if (videoAvailabilityChanged == null)
            {
                return;
            }
            videoAvailabilityChanged(this, this.IsCameraAvailable);
        }

        public void OnAudioAvailabilityChanged(string data)
        {
            // Stored before the subscriber check. An unparsable payload marks the mic unavailable.
            this.IsMicAvailable = data.TryDeserializeObject<bool>().GetValueOrDefault();
            EventHandler<bool> audioAvailabilityChanged = this.AudioAvailabilityChanged;
            if (audioAvailabilityChanged == null)
            {
                return;
            }
            audioAvailabilityChanged(this, this.IsMicAvailable);
        }

        public void OnAudioMuteStatusChanged(string data)
        {
            // Unparsable data becomes false, meaning unmuted, which is the opposite of the
            // starting value of true.
            this.IsAudioMuted = data.TryDeserializeObject<bool>().GetValueOrDefault();
            EventHandler<bool> audioMuteStatusChanged = this.AudioMuteStatusChanged;
            if (audioMuteStatusChanged == null)
            {
                return;
            }
            audioMuteStatusChanged(this, this.IsAudioMuted);
        }

        public void OnVideoMuteStatusChanged(string data)
        {
            // Unparsable data becomes false, meaning the camera is treated as unmuted.
            this.IsCameraMuted = data.TryDeserializeObject<bool>().GetValueOrDefault();
            EventHandler<bool> videoMuteStatusChanged = this.VideoMuteStatusChanged;
            if (videoMuteStatusChanged == null)
            {
                return;
            }
            videoMuteStatusChanged(this, this.IsCameraMuted);
        }

        public void OnMicError(string data)
        {
            // Any error marks the mic unavailable, whatever the payload. The raw text goes to
            // subscribers as is.
            this.IsMicAvailable = false;
            EventHandler<string?> micError = this.MicError;
            if (micError == null)
            {
                return;
            }
            micError(this, data);
        }

        public void OnCameraError(string data)
        {
            // Any error marks the camera unavailable. The raw text goes to subscribers unparsed.
            this.IsCameraAvailable = false;
            EventHandler<string?> cameraError = this.CameraError;
            if (cameraError == null)
            {
                return;
            }
            cameraError(this, data);
        }

        public void ToggleAudio()
        {
            // Only sends the command. IsAudioMuted changes later, when the page calls
            // OnAudioMuteStatusChanged.
            BrowserApiControl.ExecuteScriptAsync("API.executeCommand('toggleAudio')");
        }

        public void ToggleVideo()
        {
            // Only sends the command. IsCameraMuted follows through OnVideoMuteStatusChanged.
            BrowserApiControl.ExecuteScriptAsync("API.executeCommand('toggleVideo')");
        }

        public void ToggleShareScreen()
        {
            // Only sends the command. Sharing state comes back through
            // OnScreenSharingStatusChanged.
            BrowserApiControl.ExecuteScriptAsync("API.executeCommand('toggleShareScreen')");
        }

        public void HangUp()
        {
            // Asynchronous. Leaving is reported back through OnVideoConferenceLeft, not here.
            BrowserApiControl.ExecuteScriptAsync("API.executeCommand('hangup')");
        }

        private long _myId;

        private bool _isVideoConferenceActive;

        private bool _isVideoConferenceRunning;

        private VIDEO_QUALITY_LEVELS _prefferedVideoQuality = VIDEO_QUALITY_LEVELS.LOW;
    }
}
