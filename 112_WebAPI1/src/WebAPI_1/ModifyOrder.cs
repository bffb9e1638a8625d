/*
 * Defines a protobuf-net message that names one order by the same four required fields as
 * CancelOrder, then lists optional changes: quantities, limit and stop prices, activation and
 * suspension times with flags to remove them, a duration, and good-thru values. Each obsolete
 * integer time has a Timestamp twin on tags 18 to 21, declared next to it, so tag numbers do not
 * follow declaration order. Optional members default to zero, false or null and are left off the
 * wire at those values, so a zero quantity or price is not sent.
 */
using System.Runtime.CompilerServices;
using ProtoBuf;

namespace WebAPI_1
{
    [global::ProtoBuf.ProtoContract(Name = @"ModifyOrder")]
    [global::System.Serializable]
    public class ModifyOrder : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionData;

        /// <summary>
        /// Tags 1 to 4 are required and are written on every serialization, whatever their values.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"order_id", DataFormat = DataFormat.Default)]
        public string order_id { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        [ProtoMember(2, IsRequired = true, Name = @"account_id", DataFormat = DataFormat.ZigZag)]
        public int account_id { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        [ProtoMember(3, IsRequired = true, Name = @"orig_cl_order_id", DataFormat = DataFormat.Default)]
        public string orig_cl_order_id { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        [ProtoMember(4, IsRequired = true, Name = @"cl_order_id", DataFormat = DataFormat.Default)]
        public string cl_order_id { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// Obsolete integer time on tag 5. It is replaced by the Timestamp on tag 18.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(long))]
        [ProtoMember(5, IsRequired = false, Name = @"when_utc_time", DataFormat = DataFormat.ZigZag)]
        [global::System.Obsolete]
        public long when_utc_time { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }


        /// <summary>
        /// Uses tag 18 rather than 6, since tag 6 already holds qty. A null value leaves it out.
        /// </summary>
        [global::System.ComponentModel.DefaultValue((string)null)]
        [ProtoMember(18, IsRequired = false, Name = @"when_utc_timestamp", DataFormat = DataFormat.Default)]
        public google.protobuf.Timestamp when_utc_timestamp { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }


        /// <summary>
        /// Unsigned quantities use plain varints. A qty of 0 equals the default and is omitted, as
        /// are visible_qty and min_visible_qty at 0.
        /// </summary>
        [ProtoMember(6, IsRequired = false, Name = @"qty", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public uint qty { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        [ProtoMember(7, IsRequired = false, Name = @"visible_qty", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public uint visible_qty { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        [ProtoMember(8, IsRequired = false, Name = @"min_visible_qty", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public uint min_visible_qty { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// Signed prices use ZigZag, so -3 becomes varint 5 and 3 becomes 6. A price of 0 is
        /// omitted.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(long))]
        [ProtoMember(9, IsRequired = false, Name = @"limit_price", DataFormat = DataFormat.ZigZag)]
        public long limit_price { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        [ProtoMember(10, IsRequired = false, Name = @"stop_price", DataFormat = DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long stop_price { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// Obsolete activation time on tag 11, superseded by the Timestamp on tag 19. Its default
        /// (long)0 is the same zero used elsewhere.
        /// </summary>
        [global::System.ComponentModel.DefaultValue((long)0)]
        [ProtoMember(11, IsRequired = false, Name = @"activation_utc_time", DataFormat = DataFormat.ZigZag)]
        [global::System.Obsolete]
        public long activation_utc_time { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }


        [global::System.ComponentModel.DefaultValue((string)null)]
        [ProtoMember(19, IsRequired = false, Name = @"activation_utc_timestamp", DataFormat = DataFormat.Default)]
        public google.protobuf.Timestamp activation_utc_timestamp { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// The default is false, so this flag is written only when set to true. The same holds for
        /// remove_suspension_utc_time on tag 14.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(bool))]
        [ProtoMember(12, IsRequired = false, Name = @"remove_activation_time", DataFormat = DataFormat.Default)]
        public bool remove_activation_time { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// Obsolete suspension time on tag 13, paired with the Timestamp on tag 20.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(long))]
        [ProtoMember(13, IsRequired = false, Name = @"suspension_utc_time", DataFormat = DataFormat.ZigZag)]
        [global::System.Obsolete]
        public long suspension_utc_time { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }


        [global::System.ComponentModel.DefaultValue((string)null)]
        [ProtoMember(20, IsRequired = false, Name = @"suspension_utc_timestamp", DataFormat = DataFormat.Default)]
        public google.protobuf.Timestamp suspension_utc_timestamp { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }


        [global::System.ComponentModel.DefaultValue(default(bool))]
        [ProtoMember(14, IsRequired = false, Name = @"remove_suspension_utc_time", DataFormat = DataFormat.Default)]
        public bool remove_suspension_utc_time { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// duration is a uint varint on tag 15 and is omitted when 0.
        /// </summary>
        [ProtoMember(15, IsRequired = false, Name = @"duration", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public uint duration { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// good_thru_date is a signed ZigZag long. Unlike the time fields around it, it is not
        /// obsolete and has no Timestamp twin.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(long))]
        [ProtoMember(16, IsRequired = false, Name = @"good_thru_date", DataFormat = DataFormat.ZigZag)]
        public long good_thru_date { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// Obsolete good-thru time on tag 17, replaced by the Timestamp on tag 21.
        /// </summary>
        [ProtoMember(17, IsRequired = false, Name = @"good_thru_utc_time", DataFormat = DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        [global::System.Obsolete]
        public long good_thru_utc_time { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }


        /// <summary>
        /// The highest tag in the message. Like the other three Timestamps, it is left out while
        /// null.
        /// </summary>
        [global::System.ComponentModel.DefaultValue((string)null)]
        [ProtoMember(21, IsRequired = false, Name = @"good_thru_utc_timestamp", DataFormat = DataFormat.Default)]
        public google.protobuf.Timestamp good_thru_utc_timestamp { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// Keeps fields that this contract does not declare, created on demand when createIfMissing
        /// is true, so they are written back on re-serialization.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) =>
            global::ProtoBuf.Extensible.GetExtensionObject(ref extensionData, createIfMissing);
    }
}
