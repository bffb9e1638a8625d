/*
 * Lists the two places an auth token can be carried: header or cookie.
 */
using Newtonsoft.Json;

namespace ValbeZa.zalveTro.DTOs.Auth
{
    public enum AuthTokenType
    {
        [JsonProperty("header")]
        Header,

        [JsonProperty("cookie")]
        Cookie
    }
}
