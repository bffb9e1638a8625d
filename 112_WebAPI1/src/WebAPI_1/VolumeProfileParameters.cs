/*
 * Names the contract and the optional UTC time window for a volume profile request.
 * VolumeProfileRequest embeds it as field 2.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace WebAPI_1
{
    [Serializable, ProtoContract(Name = "VolumeProfileParameters")]
    public class VolumeProfileParameters : IExtensible
    {
        private uint _contract_id;

        /// <summary>
        /// contract_id is required and is written even when 0.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = "contract_id", DataFormat = DataFormat.TwosComplement)]
        public uint contract_id
        {
            get { return this._contract_id; }
            set { this._contract_id = value; }
        }

        private long _start_utc_time;

        /// <summary>
        /// The start and end times are ZigZag-encoded signed values. For example, -5 encodes as 9
        /// and 5 as 10. A value of 0 matches DefaultValue(0L) and is not written, so a zero bound
        /// and an absent bound decode the same way.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = "start_utc_time", DataFormat = DataFormat.ZigZag), DefaultValue(0L)]
        public long start_utc_time
        {
            get { return this._start_utc_time; }
            set { this._start_utc_time = value; }
        }

        private long _end_utc_time;

        [ProtoMember(3, IsRequired = false, Name = "end_utc_time", DataFormat = DataFormat.ZigZag), DefaultValue(0L)]
        public long end_utc_time
        {
            get { return this._end_utc_time; }
            set { this._end_utc_time = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) =>
            Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }
}
