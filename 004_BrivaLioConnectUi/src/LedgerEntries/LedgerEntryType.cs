/*
 * Names the kinds of ledger entry and ties each to an upper-case JSON string, so Newtonsoft.Json
 * writes and reads that string instead of the number.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace LedgerEntries
{
    [JsonConverter(typeof(StringEnumConverter))]
    internal enum LedgerEntryType
    {
        [EnumMember(Value = "COMMISSION")]
        Commission,
        [EnumMember(Value = "FINANCING")]
        Financing,
        [EnumMember(Value = "DEPOSIT")]
        Deposit,
        [EnumMember(Value = "WITHDRAWAL")]
        Withdrawal,
        [EnumMember(Value = "COST")]
        Cost,
        [EnumMember(Value = "SETTLEMENT")]
        Settlement
    }
}
