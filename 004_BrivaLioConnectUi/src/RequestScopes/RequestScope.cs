/*
 * Request scope, serialized as ALL or LIST through the string enum converter.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace RequestScopes
{
    [JsonConverter(typeof(StringEnumConverter))]
    internal enum RequestScope
    {
        [EnumMember(Value = "ALL")]
        All,
        [EnumMember(Value = "LIST")]
        List
    }
}
