/*
 * Declares protobuf-net message contracts for historical time-bar requests. TimeBarRequest wraps a
 * request id, an optional request type and an optional TimeBarParameters, which may in turn nest
 * ContinuationParameters. Bar unit, continuation type and request type are stored as uint and take
 * their values from the nested enums by cast. Optional fields carry a DefaultValue that matches
 * their initializer, so unset values are left off the wire and read back as those defaults, while
 * required fields are always written. Each instance keeps undeclared wire fields in its extension
 * object.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
namespace WebAPI_1
{

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ContinuationParameters")]
    public class ContinuationParameters : global::ProtoBuf.IExtensible
    {
        private uint _continuation_type;
        private bool _equalize = default(bool);
        private global::ProtoBuf.IExtension __pbn__extensionData;

        /// <summary>
        /// Only ACTIVE (1) is named, so continuation_type is set to (uint)ContinuationType.ACTIVE.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name=@"ContinuationType")]
        public enum ContinuationType
        {
            [global::ProtoBuf.ProtoEnum(Name=@"ACTIVE", Value=1)]
            ACTIVE = 1
        }



        /// <summary>
        /// Required, so the type is written even when it is 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"continuation_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint continuation_type
        {
            get { return _continuation_type; }
            set { _continuation_type = value; }
        }
        /// <summary>
        /// Omitted when false; a missing field reads back as false.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"equalize", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool equalize
        {
            get { return _equalize; }
            set { _equalize = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TimeBarParameters")]
    public class TimeBarParameters : global::ProtoBuf.IExtensible
    {
        private uint _contract_id;
        private uint _bar_unit;
        private uint _units_number = default(uint);
        private long _from_utc_time;
        private long _to_utc_time = default(long);
        private bool _use_settlements = default(bool);
        /// <summary>
        /// Null by default; a null nested message is not written, so the request then carries no
        /// continuation block.
        /// </summary>
        private ContinuationParameters _continuation_parameters = default(ContinuationParameters);
        private global::ProtoBuf.IExtension __pbn__extensionData;

        /// <summary>
        /// Units run from YEAR (1) down to MIN (8); bar_unit stores the chosen one as uint, so
        /// (uint)BarUnit.HOUR gives 7.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name=@"BarUnit")]
        public enum BarUnit
        {
            [global::ProtoBuf.ProtoEnum(Name=@"YEAR", Value=1)]
            YEAR = 1,
            [global::ProtoBuf.ProtoEnum(Name=@"SEMI_ANNUAL", Value=2)]
            SEMI_ANNUAL = 2,
            [global::ProtoBuf.ProtoEnum(Name=@"QUARTER", Value=3)]
            QUARTER = 3,
            [global::ProtoBuf.ProtoEnum(Name=@"MONTH", Value=4)]
            MONTH = 4,
            [global::ProtoBuf.ProtoEnum(Name=@"WEEK", Value=5)]
            WEEK = 5,
            [global::ProtoBuf.ProtoEnum(Name=@"DAY", Value=6)]
            DAY = 6,
            [global::ProtoBuf.ProtoEnum(Name=@"HOUR", Value=7)]
            HOUR = 7,
            [global::ProtoBuf.ProtoEnum(Name=@"MIN", Value=8)]
            MIN = 8
        }



        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"contract_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint contract_id
        {
            get { return _contract_id; }
            set { _contract_id = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"bar_unit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint bar_unit
        {
            get { return _bar_unit; }
            set { _bar_unit = value; }
        }
        /// <summary>
        /// 0 is the default and is left out of the message, so a reader cannot tell an explicit 0
        /// from an unset count.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"units_number", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint units_number
        {
            get { return _units_number; }
            set { _units_number = value; }
        }
        /// <summary>
        /// ZigZag keeps negative times short; -2 encodes as 3.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"from_utc_time", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        public long from_utc_time
        {
            get { return _from_utc_time; }
            set { _from_utc_time = value; }
        }
        /// <summary>
        /// Optional end time; 0 is omitted, so 0 and unset are the same on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"to_utc_time", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [DefaultValue(default(long))]
        public long to_utc_time
        {
            get { return _to_utc_time; }
            set { _to_utc_time = value; }
        }
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"use_settlements", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool use_settlements
        {
            get { return _use_settlements; }
            set { _use_settlements = value; }
        }
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"continuation_parameters", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public ContinuationParameters continuation_parameters
        {
            get { return _continuation_parameters; }
            set { _continuation_parameters = value; }
        }
        /// <summary>
        /// Gives protobuf-net the store for fields this contract does not declare, created through
        /// the ref only when createIfMissing is true.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TimeBarRequest")]
    public class TimeBarRequest : global::ProtoBuf.IExtensible
    {
        private uint _request_id;
        private TimeBarParameters _time_bar_parameters;
        private uint _request_type = default(uint);
        private global::ProtoBuf.IExtension __pbn__extensionData;

        /// <summary>
        /// GET and DROP share their values with the time-and-sales RequestType, and SUBSCRIBE fills
        /// 2.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name=@"RequestType")]
        public enum RequestType
        {
            [global::ProtoBuf.ProtoEnum(Name=@"GET", Value=1)]
            GET = 1,
            [global::ProtoBuf.ProtoEnum(Name=@"SUBSCRIBE", Value=2)]
            SUBSCRIBE = 2,
            [global::ProtoBuf.ProtoEnum(Name=@"DROP", Value=3)]
            DROP = 3
        }



        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"request_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint request_id
        {
            get { return _request_id; }
            set { _request_id = value; }
        }
        /// <summary>
        /// Left null, the parameters message is not written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"time_bar_parameters", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public TimeBarParameters time_bar_parameters
        {
            get { return _time_bar_parameters; }
            set { _time_bar_parameters = value; }
        }
        /// <summary>
        /// At 0 the field is omitted, and a reader that finds no field 3 keeps 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"request_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint request_type
        {
            get { return _request_type; }
            set { _request_type = value; }
        }
        /// <summary>
        /// Same extension hook as the other contracts: undeclared fields read into this request are
        /// kept and written back out.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing); }
    }
}
