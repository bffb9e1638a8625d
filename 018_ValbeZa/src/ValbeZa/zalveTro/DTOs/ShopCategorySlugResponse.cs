/*
 * Category reference that adds a slug to the inherited id and name.
 */
using Newtonsoft.Json;

namespace ValbeZa.zalveTro.DTOs
{
    public class ShopCategorySlugResponse : ShopResponseBase
    {
        [JsonProperty("slug")]
        public string Slug { get; set; }
    }

}
