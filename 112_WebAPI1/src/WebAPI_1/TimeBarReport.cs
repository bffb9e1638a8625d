/*
 * Answers a time-bar request as a protobuf-net message. It echoes the request_id, gives a numeric
 * status_code and carries zero or more TimeBar entries. It also carries an up_to_utc_time value
 * and the flags is_report_complete and truncated, plus an optional text_message. The nested
 * StatusCode enum names the numbers that status_code may hold.
 */
using System;
using System.Collections.Generic;

namespace WebAPI_1
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TimeBarReport")]
    public class TimeBarReport : global::ProtoBuf.IExtensible
    {
        private uint _request_id;
        /// <summary>
        /// request_id and status_code are both required, so they are written even when 0. A SUCCESS
        /// status (0) therefore still appears on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"request_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint request_id
        {
            get { return _request_id; }
            set { _request_id = value; }
        }
        private uint _status_code;
        /// <summary>
        /// status_code is a raw uint, not the StatusCode enum, so callers cast it to compare.
        /// Numbers outside the enum pass through unchanged.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"status_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint status_code
        {
            get { return _status_code; }
            set { _status_code = value; }
        }
        /// <summary>
        /// The list has a getter only and is created once. protobuf-net decodes repeated field 3 by
        /// adding each nested TimeBar to this existing list, so decoding into an instance that
        /// already holds bars appends to them. An empty list writes nothing.
        /// </summary>
        private readonly global::System.Collections.Generic.List<TimeBar> _time_bar = new global::System.Collections.Generic.List<TimeBar>();
        [global::ProtoBuf.ProtoMember(3, Name=@"time_bar", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<TimeBar> time_bar
        {
            get { return _time_bar; }
        }

        private long _up_to_utc_time;
        /// <summary>
        /// up_to_utc_time uses TwosComplement rather than the ZigZag used for the TimeBar longs, so
        /// a negative value here costs ten bytes. A value of 0 is omitted.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"up_to_utc_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long up_to_utc_time
        {
            get { return _up_to_utc_time; }
            set { _up_to_utc_time = value; }
        }

        /// <summary>
        /// The field starts as true and DefaultValue(true) matches it, so only false is written. A
        /// message without field 5 decodes as true. The initialiser and the attribute must stay
        /// equal, or a missing field would decode to the wrong value.
        /// </summary>
        private bool _is_report_complete = true;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"is_report_complete", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(true)]
        public bool is_report_complete
        {
            get { return _is_report_complete; }
            set { _is_report_complete = value; }
        }

        private string _text_message = "";
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"text_message", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string text_message
        {
            get { return _text_message; }
            set { _text_message = value; }
        }

        private bool _truncated = false;
        /// <summary>
        /// truncated follows the same rule with false: the initialiser and DefaultValue agree, and
        /// only true goes on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"truncated", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool truncated
        {
            get { return _truncated; }
            set { _truncated = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;

        /// <summary>
        /// The values fall into two numeric groups, 0–4 and 101–108. Codes 102 and 104–108 are
        /// sparse, so a range test such as &gt;= 101 separates the last seven members from the
        /// first five.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name=@"StatusCode")]
        public enum StatusCode
        {
            [global::ProtoBuf.ProtoEnum(Name=@"SUCCESS", Value=0)]
            SUCCESS = 0,
            [global::ProtoBuf.ProtoEnum(Name=@"SUBSCRIBED", Value=1)]
            SUBSCRIBED = 1,
            [global::ProtoBuf.ProtoEnum(Name=@"DROPPED", Value=2)]
            DROPPED = 2,
            [global::ProtoBuf.ProtoEnum(Name=@"UPDATE", Value=3)]
            UPDATE = 3,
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
            [global::ProtoBuf.ProtoEnum(Name=@"INVALID_PARAMS", Value=106)]
            INVALID_PARAMS = 106,
            [global::ProtoBuf.ProtoEnum(Name=@"ACTIVE_REQUESTS_LIMIT_VIOLATION", Value=107)]
            ACTIVE_REQUESTS_LIMIT_VIOLATION = 107,
            [global::ProtoBuf.ProtoEnum(Name=@"SUBSCRIPTION_LIMIT_VIOLATION", Value=108)]
            SUBSCRIPTION_LIMIT_VIOLATION = 108
        }
    }
}
