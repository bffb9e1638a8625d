/*
 * A meeting record read from JSON that adds a host, a start time and participants to RecordBase.
 */
using System;
using Newtonsoft.Json;
using UserProfiles;

namespace MeetingSessions
{
    internal sealed class MeetingSession : RecordBase<MeetingRecord>
    {
        [JsonProperty("user")]
        public UserProfile Host { get; set; }

        /// <summary>
        /// Because this is nullable, an absent or null "start_time" becomes null.
        /// </summary>
        [JsonProperty("start_time")] public DateTime? StartTime { get; set; }

        [JsonProperty("participants")]  public Participant[] Participants { get; set; }
    }
}
