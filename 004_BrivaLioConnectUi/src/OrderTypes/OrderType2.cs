/*
 * Order price types, written to and read from JSON as MARKET, LIMIT or STOP instead of numbers.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace OrderTypes
{
    [JsonConverter(typeof(StringEnumConverter))]
    internal enum OrderType2
    {
        [EnumMember(Value = "MARKET")]
        Market,
        [EnumMember(Value = "LIMIT")]
        Limit,
        [EnumMember(Value = "STOP")]
        Stop
    }
}
