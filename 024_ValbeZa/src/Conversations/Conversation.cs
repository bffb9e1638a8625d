using System;
using System.Threading.Tasks;
using ValbeZa.ZendaRia.ZendaRiaServices.Models;
using Newtonsoft.Json;

namespace Conversations
{
    /// <summary>
    /// Webinar conversation; identity is the numeric Id alone, so two instances with equal Id
    /// compare equal regardless of other fields.
    /// </summary>
    class Conversation : ValbeZa.ZendaRia.ZendaRiaServices.Models.IZendaRiaModel
    {
        private long _id;
        private ConversationStatuses.ConversationStatus _status;
        private ConversationTypes.ConversationType _type;
        private int _participants;
        /// <summary>
        /// Timestamps are nullable because the service may omit them; an absent key stays null
        /// rather than DateTime.MinValue.
        /// </summary>
        private DateTime? _createdAt;
        private DateTime? _updatedAt;
        private bool _unread;
        private bool _isInvited;
        private DateTime? _visitedAt;
        private ChatMessages.ChatMessage _message;
        private bool _imParticipant;
        private bool _canPublish;
        private string _videoConferenceUrl;
        private ConversationPlaces.ConversationPlace _place;

        [JsonProperty("id")]
        public long Id { get { return this._id; } set { this._id = value; } }

        [JsonProperty("status")]
        public ConversationStatuses.ConversationStatus Status { get { return this._status; } set { this._status = value; } }

        [JsonProperty("type")]
        public ConversationTypes.ConversationType Type { get { return this._type; } set { this._type = value; } }

        /// <summary>
        /// How many participants are currently in the Webinar-Room
        /// </summary>
        [JsonProperty("participants")]
        public int Participants { get { return this._participants; } set { this._participants = value; } }

        /// <summary>
        /// The conditional returns the same value either way: null when unset, otherwise the stored
        /// date.
        /// </summary>
        [JsonProperty("created_at")]
        public DateTime? CreatedAt { get { return (this._createdAt.HasValue == false ? null : (DateTime?)this._createdAt); } set { this._createdAt = value; } }

        [JsonProperty("updated_at")]
        public DateTime? UpdatedAt { get { return (this._updatedAt.HasValue == false ? null : (DateTime?)this._updatedAt); } set { this._updatedAt = value; } }

        /// <summary>
        /// Whether the current user read the webinar page (unread attribute available only for authenticated users)
        /// </summary>
        [JsonProperty("unread")]
        public bool IsUnread { get { return this._unread; } set { this._unread = value; } }

        /// <summary>
        /// Whether the current user is invited for the webinar
        /// </summary>
        [JsonProperty("is_invited")]
        public bool IsInvited { get { return this._isInvited; } set { this._isInvited = value; } }

        /// <summary>
        /// Last visit timestamp of the Webinar Room for current user (visited_at attribute available only if attribute im_participant is true)
        /// </summary>
        [JsonProperty("visited_at")]
        public DateTime? VisitedAt { get { return (this._visitedAt.HasValue == false ? null : (DateTime?)this._visitedAt); } set { this._visitedAt = value; } }

        [JsonProperty("message")]
        public ChatMessages.ChatMessage Message { get { return this._message; } set { this._message = value; } }

        /// <summary>
        /// Whether the current user is confirmed participant in the Webinar Room
        /// </summary>
        [JsonProperty("im_participant")]
        public bool IsParticipant { get { return this._imParticipant; } set { this._imParticipant = value; } }

        /// <summary>
        /// Whether the current user can publish in Webinar Room area
        /// </summary>
        [JsonProperty("can_publish")]
        public bool CanPublish { get { return this._canPublish; } set { this._canPublish = value; } }

        /// <summary>
        /// Available only if im_participant is true.
        /// </summary>
        [JsonProperty("video_conference_url")]
        public string VideoConferenceUrl { get { return this._videoConferenceUrl; } set { this._videoConferenceUrl = value; } }

        /// <summary>
        /// Event location
        /// </summary>
        [JsonProperty("place")]
        public ConversationPlaces.ConversationPlace Place { get { return this._place; } set { this._place = value; } }

        /// <summary>
        /// Always an empty string for this model.
        /// </summary>
        public string GetSummary()
        {
            return String.Empty;
        }

        /// <summary>
        /// Always returns null rather than a task, so awaiting the result throws
        /// NullReferenceException.
        /// </summary>
        public System.Threading.Tasks.Task<MessageResults.MessageResult> SendMessageAsync(ZendaRiaManagers.pb8OiOwRvginSiOrve request)
        {
            return null;
        }

        /// <summary>
        /// Any IZendaRiaModel with the same Id counts as equal, even one of another model type;
        /// null or non-model objects are unequal.
        /// </summary>
        public override bool Equals(object objP)
        {
            if (objP is IZendaRiaModel == false)
            {
                return false;
            }

            IZendaRiaModel objAsEntity = (IZendaRiaModel)objP;

            return this.Id == (objAsEntity.Id);
        }

        /// <summary>
        /// Hashes only Id to stay consistent with Equals, so instances work as dictionary keys or
        /// in hash sets.
        /// </summary>
        public override int GetHashCode()
        {
            return this.Id.GetHashCode();
        }

        public override string ToString()
        {
            return base.ToString();
        }
    }
}
