/*
 * Carries a level's settings, with each property bound to a snake_case JSON key for
 * Newtonsoft.Json.
 */
using System;
using Newtonsoft.Json;

namespace Shop.Levels
{
    internal class LevelConfig
    {
        [JsonProperty("level_name")]
        public string LevelName { get; set; }
        
        /// <summary>
        /// Nullable, so a missing or null updated_at stays null rather than DateTime.MinValue.
        /// </summary>
        [JsonProperty("updated_at")]
        public DateTime? UpdatedAt { get; set; }
        
        [JsonProperty("order_size_limit")]
        public double OrderSizeLimit { get; set; }
    }
}
