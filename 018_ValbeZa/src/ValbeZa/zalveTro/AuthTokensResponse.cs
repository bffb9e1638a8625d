using Newtonsoft.Json;

namespace ValbeZa.zalveTro
{
    /// <summary>
    /// Deserialized from the token endpoint's JSON; each property maps to the snake_case name given
    /// in its JsonProperty attribute.
    /// </summary>
    public class AuthTokensResponse
    {
        /// <summary>
        /// Example: Bearer
        /// </summary>
        [JsonProperty("token_type")]
        public string TokenType { get; set; }
        /// <summary>
        /// Seconds token is valid for. Example: 3600
        /// </summary>
        [JsonProperty("expires_in")]
        public long ExpiresIn { get; set; }    
        /// <summary>
        /// The token sent with later API calls until ExpiresIn seconds have passed.
        /// </summary>
        [JsonProperty("access_token")]
        public string AccessToken { get; set; }
        /// <summary>
        /// You can refresh the access token by using this refresh token
        /// </summary>
        [JsonProperty("refresh_token")]
        public string RefreshToken { get; set; }  
    }
}
