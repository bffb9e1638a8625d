/*
 * Holds per-field validation messages from JSON, with one string list each for email, password and
 * is_unique.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace ValbeZa.zalveTro.DTOs.Auth
{
    public class zalveTroValidationErrors
    {
        [JsonProperty("email")]
        public List<string> EmailErrors { get; set; }
        [JsonProperty("password")]
        public List<string> PasswordErrors { get; set; }
        [JsonProperty("is_unique")]
        public List<string> IsUnique { get; set; }
    }
}
