/*
 * Defines enumerations for the protocol: a plain request-kind list, and protobuf-net contract
 * enums whose ProtoEnum attributes fix each member's wire name and number. Each attribute Value
 * equals the member's C# value.
 */
using ProtoBuf;
using System;

namespace ValbeZa.QUAREVIA
{
    /// <summary>
    /// No attributes or explicit values, so members number 0 to 8 in declaration order; inserting
    /// or reordering one shifts every later integer.
    /// </summary>
    public enum RequestKind
    {
        Level1Subscribe,
        TradeSubscribe,
        LoadAccounts,
        LoadBalances,
        SubmitOrder,
        GetHistory,
        GetTicks,
        GetHistoricalOrders,
        LoadCurrencyRates
    }
}

namespace WebAPI_1
{
    /// <summary>
    /// Each version enum holds one member whose value is that part of the protocol version.
    /// </summary>
    [ProtoContract(Name=@"ProtocolVersionMajor")]
    public enum ProtocolVersionMajor
    {

        [ProtoEnum(Name=@"PROTOCOL_VERSION_MAJOR", Value=1)]
        PROTOCOL_VERSION_MAJOR = 1
    }

    [ProtoContract(Name=@"ProtocolVersionMinor")]
    public enum ProtocolVersionMinor
    {

        [ProtoEnum(Name=@"PROTOCOL_VERSION_MINOR", Value=90)]
        PROTOCOL_VERSION_MINOR = 90
    }

    /// <summary>
    /// Inside WebAPI_1 this type wins over System.DayOfWeek for unqualified uses, even with using
    /// System; it keeps the same 0 (Sunday) to 6 (Saturday) numbering.
    /// </summary>
    [ProtoContract(Name=@"DayOfWeek")]
    public enum DayOfWeek
    {

        [ProtoEnum(Name=@"Sunday", Value=0)]
        Sunday = 0,

        [ProtoEnum(Name=@"Monday", Value=1)]
        Monday = 1,

        [ProtoEnum(Name=@"Tuesday", Value=2)]
        Tuesday = 2,

        [ProtoEnum(Name=@"Wednesday", Value=3)]
        Wednesday = 3,

        [ProtoEnum(Name=@"Thursday", Value=4)]
        Thursday = 4,

        [ProtoEnum(Name=@"Friday", Value=5)]
        Friday = 5,

        [ProtoEnum(Name=@"Saturday", Value=6)]
        Saturday = 6
    }

    [ProtoContract(Name=@"SpeculationType")]
    public enum SpeculationType
    {

        [ProtoEnum(Name=@"SPECULATION", Value=1)]
        SPECULATION = 1,

        [ProtoEnum(Name=@"ARBITRAGE", Value=2)]
        ARBITRAGE = 2,

        [ProtoEnum(Name=@"HEDGE", Value=3)]
        HEDGE = 3
    }

    [ProtoContract(Name=@"MiFIDAlgorithmIdType")]
    public enum MiFIDAlgorithmIdType
    {

        [ProtoEnum(Name=@"EXTERNAL_MIFID_ALGO_ID", Value=1)]
        EXTERNAL_MIFID_ALGO_ID = 1,

        [ProtoEnum(Name=@"QUAREVIA_MIFID_ALGO_ID", Value=2)]
        QUAREVIA_MIFID_ALGO_ID = 2
    }

    [ProtoContract(Name=@"PositionTrackingType")]
    public enum PositionTrackingType
    {

        [ProtoEnum(Name=@"NET_POSITION", Value=1)]
        NET_POSITION = 1,

        [ProtoEnum(Name=@"LONG_SHORT_WITH_IMPLIED_CLOSE", Value=2)]
        LONG_SHORT_WITH_IMPLIED_CLOSE = 2,

        [ProtoEnum(Name=@"LONG_SHORT_WITH_EXPLICIT_CLOSE", Value=3)]
        LONG_SHORT_WITH_EXPLICIT_CLOSE = 3
    }
}
