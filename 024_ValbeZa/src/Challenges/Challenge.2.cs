/*
 * Describes a challenge as read from JSON with Newtonsoft.Json, each property bound to a
 * snake_case key such as "tc_id" or "current_level", with Level and ChallengeDetails nested
 * inside.
 */
using Newtonsoft.Json;

namespace Challenges
{
    internal class Challenge
    {
        [JsonProperty("id")]
        public long ChallengeId { get; set; }
        [JsonProperty("tc_id")]
        public string TournamentId { get; set; }
        [JsonProperty("status")]
        public string Status { get; set; }
        [JsonProperty("currency")]
        public string Currency { get; set; }
        [JsonProperty("current_level")]
        public Level CurrentLevel { get; set; }
        [JsonProperty("challenge_data")]
        public ChallengeDetails ChallengeData { get; set; }
    }
}
