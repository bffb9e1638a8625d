/*
 * One price level of a volume profile as a protobuf-net message. It pairs a ZigZag-encoded signed
 * price with an unsigned volume, and both are required, so both are written even when 0.
 */
using ProtoBuf;
using System;

namespace WebAPI_1
{
    [Serializable, ProtoContract(Name = "VolumeProfileItem")]
    public class VolumeProfileItem : IExtensible
    {
        private int _price;

        [ProtoMember(1, IsRequired = true, Name = "price", DataFormat = DataFormat.ZigZag)]
        public int price
        {
            get { return this._price; }
            set { this._price = value; }
        }

        private ulong _volume;

        [ProtoMember(2, IsRequired = true, Name = "volume", DataFormat = DataFormat.TwosComplement)]
        public ulong volume
        {
            get { return this._volume; }
            set { this._volume = value; }
        }

        private IExtension extensionObject;

        /// <summary>
        /// Extensible.GetExtensionObject lazily creates the extension store in extensionObject when
        /// createIfMissing is true. protobuf-net keeps unrecognised fields there so they survive a
        /// decode and re-encode.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) =>
            Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }
}
