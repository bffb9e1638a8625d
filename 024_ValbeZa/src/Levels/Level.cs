/*
 * Maps a level's JSON fields. A missing updated_at stays null, and a missing order_size_limit
 * reads as zero.
 */
using System;
using Newtonsoft.Json;
namespace Levels{
internal class Level
    {
        [JsonProperty("level_name")]
        public string LevelName { get; set; }
        
        [JsonProperty("updated_at")]
        public DateTime? UpdatedAt { get; set; }
        
        [JsonProperty("order_size_limit")]
        public double OrderSizeLimit { get; set; }
    }
}
