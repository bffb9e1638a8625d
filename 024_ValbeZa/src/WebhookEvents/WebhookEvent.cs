/*
 * Represents a webhook event whose JSON "type" string is translated to and from WebhookEventType
 * through a fixed table of nine pairs. Deserializing sets TypeName, which fills Type, and
 * serializing reads TypeName, which looks Type up again, so only Type is stored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace WebhookEvents
{

    internal class WebhookEvent
    {
        public WebhookEvent()
        {
        }

        /// <summary>
        /// Sets only Type, and TypeName is derived from it whenever it is read.
        /// </summary>
        public WebhookEvent(WebhookEventType value)
        {
            Type = value;
        }

        [JsonIgnore]
        public WebhookEventType Type { get; set; }

        [JsonProperty("type")]
        public string TypeName
        {
            get
            {
                // Scans the table for the first pair whose enum matches Type, so a value missing
                // from the table yields null as the type name.
                return DatabaseClassStrings.Where(t => t.Item1 == Type).Select(t => t.Item2).FirstOrDefault();
            }
            set
            {
                // Does a reverse lookup by exact, case-sensitive string, so "participant.leave"
                // gives ParticipantLeave, while an unknown or differently cased string quietly
                // gives default(WebhookEventType) rather than an error.
                Type = DatabaseClassStrings.Where(t => t.Item2 == value).Select(t => t.Item1).FirstOrDefault();
            }
        }

        public string ResolveTypeName(EventContext value)
        {

            return "";
        }

        /// <summary>
        /// Each enum value and each string appears once, so both directions round-trip. If a
        /// duplicate is added, the earliest entry wins.
        /// </summary>
        static readonly List<Tuple<WebhookEventType, string>> DatabaseClassStrings = new List<
                Tuple<WebhookEventType, string>>
            {
                new Tuple<WebhookEventType, string>(WebhookEventType.StreamVideoStart,
                    "stream.video.start"),
                new Tuple<WebhookEventType, string>(WebhookEventType.StreamVideoStop,
                    "stream.video.stop"),
                new Tuple<WebhookEventType, string>(WebhookEventType.StreamAudioStart,
                    "stream.audio.start"),
                new Tuple<WebhookEventType, string>(WebhookEventType.StreamAudioStop,
                    "stream.audio.stop"),
                new Tuple<WebhookEventType, string>(WebhookEventType.StreamScreenStart,
                    "stream.screen.start"),
                new Tuple<WebhookEventType, string>(WebhookEventType.StreamScreenStop,
                    "stream.screen.stop"),
                new Tuple<WebhookEventType, string>(WebhookEventType.ParticipantJoin,
                    "participant.join"),
                new Tuple<WebhookEventType, string>(WebhookEventType.ParticipantLeave,
                    "participant.leave"),
                new Tuple<WebhookEventType, string>(WebhookEventType.MeetingInvite,
                    "meeting.invite"),
            };
    }
}
