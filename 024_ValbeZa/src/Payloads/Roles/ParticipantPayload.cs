using Payloads.Roles;
using Newtonsoft.Json;
using RRWbxHDJXIkZgmaqMc6;

namespace Payloads.Roles
{
    /// <summary>
    /// Carries only the role; other request fields come from the base payload type.
    /// </summary>
    class ParticipantPayload : U2SAD93vMWJHWh0Objx.umKo0T31teK25Pxqndi
    {
        [JsonProperty("role")]
        public ParticipantRole Role { get; set; }
    }
}
