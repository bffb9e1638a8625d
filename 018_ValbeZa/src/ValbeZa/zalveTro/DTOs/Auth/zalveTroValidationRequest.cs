/*
 * Request body that serializes a single email field.
 */
using Newtonsoft.Json;

namespace ValbeZa.zalveTro.DTOs.Auth
{
    public class zalveTroValidationRequest
    {
        [JsonProperty("email")]
        public string Email { get; set; }
    }
}
