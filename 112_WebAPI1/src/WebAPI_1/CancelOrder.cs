/*
 * Defines a protobuf-net message that identifies one order by order_id, account_id and
 * orig_cl_order_id, supplies a cl_order_id, and optionally a UTC time. Its fields, tags and
 * formats match ActivateOrder one for one, so on the wire the two differ only in which message
 * type the bytes are read as.
 */
using System.Runtime.CompilerServices;
using ProtoBuf;

namespace WebAPI_1
{
    [global::ProtoBuf.ProtoContract(Name = @"CancelOrder")]
    [global::System.Serializable]
    public class CancelOrder : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionData;

        [ProtoMember(1, IsRequired = true, Name = @"order_id", DataFormat = DataFormat.Default)]
        public string order_id { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// Required ZigZag int, written even when 0. For example, -2 becomes varint 3.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"account_id", DataFormat = DataFormat.ZigZag)]
        public int account_id { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        [ProtoMember(3, IsRequired = true, Name = @"orig_cl_order_id", DataFormat = DataFormat.Default)]
        public string orig_cl_order_id { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// Because tags 1 to 4 are required, every serialized CancelOrder carries all four,
        /// whatever their values.
        /// </summary>
        [ProtoMember(4, IsRequired = true, Name = @"cl_order_id", DataFormat = DataFormat.Default)]
        public string cl_order_id { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// Obsolete integer time on tag 5, omitted at 0. The Timestamp on tag 6 is its replacement.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(long))]
        [ProtoMember(5, IsRequired = false, Name = @"when_utc_time", DataFormat = DataFormat.ZigZag)]
        [global::System.Obsolete]
        public long when_utc_time { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }


        /// <summary>
        /// A null Timestamp is the default, so nothing is written for tag 6 until one is assigned.
        /// </summary>
        [global::System.ComponentModel.DefaultValue((string)null)]
        [ProtoMember(6, IsRequired = false, Name = @"when_utc_timestamp", DataFormat = DataFormat.Default)]
        public google.protobuf.Timestamp when_utc_timestamp { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// Stores fields read off the wire that this contract lacks, created when createIfMissing
        /// is true, so they are kept across a round trip.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) =>
            global::ProtoBuf.Extensible.GetExtensionObject(ref extensionData, createIfMissing);
    }
}
