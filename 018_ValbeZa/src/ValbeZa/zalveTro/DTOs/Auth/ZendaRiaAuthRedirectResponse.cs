/*
 * Reads the authorize_url field of a redirect response into Url.
 */
using Newtonsoft.Json;

namespace ValbeZa.zalveTro.DTOs.Auth
{
    public class ZendaRiaAuthRedirectResponse
    {
        [JsonProperty("authorize_url")]
        public string Url { get; set; }
    }
}
