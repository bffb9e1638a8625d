/*
 * Shared DTO enums, each mapped to JSON text by EnumMember and StringEnumConverter; the string
 * style differs between enums, so each Value must be kept exactly as written.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace ValbeZa.BrivaLio.DTOs
{
    #region Shared enum

    /// <summary>
    /// Candle intervals as short codes; a unit letter alone goes with the one-unit member, such as
    /// m with Min and h with Hour.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    internal enum CandleType
    {
        [EnumMember(Value = "m")]
        Min,
        [EnumMember(Value = "5m")]
        Min5,
        [EnumMember(Value = "15m")]
        Min15,
        [EnumMember(Value = "30m")]
        Min30,
        [EnumMember(Value = "h")]
        Hour,
        [EnumMember(Value = "2h")]
        Hour2,
        [EnumMember(Value = "4h")]
        Hour4,
        [EnumMember(Value = "d")]
        Day,
        [EnumMember(Value = "w")]
        Week,
        /// <summary>
        /// Month is mo, distinct from Min's m, so each code parses back to one member.
        /// </summary>
        [EnumMember(Value = "mo")]
        Month
    }

    [JsonConverter(typeof(StringEnumConverter))]
    internal enum LimitType
    {
        [EnumMember(Value = "LOTS")]
        Lots,
        [EnumMember(Value = "NOTIONAL_CURRENCY")]
        NotionalCurrency,
    }

    /// <summary>
    /// Compact is the only named member, so it is the one format string this enum can write.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    internal enum MarketDataFormat
    {
        [EnumMember(Value = "COMPACT")]
        Compact
    }

    /// <summary>
    /// Unlike the other enums here, these strings are capitalized words, Quote and Candle, not
    /// upper case.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    internal enum MarketDataType
    {
        [EnumMember(Value = "Quote")]
        Quote,
        [EnumMember(Value = "Candle")]
        Candle
    }

    [JsonConverter(typeof(StringEnumConverter))]
    internal enum TradingStatus
    {
        [EnumMember(Value = "FULL")]
        Full,
        [EnumMember(Value = "CLOSE_ONLY")]
        CloseOnly,
        [EnumMember(Value = "NO")]
        No,
    }
    #endregion
}
