/*
 * Trading states of a product, serialized as upper-case strings with underscores; the trailing
 * comma after Expired is legal C# and adds no member.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace TradingStates
{
    [JsonConverter(typeof(StringEnumConverter))]
    internal enum ProductTradingState
    {
        [EnumMember(Value = "FULL_TRADING")]
        FullTrading,
        [EnumMember(Value = "CLOSE_ONLY")]
        CloseOnly,
        [EnumMember(Value = "NO_TRADING")]
        NoTrading,
        [EnumMember(Value = "TERMINATED")]
        Terminated,
        [EnumMember(Value = "EXPIRED")]
        Expired,
    }
}
