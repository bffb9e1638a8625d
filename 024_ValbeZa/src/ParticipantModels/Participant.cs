using System.Threading.Tasks;

namespace ParticipantModels
{

    /// <summary>
    /// The local user in a live room; identity, role and permissions are read live from the room,
    /// while host flag and capabilities are copied once at construction.
    /// </summary>
    internal class Participant : ParticipantBase
    {
        private readonly Room _room;
        private bool _hasVideo;
        private ChannelEntry _track;
        private bool _isHandRaised;
        private bool _isMuted;
        private readonly bool _isHost;
        private readonly Capabilities _capabilities;

        public Participant(Room room)
        {
            _room = room;
            _isHost = room.IsHost;
            _capabilities = room.Capabilities;
        }

        public ChannelEntry GetTrack()
        {
            return _track;
        }

        public void SetTrack(ChannelEntry track)
        {
            _track = track;
        }

        public long Id => _room.UserId;

        public string Name => _room.UserName;

        /// <summary>
        /// With video on, the single track is treated as video, so this returns null even when a
        /// track is set.
        /// </summary>
        public ChannelEntry GetAudioTrack()
        {
            return _hasVideo ? null : _track;
        }

        public ConversationResult Meeting => _room.Meeting;

        public bool GetHasVideo()
        {
            return _hasVideo;
        }

        /// <summary>
        /// Counts as speaking whenever a track exists and the local mute flag is off; the speak
        /// permission is not checked.
        /// </summary>
        public bool GetIsSpeaking()
        {
            return _track != null && !_isMuted;
        }

        public bool GetIsHost()
        {
            return _isHost;
        }

        public void SetHasVideo(bool hasVideo)
        {
            _hasVideo = hasVideo;
        }

        public bool GetIsHandRaised()
        {
            return _isHandRaised;
        }

        public void SetIsHandRaised(bool isHandRaised)
        {
            _isHandRaised = isHandRaised;
        }

        public bool GetIsMuted()
        {
            return _isMuted;
        }

        public bool GetCanSpeak()
        {
            return CanPublish();
        }

        private bool CanPublish()
        {
            // Hosts may publish regardless of role; everyone else only as Speaker.
            return _room.IsHost || GetRole() == ParticipantRole.Speaker;
        }

        /// <summary>
        /// Changes only the local flag and sends nothing to the room.
        /// </summary>
        public async Task SetMutedAsync(bool isMuted)
        {
            _isMuted = isMuted;
        }

        public ParticipantRole GetRole()
        {
            return _room.Role;
        }

        public PermissionSet GetPermissions()
        {
            return _room.Permissions;
        }

        public Capabilities GetCapabilities()
        {
            return _capabilities;
        }

        /// <summary>
        /// Refreshes after the change so role and permissions read from the room reflect it.
        /// </summary>
        public async Task AssignRoleAsync(ParticipantRole? role)
        {
            await _room.AssignRoleAsync(Id, role);
            await _room.RefreshAsync();
        }

        public Task RaiseHandAsync(bool raise)
        {
            return UpdatePermissionAsync(raise, PermissionSet.RaiseHand);
        }

        public Task SetHostAsync(bool set)
        {
            return UpdatePermissionAsync(set, PermissionSet.Host);
        }

        public Task SetSpeakingAsync(bool set)
        {
            return UpdatePermissionAsync(set, PermissionSet.Speak);
        }

        public Task SetVideoAsync(bool set)
        {
            return UpdatePermissionAsync(set, PermissionSet.Video);
        }

        public Task SetCanSpeakAsync(bool set)
        {
            return UpdatePermissionAsync(set, PermissionSet.CanSpeak);
        }

        public Task SetModeratorAsync(bool set)
        {
            return UpdatePermissionAsync(set, PermissionSet.Moderator);
        }

        /// <summary>
        /// Every permission toggle targets this participant's own id and refreshes the room
        /// afterwards; a failed set skips the refresh.
        /// </summary>
        private async Task UpdatePermissionAsync(bool @set, PermissionSet permissions)
        {
            await _room.SetPermissionAsync(Id, permissions, @set);
            await _room.RefreshAsync();
        }

        /// <summary>
        /// Equality and hash use only the user id, so two instances for the same user match in sets
        /// and dictionaries.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj is Participant other && other.Id == Id;
        }

        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
