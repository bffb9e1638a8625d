/*
 * Shop product as delivered in JSON, including a category reference, feature lists from two keys,
 * video and wiki links, and whitelabel URLs. Active defaults to true and the lists start empty
 * when their keys are absent.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace ValbeZa.zalveTro.DTOs
{
    public class ShopSubscriptionResponse : ShopResponseBase
    {
        [JsonProperty("status")]
        public string Status { get; set; }
        [JsonProperty("catalog_visibility")]
        public string Visibility { get; set; }
        [JsonProperty("short_description")]
        public string Description { get; set; }
        [JsonProperty("price")]
        public string Price { get; set; }
        [JsonProperty("category")]
        public ShopCategorySlugResponse Category { get; set; }
        [JsonProperty("active_for_customer")]
        public bool Active { get; set; } = true;
        [JsonProperty("xtt_features")]
        public List<string> TYX_Features { get; set; } = new List<string>();
        [JsonProperty("features")]
        public List<string> AT_Features { get; set; } = new List<string>();

        /// <summary>
        /// Built again on each read and not serialized. Features entries come first, then
        /// xtt_features entries, and Distinct keeps the first occurrence. For example, [a,b] and
        /// [b,c] give [a,b,c].
        /// </summary>
        [JsonIgnore]
        public List<string> Features { get { var arr = new List<string>(); arr.AddRange(AT_Features); arr.AddRange(TYX_Features); return arr.Distinct().ToList(); } }
        [JsonProperty("xtt_videos")]
        public List<string> VideoUrls { get; set; } = new List<string>();
        [JsonProperty("xtt_wikiurls")]
        public List<string> WikiUrls { get; set; } = new List<string>();
        [JsonProperty("whitelabel_workspace_url")]
        public string WorkspaceUrl { get; set; }
        [JsonProperty("whitelabel_logo_url")]
        public string LogoUrl { get; set; }
    }

}
