/*
 * Shop category entry that adds an optional parent category id.
 */
using Newtonsoft.Json;

namespace ValbeZa.zalveTro.DTOs
{
    public class ShopCategoryResponse : ShopResponseBase
    {
        [JsonProperty("parent")]
        public int? Parent { get; set; }
    }

}
