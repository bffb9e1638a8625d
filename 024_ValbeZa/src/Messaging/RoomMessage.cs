/*
 * Extends MessageBase with three JSON-mapped fields: a numeric target user id, a room id and a
 * URL.
 */
using Newtonsoft.Json;
using ValbeZa.CommonResources;

namespace Messaging
{
    internal class RoomMessage : MessageBases.MessageBase
    {
        [JsonProperty("toUserId")]
        public long ToUserId { get; set; }

        [JsonProperty("roomId")]
        public string RoomId { get; set; }

        [JsonProperty("url")]
        public string Url { get; set; }
    }
}
