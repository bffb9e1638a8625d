// The shapes the chat message, its conversations and the questions are written against, which stand
// nowhere else: each holds only what those models and their JSON name.
using System;
using Newtonsoft.Json;

namespace ValbeZa.ZendaRia.ZendaRiaServices.Models
{
    /// <summary>
    /// A model the service identifies by its numeric id (paged lists collect items by it).
    /// </summary>
    internal interface IZendaRiaModel
    {
        long Id { get; }
    }
}

namespace QuestionOwners
{
    /// <summary>
    /// Who wrote a message or question, as the service sends it under "owner".
    /// </summary>
    internal class QuestionOwner
    {
        [JsonProperty("id")]
        public long Id { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }
}

namespace MessageTypes
{
    /// <summary>
    /// What a chat message carries: its text, or the photos, documents or videos it lists.
    /// </summary>
    internal enum MessageType
    {
        Text,
        Photo,
        Document,
        Video
    }
}

namespace ChatPhotos
{
    internal class Photo : ValbeZa.ZendaRia.ZendaRiaServices.Models.IZendaRiaModel
    {
        [JsonProperty("id")]
        public long Id { get; set; }

        [JsonProperty("source")]
        public Uri Source { get; set; }
    }
}

namespace ChatDocuments
{
    internal class Document : ChatPhotos.Photo
    {
        [JsonProperty("name")]
        public string Name { get; set; }
    }
}

namespace ChatVideos
{
    internal class Video : ChatPhotos.Photo
    {
    }
}

namespace ChatAttachments
{
    /// <summary>
    /// A message's attachment (ChatMessage.GetAttachment).
    /// </summary>
    internal class ChatAttachment
    {
    }
}

namespace ConversationStatuses
{
    internal enum ConversationStatus
    {
        Registration,
        Running,
        Ended,
        Canceled
    }
}

namespace ConversationTypes
{
    internal enum ConversationType
    {
        Private,
        Group,
        Community,
        Webinar
    }
}

namespace ConversationPlaces
{
    /// <summary>
    /// Where a conversation's event takes place.
    /// </summary>
    internal class ConversationPlace : ValbeZa.ZendaRia.ZendaRiaServices.Models.Documents.ZendaRiaSharedPostPlace
    {
    }
}

namespace MessageResults
{
    /// <summary>
    /// The reply to a sent message.
    /// </summary>
    internal class MessageResult : Responses.PagedResponse
    {
        [JsonProperty("data")]
        public ChatMessages.ChatMessage Message { get; set; }
    }
}

namespace ZendaRiaManagers
{
    /// <summary>
    /// A message to send into a conversation.
    /// </summary>
    internal class pb8OiOwRvginSiOrve : Placeholders.EmptyMessage
    {
        [JsonProperty("content")]
        public string Content { get; set; }
    }
}

namespace QuestionAnswers
{
    internal class QuestionAnswer
    {
        [JsonProperty("content")]
        public string Content { get; set; }

        [JsonProperty("owner")]
        public QuestionOwners.QuestionOwner Owner { get; set; }

        [JsonProperty("created_at")]
        public DateTime CreatedAt { get; set; }
    }
}

namespace QuestionCancellations
{
    internal class QuestionCancellation
    {
        [JsonProperty("owner")]
        public QuestionOwners.QuestionOwner Owner { get; set; }

        [JsonProperty("created_at")]
        public DateTime CreatedAt { get; set; }
    }
}

namespace gw0H1G26Py4r3XDrH9 { }
namespace viSQWncvvH84nbv1cxx { }
namespace WorkspaceContexts { }
namespace N9dGXUwHPoxYCi3Daal { }
namespace UuKjyVwuDOKTdvpBgvu { }
namespace bCXEAX6j7xcMZUTcZpP { }
