using Newtonsoft.Json;

namespace EntityReferences
{
    /// <summary>
    /// Carries only an id, read and written as the "id" field; Id is a public field, not a
    /// property.
    /// </summary>
    internal class EntityReference
    {
        [JsonProperty("id")]
        public long Id;
    }
}
