/*
 * Maps a webinar video's name and video URL from JSON, while Video media is excluded from
 * serialization.
 */
namespace WebinarVideos
{
    using Newtonsoft.Json;

    internal sealed class WebinarVideo : NamedEntity
    {
        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonIgnore]
        public VideoMedia Video { get; set; }

        [JsonProperty("video")]
        public string VideoUrl { get; set; }
    }
}
