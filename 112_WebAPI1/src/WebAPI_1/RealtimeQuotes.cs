/*
 * Defines protobuf-net message contracts for real-time market data. A RealTimeMarketData message
 * carries a contract id, repeated Quote entries and repeated MarketValues blocks. protobuf-net
 * reads these attributes to serialize and parse the messages, so each member's field number and
 * wire format must match the peer's schema; renumbering a member breaks compatibility. Every class
 * implements IExtensible and keeps an extension object, so fields it does not declare survive a
 * parse-and-reserialize round trip. Collections are get-only and created up front, so
 * deserialization adds items into them rather than replacing them.
 */
using global::ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace WebAPI_1
{
    [Serializable]
    [ProtoContract(Name = "RealTimeMarketData")]
    public class RealTimeMarketData : IExtensible
    {
        /// <summary>
        /// Holds fields protobuf-net read but found no member for; it is filled only through
        /// GetExtensionObject below.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;


        /// <summary>
        /// Required, so protobuf-net writes it even when the value is 0; TwosComplement is a plain
        /// varint, which suits an unsigned value.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = "contract_id", DataFormat = DataFormat.TwosComplement)]
        public uint contract_id
        {
            get;
            set;
        }

        /// <summary>
        /// Repeated field: each Quote found on the wire is added to this list, and an empty list
        /// writes nothing.
        /// </summary>
        [ProtoMember(2, Name = "quote", DataFormat = DataFormat.Default)]
        public List<Quote> quote { get; } = new List<Quote>();

        /// <summary>
        /// Optional with DefaultValue(false), so protobuf-net omits it when false; a reader cannot
        /// tell false from absent.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = "is_snapshot", DataFormat = DataFormat.Default), DefaultValue(false)]
        public bool is_snapshot
        {
            get;
            set;
        }

        [ProtoMember(4, IsRequired = false, Name = "collapsing_level", DataFormat = DataFormat.TwosComplement), DefaultValue(0L)]
        public uint collapsing_level
        {
            get;
            set;
        }

        [ProtoMember(5, Name = "market_values", DataFormat = DataFormat.Default)]
        public List<MarketValues> market_values { get; } = new List<MarketValues>();

        /// <summary>
        /// ZigZag keeps small negative values short: -1 encodes as 1 and 1 as 2, whereas a plain
        /// varint of a negative long takes ten bytes.
        /// </summary>
        [ProtoMember(6, IsRequired = false, Name = "account_cluster_id", DataFormat = DataFormat.ZigZag), DefaultValue(0L)]
        public long account_cluster_id
        {
            get;
            set;
        }

        /// <summary>
        /// Passes the field by ref so the protobuf-net helper can store a newly created extension
        /// object in it when createIfMissing is true.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    [Serializable]
    [ProtoContract(Name = "Quote")]
    public class Quote : IExtensible
    {
        /// <summary>
        /// Holds the raw numeric code; the nested Type enum names the values, but this property is
        /// a uint, so callers cast when comparing.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = "type", DataFormat = DataFormat.TwosComplement)]
        public uint type
        {
            get;
            set;
        }

        [ProtoMember(2, IsRequired = false, Name = "quote_utc_time", DataFormat = DataFormat.ZigZag), DefaultValue(0L)]

        public long quote_utc_time
        {

            get;

            set;

        }


        /// <summary>
        /// Required and signed: ZigZag keeps small negative prices compact, for example -3 is
        /// written as varint 5.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = "price", DataFormat = DataFormat.ZigZag)]

        public int price
        {

            get;

            set;

        }                 


        [ProtoMember(4, IsRequired = false, Name = "volume", DataFormat = DataFormat.TwosComplement), DefaultValue(0f)]

        public ulong volume
        {

            get;

            set;

        }

        /// <summary>
        /// Each element is written as its own varint; the list holds raw uints, not Indicator enum
        /// values.
        /// </summary>
        [ProtoMember(5, Name = "indicator", DataFormat = DataFormat.TwosComplement)]

        public List<uint> indicator { get; } = new List<uint>();

        /// <summary>
        /// C# auto-numbering gives TRADE 0 through SETTLEMENT 5, which matches each ProtoEnum
        /// Value; inserting a member in the middle would shift the later ones.
        /// </summary>
        [ProtoContract(Name = "Type")]
        public enum Type
        {
            [ProtoEnum(Name = "TRADE", Value = 0)]
            TRADE,

            [ProtoEnum(Name = "BESTBID", Value = 1)]
            BESTBID,

            [ProtoEnum(Name = "BESTASK", Value = 2)]

            BESTASK,

            [ProtoEnum(Name = "BID", Value = 3)]

            BID,

            [ProtoEnum(Name = "ASK", Value = 4)]

            ASK,

            [ProtoEnum(Name = "SETTLEMENT", Value = 5)]
            SETTLEMENT
        }

        /// <summary>
        /// Starts at 1, so default(Indicator) is 0 and names no member; OPEN = 1 makes the
        /// following members 2 to 5, as their ProtoEnum values state.
        /// </summary>
        [ProtoContract(Name = "Indicator")]

        public enum Indicator
        {

            [ProtoEnum(Name = "OPEN", Value = 1)]

            OPEN = 1,

            [ProtoEnum(Name = "HIGH", Value = 2)]

            HIGH,

            [ProtoEnum(Name = "LOW", Value = 3)]

            LOW,

            [ProtoEnum(Name = "CLOSE", Value = 4)]

            CLOSE,

            [ProtoEnum(Name = "PAST", Value = 5)]

            PAST
        }

        /// <summary>
        /// Same role as in RealTimeMarketData: keeps unknown fields of a Quote for round-tripping.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Every member except day_index and trade_date is optional and omitted when 0, so a zero price
    /// cannot be told apart from one that was never sent.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = "MarketValues")]
    public class MarketValues : IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;


        [ProtoMember(1, IsRequired = false, Name = "open_price", DataFormat = DataFormat.ZigZag), DefaultValue(0)]
        public int open_price
        {
            get;
            set;
        }

        [ProtoMember(2, IsRequired = false, Name = "high_price", DataFormat = DataFormat.ZigZag), DefaultValue(0)]
        public int high_price
        {
            get;
            set;
        }

        [ProtoMember(3, IsRequired = false, Name = "low_price", DataFormat = DataFormat.ZigZag), DefaultValue(0)]
        public int low_price
        {
            get;
            set;
        }

        [ProtoMember(4, IsRequired = false, Name = "close_price", DataFormat = DataFormat.ZigZag), DefaultValue(0)]
        public int close_price
        {
            get;
            set;
        }

        [ProtoMember(5, IsRequired = false, Name = "yesterday_settlement", DataFormat = DataFormat.ZigZag), DefaultValue(0)]
        public int yesterday_settlement
        {
            get;
            set;
        }

        [ProtoMember(6, IsRequired = false, Name = "total_volume", DataFormat = DataFormat.TwosComplement), DefaultValue(0L)]
        public uint total_volume
        {
            get;
            set;
        }

        [ProtoMember(7, IsRequired = false, Name = "yesterday_close", DataFormat = DataFormat.ZigZag), DefaultValue(0)]
        public int yesterday_close
        {
            get;
            set;
        }

        [ProtoMember(8, IsRequired = false, Name = "indicative_open", DataFormat = DataFormat.ZigZag), DefaultValue(0)]
        public int indicative_open
        {
            get;
            set;
        }

        /// <summary>
        /// Required together with trade_date, so every MarketValues block carries both fields even
        /// when they are 0.
        /// </summary>
        [ProtoMember(9, IsRequired = true, Name = "day_index", DataFormat = DataFormat.ZigZag)]
        public int day_index
        {
            get;
            set;
        }

        [ProtoMember(10, IsRequired = false, Name = "open_interest", DataFormat = DataFormat.ZigZag), DefaultValue(0)]
        public int open_interest
        {
            get;
            set;
        }

        [ProtoMember(11, IsRequired = false, Name = "tick_volume", DataFormat = DataFormat.TwosComplement), DefaultValue(0L)]
        public uint tick_volume
        {
            get;
            set;
        }

        [ProtoMember(12, IsRequired = false, Name = "settlement", DataFormat = DataFormat.ZigZag), DefaultValue(0)]
        public int settlement
        {
            get;
            set;
        }

        /// <summary>
        /// Repeated uint values, each written as its own varint; an empty list writes nothing.
        /// </summary>
        [ProtoMember(13, Name = "cleared_fields", DataFormat = DataFormat.TwosComplement)]
        public List<uint> cleared_fields { get; } = new List<uint>();

        /// <summary>
        /// A signed 64-bit ZigZag value that is written even when 0 because it is required.
        /// </summary>
        [ProtoMember(14, IsRequired = true, Name = "trade_date", DataFormat = DataFormat.ZigZag)]
        public long trade_date
        {
            get;
            set;
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
