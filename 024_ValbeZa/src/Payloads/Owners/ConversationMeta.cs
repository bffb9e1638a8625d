/*
 * Holds a conversation's owner resource and its creation time.
 */
using Payloads.Owners;
using Newtonsoft.Json;
using System;

namespace Payloads.Owners
{
    internal sealed class ConversationMeta
    {
        [JsonProperty("owner")]
        public ResourceBases.ResourceBase Owner { get; set; }

        /// <summary>
        /// The type is non-nullable, so a missing created_at leaves DateTime.MinValue rather than
        /// null.
        /// </summary>
        [JsonProperty("created_at")]
        public DateTime CreatedAt { get; set; }
    }
}
