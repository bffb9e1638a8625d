/*
 * Maps a level's JSON "id" and "name" onto LevelId and LevelName.
 */
using Newtonsoft.Json;

namespace LevelInfos
{
    internal class LevelInfo
    {
        [JsonProperty("id")] public long LevelId { get; set; }

        [JsonProperty("name")] public string LevelName { get; set; }

    }
}
