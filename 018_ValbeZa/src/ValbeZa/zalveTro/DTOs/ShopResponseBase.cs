/*
 * Base shape for shop entries: a nullable numeric id and a name, read from the JSON keys id and
 * name.
 */
using Newtonsoft.Json;
using static System.Net.Mime.MediaTypeNames;

namespace ValbeZa.zalveTro.DTOs
{
    public class ShopResponseBase
    {
        [JsonProperty("id")]
        public int? Id { get; set; }
        [JsonProperty("name")]
        public string Name { get; set; }
    }

}
