/*
 * Maps a JSON object's "id" and "name" fields onto the Identifier and Label properties.
 */
using Newtonsoft.Json;

namespace Payloads.Keyed
{
    internal sealed class IdentifiedLabel
    {
        [JsonProperty("id")]
        public long Identifier { get; set; }

        [JsonProperty("name")]
        public string Label { get; set; }
    }
}
