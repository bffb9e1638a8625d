using System;
using System.Collections.Generic;
using System.Diagnostics;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using ValbeZa.Plugins.Json;
using Conversations;
using MessageTypes;
namespace ChatMessages
{
    /// <summary>
    /// Equality and hashing use only Id, so two messages with the same Id count as one in sets and
    /// dictionaries even if their content differs.
    /// </summary>
    [DebuggerDisplay("Chat Message (Id = {Id}, Owner = {Owner}, Content = {Content})")]
    internal class ChatMessage
    {
        [JsonProperty("id")]
        public long Id { get; set; }

        [JsonProperty("owner")]
        public QuestionOwners.QuestionOwner Owner { get; set; }

        [JsonConverter(typeof(StringCamelCaseEnumConverter))]
        [JsonProperty("type")]
        public MessageTypes.MessageType Type { get; set; }

        /// <summary>
        /// Content is typed as object, so its runtime shape depends on what the JSON holds and the
        /// message Type.
        /// </summary>
        [JsonProperty("content")]
        public object Content { get; set; }

        [JsonProperty("photos")]
        public List<ChatPhotos.Photo> Photos { get; set; }

        [JsonProperty("documents")]
        public List<ChatDocuments.Document> Documents { get; set; }

        [JsonProperty("videos")]
        public List<ChatVideos.Video> Videos { get; set; }

        /// <summary>
        /// A quoted reply is itself a full message, so the quote can nest to any depth.
        /// </summary>
        [JsonProperty("blockquote")]
        public ChatMessage QuotedMessage { get; set; }

        [JsonProperty("created_at")]
        public DateTime CreatedAt { get; set; }

        /// <summary>
        /// Alert starts true, so a payload without an "alert" field deserializes as an alerting
        /// message.
        /// </summary>
        [JsonProperty("alert")]
        public bool Alert { get; set; } = true;

        /// <summary>
        /// These accessors and Render always return null; callers must handle a null result.
        /// </summary>
        public string GetPreviewText()
        {
            return null;
        }

        public string GetSourceUrl()
        {
            return null;
        }

        public ChatAttachments.ChatAttachment GetAttachment()
        {
            return null;
        }

        internal string Render(Conversations.Conversation conversation)
        {
            return null;
        }

        /// <summary>
        /// Any non-ChatMessage, including null, is unequal, so the cast below never yields null.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is ChatMessage))
            {
                return false;
            }

            var other = obj as ChatMessage;

            return this.Id == other.Id;
        }

        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }
    }
}
