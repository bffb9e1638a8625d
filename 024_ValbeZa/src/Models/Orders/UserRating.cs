/*
 * Maps a rating record onto ResourceBase from JSON: status text, an optional rating and like
 * count, and the im_like flag.
 */
using ValbeZa.Plugins.ZendaRia.MimeTypes;
using Newtonsoft.Json;

namespace Models.Orders
{
    internal class UserRating : ResourceBase
    {
        [JsonProperty("status")]
        public string Status { get; set; }
        /// <summary>
        /// A missing or null rating or likes value stays null rather than becoming zero, while a
        /// missing im_like reads as false.
        /// </summary>
        [JsonProperty("rating")]
        public double? Rating { get; set; }
        [JsonProperty("likes")]
        public int? Likes { get; set; }
        [JsonProperty("im_like")]
        public bool ImLike { get; set; }
    }


}
