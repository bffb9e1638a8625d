/*
 * Two market states, written to and read from JSON as OPEN or CLOSE rather than numbers.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace MarketStates
{
    [JsonConverter(typeof(StringEnumConverter))]
    internal enum MarketState
    {
        [EnumMember(Value = "OPEN")]
        Open,
        [EnumMember(Value = "CLOSE")]
        Close
    }
}
