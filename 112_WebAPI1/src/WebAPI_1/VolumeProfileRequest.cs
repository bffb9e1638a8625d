/*
 * A volume profile request as a protobuf-net message. It carries a required request_id, optional
 * VolumeProfileParameters and a numeric request_type. The nested RequestType enum names the
 * numbers that request_type may hold, and VolumeProfileReport answers the request with the same
 * request_id.
 */
using System;

namespace WebAPI_1
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"VolumeProfileRequest")]
    public class VolumeProfileRequest : global::ProtoBuf.IExtensible
    {
        private uint _request_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"request_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint request_id
        {
            get { return _request_id; }
            set { _request_id = value; }
        }
        /// <summary>
        /// The parameters object starts as null, and DefaultValue(null) means field 2 is written
        /// only when it is set. When a message lacks field 2, the property stays null after
        /// decoding.
        /// </summary>
        private VolumeProfileParameters _volume_profile_parameters = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"volume_profile_parameters", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public VolumeProfileParameters volume_profile_parameters
        {
            get { return _volume_profile_parameters; }
            set { _volume_profile_parameters = value; }
        }
        private uint _request_type;
        /// <summary>
        /// request_type defaults to 0, which matches no RequestType member (GET is 1, DROP is 3).
        /// Because 0 is also the DefaultValue, a request whose type is never set sends no field 3.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"request_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint request_type
        {
            get { return _request_type; }
            set { _request_type = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;

        [global::ProtoBuf.ProtoContract(Name=@"RequestType")]
        public enum RequestType
        {
            [global::ProtoBuf.ProtoEnum(Name=@"GET", Value=1)]
            GET = 1,

            [global::ProtoBuf.ProtoEnum(Name=@"DROP", Value=3)]
            DROP = 3
        }
    }
}
