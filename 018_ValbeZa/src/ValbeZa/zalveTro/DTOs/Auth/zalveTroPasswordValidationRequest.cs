/*
 * Password-validation request on the base validation request; password_confirmation is always
 * serialized with the same value as Password.
 */
using Newtonsoft.Json;

namespace ValbeZa.zalveTro.DTOs.Auth
{
    public class zalveTroPasswordValidationRequest : zalveTroValidationRequest
    {
        [JsonProperty("password")]
        public string Password { get; set; } = null;

        [JsonProperty("password_confirmation")]
        public string PasswordConfirmation { get => Password; }
    }

}
