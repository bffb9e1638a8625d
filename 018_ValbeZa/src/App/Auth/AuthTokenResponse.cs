/*
 * Carries the auth token array that Newtonsoft.Json maps to the JSON key auth_tokens.
 */
using ValbeZa.zalveTro.DTOs.Auth;
using Newtonsoft.Json;
using System.Runtime.CompilerServices;

namespace App.Auth
{
    internal class AuthTokenResponse
    {
        /// <summary>
        /// Stays null if that key is absent.
        /// </summary>
        private AuthToken[] authTokens;

        [JsonProperty("auth_tokens")]
        public AuthToken[] AuthTokens
        {
            get { return authTokens; }
            set { authTokens = value; }
        }
    }
}
