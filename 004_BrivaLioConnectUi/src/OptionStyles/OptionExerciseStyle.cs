/*
 * Exercise style of an option, carried in JSON as EUROPEAN or AMERICAN through the string enum
 * converter.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace OptionStyles
{
    [JsonConverter(typeof(StringEnumConverter))]
    internal enum OptionExerciseStyle
    {
        [EnumMember(Value = "EUROPEAN")]
        European,
        [EnumMember(Value = "AMERICAN")]
        American
    }
}
