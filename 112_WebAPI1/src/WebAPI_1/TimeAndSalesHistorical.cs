/*
 * Defines protobuf-net message contracts for historical time-and-sales traffic. A
 * TimeAndSalesRequest carries a request id, an optional request type and an optional nested
 * TimeAndSalesParameters. A TimeAndSalesReport answers with the same request id, a result code and
 * a repeated list of Quote messages. Enum-valued fields are declared as uint, so callers cast the
 * nested enum members in and out. Each class keeps wire fields it does not declare in its own
 * extension object, so they are carried through a read and write.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
namespace WebAPI_1
{

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TimeAndSalesParameters")]
    public class TimeAndSalesParameters : global::ProtoBuf.IExtensible
    {
        private uint _contract_id;
        private uint _level;
        private long _from_utc_time;
        private long _to_utc_time;
        private global::ProtoBuf.IExtension __pbn__extensionData;

        /// <summary>
        /// Names the values that go into the uint level field; 2 has no name in this enum.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name=@"Level")]
        public enum Level
        {
            [global::ProtoBuf.ProtoEnum(Name=@"TRADES", Value=1)]
            TRADES = 1,
            [global::ProtoBuf.ProtoEnum(Name=@"TRADES_BBA_VOLUMES", Value=3)]
            TRADES_BBA_VOLUMES = 3
        }



        /// <summary>
        /// Required fields are written even when zero, so a contract id of 0 is still sent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"contract_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint contract_id
        {
            get { return _contract_id; }
            set { _contract_id = value; }
        }
        /// <summary>
        /// Set it as (uint)Level.TRADES_BBA_VOLUMES to get 3; the property itself accepts any uint.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint level
        {
            get { return _level; }
            set { _level = value; }
        }
        /// <summary>
        /// ZigZag maps small negative numbers to small varints (-1 to 1, 1 to 2), so a time before
        /// the epoch stays short instead of taking ten bytes as two's complement would.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"from_utc_time", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        public long from_utc_time
        {
            get { return _from_utc_time; }
            set { _from_utc_time = value; }
        }
        /// <summary>
        /// Optional: with DefaultValue 0 the serializer leaves out a value of 0, so 0 and an unset
        /// end time look the same on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"to_utc_time", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [DefaultValue(default(long))]
        public long to_utc_time
        {
            get { return _to_utc_time; }
            set { _to_utc_time = value; }
        }
        /// <summary>
        /// Hands protobuf-net the per-instance store for undeclared fields; passing the field by
        /// ref lets the library create it on first need when createIfMissing is true.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TimeAndSalesRequest")]
    public class TimeAndSalesRequest : global::ProtoBuf.IExtensible
    {
        private uint _request_id;
        private TimeAndSalesParameters _time_and_sales_parameters;
        private uint _request_type = default(uint);
        private global::ProtoBuf.IExtension __pbn__extensionData;

        /// <summary>
        /// Values stored in request_type as uint; 2 is unnamed here.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name=@"RequestType")]
        public enum RequestType
        {
            [global::ProtoBuf.ProtoEnum(Name=@"GET", Value=1)]
            GET = 1,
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
        /// The nested parameters message is optional; left null, it is not written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"time_and_sales_parameters", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public TimeAndSalesParameters time_and_sales_parameters
        {
            get { return _time_and_sales_parameters; }
            set { _time_and_sales_parameters = value; }
        }
        /// <summary>
        /// Left at 0, the request type is omitted, and a reader that finds no field 3 keeps 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"request_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint request_type
        {
            get { return _request_type; }
            set { _request_type = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TimeAndSalesReport")]
    public class TimeAndSalesReport : global::ProtoBuf.IExtensible
    {
        private uint _request_id;
        private uint _result_code;
        /// <summary>
        /// The list is created once and never replaced; protobuf-net appends each repeated quote
        /// entry to it while reading, so merging into an existing report adds to the quotes already
        /// there.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Quote> _quote = new global::System.Collections.Generic.List<Quote>();
        private long _up_to_utc_time = default(long);
        /// <summary>
        /// Initializer and DefaultValue agree on true, so only false goes on the wire and a missing
        /// field reads back as true.
        /// </summary>
        private bool _is_report_complete = true;
        private string _text_message = "";
        private bool _truncated = default(bool);
        private global::ProtoBuf.IExtension __pbn__extensionData;

        /// <summary>
        /// result_code carries these values as uint, for example 0 for SUCCESS and 101 for FAILURE.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name=@"ResultCode")]
        public enum ResultCode
        {
            [global::ProtoBuf.ProtoEnum(Name=@"SUCCESS", Value=0)]
            SUCCESS = 0,
            [global::ProtoBuf.ProtoEnum(Name=@"DROPPED", Value=2)]
            DROPPED = 2,
            [global::ProtoBuf.ProtoEnum(Name=@"DISCONNECTED", Value=4)]
            DISCONNECTED = 4,
            [global::ProtoBuf.ProtoEnum(Name=@"FAILURE", Value=101)]
            FAILURE = 101,
            [global::ProtoBuf.ProtoEnum(Name=@"ACCESS_DENIED", Value=103)]
            ACCESS_DENIED = 103,
            [global::ProtoBuf.ProtoEnum(Name=@"NOT_FOUND", Value=104)]
            NOT_FOUND = 104,
            [global::ProtoBuf.ProtoEnum(Name=@"OUTSIDE_ALLOWED_RANGE", Value=105)]
            OUTSIDE_ALLOWED_RANGE = 105,
            [global::ProtoBuf.ProtoEnum(Name=@"ACTIVE_REQUESTS_LIMIT_VIOLATION", Value=106)]
            ACTIVE_REQUESTS_LIMIT_VIOLATION = 106
        }



        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"request_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint request_id
        {
            get { return _request_id; }
            set { _request_id = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"result_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint result_code
        {
            get { return _result_code; }
            set { _result_code = value; }
        }
        /// <summary>
        /// Has no setter: callers fill the report by adding to the returned list.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, Name=@"quote", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Quote> quote
        {
            get { return _quote; }
        }

        /// <summary>
        /// Unlike the request times, this one uses two's complement, so a negative value takes ten
        /// bytes; a reader must decode field 4 with the same format.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"up_to_utc_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long up_to_utc_time
        {
            get { return _up_to_utc_time; }
            set { _up_to_utc_time = value; }
        }
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"is_report_complete", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(true)]
        public bool is_report_complete
        {
            get { return _is_report_complete; }
            set { _is_report_complete = value; }
        }
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"text_message", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string text_message
        {
            get { return _text_message; }
            set { _text_message = value; }
        }
        /// <summary>
        /// Omitted when false; a missing field reads back as false.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"truncated", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool truncated
        {
            get { return _truncated; }
            set { _truncated = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing); }
    }
}
