/*
 * Deserializes an auth_tokens JSON array into AuthToken objects.
 */
using Newtonsoft.Json;
using ValbeZa.zalveTro.DTOs.Auth;

namespace AuthTokenModels
{
    internal class AuthTokensResponse2
    {
        [JsonProperty("auth_tokens")]
        public AuthToken[] AuthTokens { get; set; }
    }
}
