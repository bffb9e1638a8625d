/*
 * Time-in-force codes; the members carry long names while JSON uses the short codes DAY, GTC, IOC,
 * FOK and GTD set by EnumMember.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace TimeInForceCodes
{
    [JsonConverter(typeof(StringEnumConverter))]
    internal enum TimeInForce2
    {
        [EnumMember(Value = "DAY")]
        Day,
        [EnumMember(Value = "GTC")]
        GoodTillCancel,
        [EnumMember(Value = "IOC")]
        ImmediateOrCancel,
        [EnumMember(Value = "FOK")]
        FillOrKill,
        [EnumMember(Value = "GTD")]
        GoodTillDate
    }
}
