/*
 * Buy or sell side of an order, sent in JSON as BUY or SELL strings.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace OrderSides
{
    [JsonConverter(typeof(StringEnumConverter))]
    internal enum OrderSide
    {
        [EnumMember(Value = "BUY")]
        Buy,
        [EnumMember(Value = "SELL")]
        Sell
    }
}
