/*
 * Relation of an order to others, serialized as PARENT, CHILD or OCO; OCO matches OrderGroupType's
 * text but is a distinct enum.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace OrderRelations
{
    [JsonConverter(typeof(StringEnumConverter))]
    internal enum OrderRelationType
    {
        [EnumMember(Value = "PARENT")]
        Parent,
        [EnumMember(Value = "CHILD")]
        Child,
        [EnumMember(Value = "OCO")]
        Oco
    }
}
