/*
 * Order lifecycle states carried in JSON as upper-case strings; the members keep default numbers,
 * Accepted 0 through Rejected 5, which JSON never shows because the converter writes names.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace OrderStatuses
{
    [JsonConverter(typeof(StringEnumConverter))]
    internal enum OrderStatus
    {
        [EnumMember(Value = "ACCEPTED")]
        Accepted,
        [EnumMember(Value = "WORKING")]
        Working,
        [EnumMember(Value = "CANCELED")]
        Canceled,
        [EnumMember(Value = "COMPLETED")]
        Completed,
        [EnumMember(Value = "EXPIRED")]
        Expired,
        [EnumMember(Value = "REJECTED")]
        Rejected
    }
}
