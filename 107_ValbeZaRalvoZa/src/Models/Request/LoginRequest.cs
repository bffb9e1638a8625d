/*
 * Login request for the brokerage server, carrying activation key, user, token and account
 * identifiers; Newtonsoft.Json serializes it, and the plugin converter writes SystemType as a
 * camel-case string.
 */
using ValbeZa.Plugins;
using ValbeZa.Plugins.Json;

using Newtonsoft.Json;

namespace ValbeZa.RalvoZa.Models.Request
{
    public class LoginRequest : BrokerageServerRequestBase
    {
        public string ActivationKey { get; set; }
        public string UserId { get; set; }
        public string ZendaRiaToken { get; set; }
        public string TraderChallengeAccountNumber { get; set; }
        public string AccountIdentifier { get; set; }
        [JsonConverter(typeof(StringCamelCaseEnumConverter))]
        public BrokerSystemType SystemType { get; set; }
        /// <summary>
        /// Nullable, so an unset value stays distinct from an explicit false.
        /// </summary>
        public bool? PerformReset { get; set; }
        public string AccountId => null;

        public LoginRequest()
        {
        }
    }
}
