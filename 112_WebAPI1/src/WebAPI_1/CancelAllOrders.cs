/*
 * Defines a protobuf-net message whose fields are all optional: a time given either as an obsolete
 * integer or as a Timestamp, a cl_order_id, and a list of AccountOrderFilter messages. Declaration
 * order differs from tag order, so only the tags tie each member to the wire.
 */
using System.Runtime.CompilerServices;
using ProtoBuf;

namespace WebAPI_1
{
    [global::ProtoBuf.ProtoContract(Name = @"CancelAllOrders")]
    [global::System.Serializable]
    public class CancelAllOrders : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionData;

        [global::System.ComponentModel.DefaultValue(default(long))]
        [ProtoMember(1, IsRequired = false, Name = @"when_utc_time", DataFormat = DataFormat.ZigZag)]
        [global::System.Obsolete]
        public long when_utc_time { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }


        /// <summary>
        /// Tag 4, although declared second. A null value leaves it out.
        /// </summary>
        [global::System.ComponentModel.DefaultValue((string)null)]
        [ProtoMember(4, IsRequired = false, Name = @"when_utc_timestamp", DataFormat = DataFormat.Default)]
        public google.protobuf.Timestamp when_utc_timestamp { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }


        /// <summary>
        /// Both null and "" are left off the wire: null because protobuf-net skips null strings,
        /// and "" because it is the declared default.
        /// </summary>
        [global::System.ComponentModel.DefaultValue("")]
        [ProtoMember(2, IsRequired = false, Name = @"cl_order_id", DataFormat = DataFormat.Default)]
        public string cl_order_id { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }


        /// <summary>
        /// Created once and held read-only, so account_order_filter is never null. Callers add
        /// filters to it, and an empty list writes no tag 3 entries.
        /// </summary>
        private readonly global::System.Collections.Generic.List<AccountOrderFilter> __pbn__account_order_filter = new global::System.Collections.Generic.List<AccountOrderFilter>();

        /// <summary>
        /// Repeated tag 3: each element is written as its own nested message, in list order.
        /// </summary>
        [ProtoMember(3, Name = @"account_order_filter", DataFormat = DataFormat.Default)]
        public global::System.Collections.Generic.List<AccountOrderFilter> account_order_filter => __pbn__account_order_filter;

        [MethodImpl(MethodImplOptions.NoInlining)]
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) =>
            global::ProtoBuf.Extensible.GetExtensionObject(ref extensionData, createIfMissing);
    }
}
