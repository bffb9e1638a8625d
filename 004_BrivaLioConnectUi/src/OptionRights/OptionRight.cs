/*
 * Option right as JSON sees it: the converter writes CALL or PUT instead of 0 or 1.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace OptionRights
{
    [JsonConverter(typeof(StringEnumConverter))]
    internal enum OptionRight
    {
        [EnumMember(Value = "CALL")]
        Call,
        [EnumMember(Value = "PUT")]
        Put
    }
}
