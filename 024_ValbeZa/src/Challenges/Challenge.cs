/*
 * Maps one challenge record from JSON onto a plain object, using the snake_case names in its
 * JsonProperty attributes. The nested level and account data deserialize into Level and
 * AccountInfo.
 */
using Accounts;
using Levels;
using Newtonsoft.Json;
namespace Challenges{
internal class Challenge
    {
        [JsonProperty("id")]
        public long Id { get; set; }
        
        [JsonProperty("tc_id")]
        public string TcId { get; set; }
        
        [JsonProperty("status")]
        public string Status { get; set; }
        
        [JsonProperty("status_label")]
        public string StatusLabel { get; set; }
        
        [JsonProperty("currency")]
        public string Currency { get; set; }
        
        [JsonProperty("can_observe_futures_data")]
        public bool CanObserveFuturesData { get; set; }
        
        [JsonProperty("variant")]
        public string Variant { get; set; }
        
        /// <summary>
        /// Stays null when the JSON has no current_level or holds null there.
        /// </summary>
        [JsonProperty("current_level")]
        public Level CurrentLevel { get; set; }
        
        [JsonProperty("challenge_data")]
        public AccountInfo ChallengeData { get; set; }
    }
}
