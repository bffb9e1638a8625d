using Newtonsoft.Json;

namespace ValbeZa.zalveTro.DTOs.Auth
{
    public class zalveTroShopAuthResponse
    {
        /// <summary>
        /// Filled from the zalvetro_access_token JSON field.
        /// </summary>
        [JsonProperty("zalvetro_access_token")]
        public string Token { get; set; }
    }
}
