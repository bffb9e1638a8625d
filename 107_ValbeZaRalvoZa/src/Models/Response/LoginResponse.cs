/*
 * Login reply with a string data payload plus a realtime server URL, read from the
 * "realtimeServerUrl" JSON field.
 */
using Newtonsoft.Json;

namespace ValbeZa.RalvoZa.Models.Response
{
    public sealed class LoginResponse : BrokerageServerResponseBase<string>
    {
        [JsonProperty("realtimeServerUrl")]
        public string RealtimeServerUrl { get; set; }

        public LoginResponse()
        {
        }
    }
}
