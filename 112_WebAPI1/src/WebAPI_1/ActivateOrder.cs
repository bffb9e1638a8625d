/*
 * Defines a protobuf-net message that names one existing order by order_id, account_id and
 * orig_cl_order_id, gives it a new cl_order_id, and may add a UTC time. Members map to wire fields
 * by tag number, and fields the contract does not know are kept in extensionData.
 */
using System.Runtime.CompilerServices;
using ProtoBuf;

namespace WebAPI_1
{
    [global::ProtoBuf.ProtoContract(Name = @"ActivateOrder")]
    [global::System.Serializable]
    public class ActivateOrder : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionData;

        /// <summary>
        /// Tags 1 through 4 are required, so every serialization writes them, even when a string is
        /// empty or the id is 0.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"order_id", DataFormat = DataFormat.Default)]
        public string order_id { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// ZigZag encoding turns account_id 1 into varint 2 and -1 into varint 1.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"account_id", DataFormat = DataFormat.ZigZag)]
        public int account_id { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        [ProtoMember(3, IsRequired = true, Name = @"orig_cl_order_id", DataFormat = DataFormat.Default)]
        public string orig_cl_order_id { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        [ProtoMember(4, IsRequired = true, Name = @"cl_order_id", DataFormat = DataFormat.Default)]
        public string cl_order_id { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// Obsolete integer time on tag 5. With a default of 0 it is sent only when nonzero, and it
        /// sits alongside the newer Timestamp on tag 6.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(long))]
        [ProtoMember(5, IsRequired = false, Name = @"when_utc_time", DataFormat = DataFormat.ZigZag)]
        [global::System.Obsolete]
        public long when_utc_time { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }


        /// <summary>
        /// The default is null, so this field is sent only when a Timestamp instance is assigned.
        /// </summary>
        [global::System.ComponentModel.DefaultValue((string)null)]
        [ProtoMember(6, IsRequired = false, Name = @"when_utc_timestamp", DataFormat = DataFormat.Default)]
        public google.protobuf.Timestamp when_utc_timestamp { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// Gives protobuf-net a place for unrecognized fields, created on demand when
        /// createIfMissing is true, so unknown data is written back out on re-serialization.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) =>
            global::ProtoBuf.Extensible.GetExtensionObject(ref extensionData, createIfMissing);
    }
}
