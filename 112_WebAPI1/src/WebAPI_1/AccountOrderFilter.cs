/*
 * Defines a protobuf-net message of six scalar fields that selects orders for one account, and
 * CancelAllOrders carries a list of these as nested messages. Each property is tied to a wire
 * field by its ProtoMember tag, and extensionData holds any incoming fields that the contract does
 * not declare.
 */
using System.Runtime.CompilerServices;
using ProtoBuf;

namespace WebAPI_1
{
    [global::ProtoBuf.ProtoContract(Name = @"AccountOrderFilter")]
    [global::System.Serializable]
    public class AccountOrderFilter : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionData;

        /// <summary>
        /// Required, so tag 1 is written even when account_id is 0. ZigZag keeps small negatives
        /// short, so -1 encodes as varint 1 instead of ten bytes.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"account_id", DataFormat = DataFormat.ZigZag)]
        public int account_id { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// The declared default is true, so mine is omitted when true and written only when false.
        /// The auto-property itself starts at false, so a new filter sends false unless mine is
        /// set.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(true)]
        [ProtoMember(2, IsRequired = false, Name = @"mine", DataFormat = DataFormat.Default)]
        public bool mine { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        [ProtoMember(3, IsRequired = false, Name = @"suspended", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool suspended { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// Zero is the declared default for side, contract_id and the two bools, so a zero or false
        /// value is left off the wire.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = @"side", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public uint side { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        [ProtoMember(5, IsRequired = false, Name = @"contract_id", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public uint contract_id { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        [global::System.ComponentModel.DefaultValue(default(bool))]
        [ProtoMember(6, IsRequired = false, Name = @"current_day_only", DataFormat = DataFormat.Default)]
        public bool current_day_only { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// Hands protobuf-net the store for unknown fields, creating it on first use when
        /// createIfMissing is true, so such fields survive a read followed by a re-write.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) =>
            global::ProtoBuf.Extensible.GetExtensionObject(ref extensionData, createIfMissing);
    }
}
