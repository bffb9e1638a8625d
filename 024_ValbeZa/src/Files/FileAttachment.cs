/*
 * Holds file metadata read by Newtonsoft.Json from the id, name, type, size, hash, source and
 * owner fields. MimeType is the only member left out of serialization.
 */
namespace Files
{
    using System;

    using ValbeZa.Helper.Json.TypeConverters;
    using ValbeZa.Plugins.ZendaRia.MimeTypes;

    using Newtonsoft.Json;

    using UserProfiles;

    internal sealed class FileAttachment
    {
        [JsonProperty("id")]
        public long Id { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("type")]
        public string Type { get; set; }

        /// <summary>
        /// Deserialization does not fill this, so it keeps its default until code assigns it.
        /// </summary>
        [JsonIgnore]
        public ZendaRiaMimeType MimeType { get; set; }

        [JsonProperty("size")]
        public long Size { get; set; }

        [JsonProperty("hash")]
        public string Hash { get; set; }

        [JsonProperty("source", ItemConverterType = typeof(UriJsonConverter))]
        public Uri Source { get; set; }

        [JsonProperty("owner")]
        public UserProfile Owner { get; set; }
    }
}
