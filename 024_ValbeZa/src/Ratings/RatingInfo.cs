/*
 * Adds a rating status, an optional rating and like count, and an im_like flag to a user profile.
 */
namespace Ratings
{
    using Newtonsoft.Json;
    using UserProfiles;

    internal class RatingInfo : UserProfile
    {
        [JsonProperty("status")]
        public string Status { get; set; }

        [JsonProperty("rating")]
        public double? Rating { get; set; }

        [JsonProperty("likes")]
        public int? Likes { get; set; }

        /// <summary>
        /// A missing im_like field leaves this false.
        /// </summary>
        [JsonProperty("im_like")]
        public bool IsLiked { get; set; }
    }
}
