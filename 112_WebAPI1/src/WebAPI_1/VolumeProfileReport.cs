/*
 * Answers a VolumeProfileRequest with the echoed request_id, a numeric result_code and a list of
 * VolumeProfileItem price levels. It also carries up_to_utc_time, an optional text_message and a
 * truncated flag. The layout follows TimeBarReport, but there is no is_report_complete field, so
 * text_message and truncated move to fields 5 and 6. The nested ResultCode enum uses its own
 * numbering.
 */
using System;
using System.Collections.Generic;

namespace WebAPI_1
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"VolumeProfileReport")]
    public class VolumeProfileReport : global::ProtoBuf.IExtensible
    {
        private uint _request_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"request_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint request_id
        {
            get { return _request_id; }
            set { _request_id = value; }
        }
        private uint _result_code;
        /// <summary>
        /// result_code is a raw uint that callers cast to ResultCode. As a required field it is
        /// written even when it is SUCCESS (0).
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"result_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint result_code
        {
            get { return _result_code; }
            set { _result_code = value; }
        }
        /// <summary>
        /// protobuf-net fills this getter-only list by appending each decoded item. Decoding into
        /// an instance that already holds items keeps the old entries in front of the new ones.
        /// </summary>
        private readonly global::System.Collections.Generic.List<VolumeProfileItem> _volume_profile_items = new global::System.Collections.Generic.List<VolumeProfileItem>();
        [global::ProtoBuf.ProtoMember(3, Name=@"volume_profile_items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<VolumeProfileItem> volume_profile_items
        {
            get { return _volume_profile_items; }
        }

        private long _up_to_utc_time;
        /// <summary>
        /// This value is TwosComplement-encoded, so a negative value takes ten bytes. A value of 0
        /// is omitted on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"up_to_utc_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long up_to_utc_time
        {
            get { return _up_to_utc_time; }
            set { _up_to_utc_time = value; }
        }

        private string _text_message = "";
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"text_message", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string text_message
        {
            get { return _text_message; }
            set { _text_message = value; }
        }

        private bool _truncated = false;
        /// <summary>
        /// The false initialiser matches DefaultValue, so only true is written, and a missing field
        /// decodes as false.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"truncated", DataFormat = global::ProtoBuf.DataFormat.Default)]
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
        /// These numbers do not line up with TimeBarReport.StatusCode. Here 106 means
        /// ACTIVE_REQUESTS_LIMIT_VIOLATION, while there 106 is INVALID_PARAMS and 107 is the limit
        /// violation. Values 1 and 3 have no member here, so codes must be read against the enum of
        /// the report they came from.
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
    }
}
