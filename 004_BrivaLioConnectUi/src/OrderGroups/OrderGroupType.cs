/*
 * Kinds of order group, serialized as the strings OCO or IF-THEN.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace OrderGroups
{
    [JsonConverter(typeof(StringEnumConverter))]
    internal enum OrderGroupType
    {
        [EnumMember(Value = "OCO")]
        Oco,
        /// <summary>
        /// A C# name cannot hold a hyphen, so EnumMember supplies IF-THEN.
        /// </summary>
        [EnumMember(Value = "IF-THEN")]
        IfThen
    }
}
