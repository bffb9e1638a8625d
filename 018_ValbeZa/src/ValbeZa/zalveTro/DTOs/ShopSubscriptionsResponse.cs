/*
 * Top-level shop listing: a user id read from the xy_jwt_sub key, plus product and category lists
 * that start empty when those keys are absent.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace ValbeZa.zalveTro.DTOs
{
    public class ShopSubscriptionsResponse
    {
        [JsonProperty("xy_jwt_sub")]
        public string UserId { get; set; }
        [JsonProperty("products")]
        public List<ShopSubscriptionResponse> Products { get; set; } = new List<ShopSubscriptionResponse>();
        [JsonProperty("categories")]
        public List<ShopCategoryResponse> Categories { get; set; } = new List<ShopCategoryResponse>();
    }

}
