/*
 * Payload base extended with one participant role, serialised under the "role" key.
 */
using Payloads.Roles;
using Newtonsoft.Json;
using ParticipantRoleModels;

namespace Payloads.Roles
{
    class ParticipantPayload : PayloadBases.PayloadBase
    {
        [JsonProperty("role")]
        public ParticipantRole Role { get; set; }
    }
}
