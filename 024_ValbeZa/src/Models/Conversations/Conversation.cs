/*
 * Models one conversation as read from JSON through Newtonsoft.Json property names. Its identity
 * rests on the numeric Id alone. Equality, hash code, display name and string form all derive from
 * Id, so two instances with the same Id count as equal even if every other field differs.
 */
using gw0H1G26Py4r3XDrH9;
using Models.Conversations;
using Newtonsoft.Json;
using System;
using viSQWncvvH84nbv1cxx;
using WorkspaceContexts;
using N9dGXUwHPoxYCi3Daal;
using UuKjyVwuDOKTdvpBgvu;
using ValbeZa.ZendaRia.ZendaRiaServices.Models;
using bCXEAX6j7xcMZUTcZpP;
using ChatMessage = ChatMessages.ChatMessage;
using ConversationStatus = ConversationStatuses.ConversationStatus;
using ConversationKind = ConversationTypes.ConversationType;
using Place = ConversationPlaces.ConversationPlace;

namespace Models.Conversations
{
    internal class Conversation : IZendaRiaModel
    {
        [JsonProperty("id")]
        public long Id { get; set; }

        [JsonProperty("status")]
        public ConversationStatus Status { get; set; }

        [JsonProperty("type")]
        public ConversationKind Type { get; set; }

        [JsonProperty("participants")]
        public int Participants { get; set; }

        [JsonProperty("created_at")]
        public DateTime? CreatedAt { get; set; }

        [JsonProperty("updated_at")]
        public DateTime? UpdatedAt { get; set; }

        [JsonProperty("unread")]
        public bool Unread { get; set; }

        [JsonProperty("is_invited")]
        public bool IsInvited { get; set; }

        [JsonProperty("visited_at")]
        public DateTime? VisitedAt { get; set; }

        [JsonProperty("message")]
        public ChatMessage Message { get; set; }

        [JsonProperty("im_participant")]
        public bool ImParticipant { get; set; }

        [JsonProperty("can_publish")]
        public bool CanPublish { get; set; }

        [JsonProperty("video_conference_url")]
        public string VideoConferenceUrl { get; set; }

        [JsonProperty("place")]
        public Place Place { get; set; }

        public String GetDisplayName()
        {
            // Same text as ToString; for example, Id 42 gives "room_42".
            return "room_" + Id;
        }

        public override bool Equals(Object obj)
        {
            // A null or non-Conversation argument fails the type test and yields false.
            return (obj is Conversation) && Id == ((Conversation)obj).Id;
        }

        public override int GetHashCode()
        {
            // In the default unchecked context the cast keeps the low 32 bits, so Id 4294967297
            // hashes like Id 1; equal Ids still hash equally, as Equals requires.
            return (int)Id;
        }

        public override string ToString()
        {
            return "room_" + Id;
        }
    }
}
