/*
 * Reads an auto-login response with Newtonsoft.Json: a service URL and an array of auth tokens,
 * each holding a type tag and a raw JSON object. The Value getter turns that raw object into a
 * cookie-shaped or header-shaped token, choosing the shape from Type. Header values use lowercase
 * snake_case keys, while cookie values use capitalized keys such as Max-Age.
 */
using System;
using ValbeZa.Plugins.Json;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ValbeZa.zalveTro.DTOs.Auth
{
    public class zalveTroAutoLoginAuthResponse
    {
        [JsonProperty("service_url")]
        public string ServiceUrl { get; set; }

        [JsonProperty("auth_tokens")]
        public AuthToken[] AuthTokens { get; set; }
    }

    public class AuthToken
    {
        [JsonProperty("type")]
        [JsonConverter(typeof(StringCamelCaseEnumConverter))]
        public AuthTokenType Type { get; set; }

        [JsonProperty("value")]
        public JObject ValueObj { get; set; }
        [JsonIgnore]
        public IAuthTokenValue Value { get {
                switch (this.Type)
                {
                    default:
                    case AuthTokenType.Cookie:
                        return this.ValueObj.ToObject<CookieTokenValue>();
                    case AuthTokenType.Header:
                        return this.ValueObj.ToObject<HeaderTokenValue>();
                }
            }
        }
    }

    public class HeaderTokenValue: IAuthTokenValue
    {
        [JsonProperty("name")]
        public string Name { get; set; }
        [JsonProperty("value")]
        public string Value { get; set; }
        [JsonProperty("expires_at")]
        public DateTime? Expires { get; set; }
    }

    public class CookieTokenValue: IAuthTokenValue
    {
        [JsonProperty("Name")]
        public string Name { get; set; }

        [JsonProperty("Value")]
        public string Value { get; set; }

        [JsonProperty("Domain")]
        public string Domain { get; set; }

        [JsonProperty("Path")]
        public string Path { get; set; }

        /// <summary>
        /// Typed as object, so it keeps whatever JSON form arrives, such as a number or a string.
        /// </summary>
        [JsonProperty("Max-Age")]
        public object MaxAge { get; set; }

        [JsonProperty("Expires")]
        public DateTime? Expires { get; set; }

        [JsonProperty("Secure")]
        public bool Secure { get; set; }

        [JsonProperty("Discard")]
        public bool Discard { get; set; }

        [JsonProperty("HttpOnly")]
        public bool HttpOnly { get; set; }
    }
}
