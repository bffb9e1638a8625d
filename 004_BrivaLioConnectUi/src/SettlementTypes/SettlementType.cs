/*
 * Settlement method, either CASH or PHYSICAL in JSON, as set by the EnumMember values.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace SettlementTypes
{
    [JsonConverter(typeof(StringEnumConverter))]
    internal enum SettlementType
    {
        [EnumMember(Value = "CASH")]
        Cash,
        [EnumMember(Value = "PHYSICAL")]
        Physical
    }
}
