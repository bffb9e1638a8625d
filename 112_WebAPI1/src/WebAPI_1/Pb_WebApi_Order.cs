/*
 * Declares protobuf-net message contracts for trades, strategy leg fills, synthetic hangs,
 * compound order trees and strategy order parameters; the serializer reads and writes each
 * property under the field number in its ProtoMember attribute. Required members are written even
 * when they hold their type's default. Optional members pair a DefaultValue attribute with a
 * matching field initializer, so a value equal to that default is left off the wire. Each class
 * keeps unknown fields in a private extension object through IExtensible. CompoundOrderStructure
 * and CompoundOrderStructureEntry refer to each other and so form a recursive tree.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace WebAPI_1
{

    /// <summary>
    /// The contract name is the message name on the wire. Serializable also lets the runtime's own
    /// formatters copy instances, backing fields included.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"Trade")]
    [global::System.Serializable]
    public class Trade : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Wire identity comes from the field number, not the property name or its position in the
        /// class. Renumbering a member breaks reading data written earlier. Reusing a number breaks
        /// it too.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="trade_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string trade_id
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get { return __pbn__trade_id; }
            [global::System.Diagnostics.DebuggerNonUserCode]
            set { __pbn__trade_id = value; }
        }
        private string __pbn__trade_id;

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="contract_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint contract_id
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get { return __pbn__contract_id; }
            [global::System.Diagnostics.DebuggerNonUserCode]
            set { __pbn__contract_id = value; }
        }
        private uint __pbn__contract_id;

        /// <summary>
        /// ZigZag encoding maps signed values so that small magnitudes stay short: 0 becomes 0, -1
        /// becomes 1, 1 becomes 2 and -3 becomes 5. A negative long therefore takes one byte rather
        /// than the ten a plain varint would need.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="statement_date", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        public long statement_date
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get { return __pbn__statement_date; }
            [global::System.Diagnostics.DebuggerNonUserCode]
            set { __pbn__statement_date = value; }
        }
        private long __pbn__statement_date;

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="trade_utc_time", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        [global::System.Obsolete]
        public long trade_utc_time
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get { return __pbn__trade_utc_time; }
            [global::System.Diagnostics.DebuggerNonUserCode]
            set { __pbn__trade_utc_time = value; }
        }
        private long __pbn__trade_utc_time = default(long);

        /// <summary>
        /// Field 12 is declared among lower-numbered fields, but declaration order has no effect on
        /// encoding. The nested Timestamp is written as a length-delimited sub-message. A null
        /// reference holds no message to write.
        /// </summary>
        [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name="trade_utc_timestamp", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::google.protobuf.Timestamp trade_utc_timestamp
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get { return __pbn__trade_utc_timestamp; }
            [global::System.Diagnostics.DebuggerNonUserCode]
            set { __pbn__trade_utc_timestamp = value; }
        }
        private global::google.protobuf.Timestamp __pbn__trade_utc_timestamp;

        /// <summary>
        /// Like statement_date, this long uses ZigZag, so negative values encode compactly.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name="trade_date", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        public long trade_date
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get { return __pbn__trade_date; }
            [global::System.Diagnostics.DebuggerNonUserCode]
            set { __pbn__trade_date = value; }
        }
        private long __pbn__trade_date;

        /// <summary>
        /// The price is carried as a ZigZag long, while price_correct (field 13) carries a double.
        /// Code that reads prices must pick the member that matches its source.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name="price", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        public long price
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get { return __pbn__price; }
            [global::System.Diagnostics.DebuggerNonUserCode]
            set { __pbn__price = value; }
        }
        private long __pbn__price;

        [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name="price_correct", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public double price_correct
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get { return __pbn__price_correct; }
            [global::System.Diagnostics.DebuggerNonUserCode]
            set { __pbn__price_correct = value; }
        }
        private double __pbn__price_correct;

        /// <summary>
        /// Unsigned members use TwosComplement, which is a plain varint. Values 0 to 127 fit in one
        /// byte, and 300 takes two.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name="side", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint side
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get { return __pbn__side; }
            [global::System.Diagnostics.DebuggerNonUserCode]
            set { __pbn__side = value; }
        }
        private uint __pbn__side;

        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name="qty", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint qty
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get { return __pbn__qty; }
            [global::System.Diagnostics.DebuggerNonUserCode]
            set { __pbn__qty = value; }
        }
        private uint __pbn__qty;

        /// <summary>
        /// The initializer and DefaultValue are both the empty string, so an empty counterparty is
        /// omitted when writing. A message that lacks field 9 leaves the property as "" rather than
        /// null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name="trade_counterparty", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string trade_counterparty
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get { return __pbn__trade_counterparty; }
            [global::System.Diagnostics.DebuggerNonUserCode]
            set { __pbn__trade_counterparty = value; }
        }
        private string __pbn__trade_counterparty = "";

        /// <summary>
        /// An optional bool with default false is written only when true.
        /// </summary>
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name="is_aggressive", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool is_aggressive
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get { return __pbn__is_aggressive; }
            [global::System.Diagnostics.DebuggerNonUserCode]
            set { __pbn__is_aggressive = value; }
        }
        private bool __pbn__is_aggressive = default(bool);

        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name="leg_execution_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string leg_execution_id
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get { return __pbn__leg_execution_id; }
            [global::System.Diagnostics.DebuggerNonUserCode]
            set { __pbn__leg_execution_id = value; }
        }
        private string __pbn__leg_execution_id = "";

        /// <summary>
        /// Trade uses field numbers 1 to 15 only. Each key therefore fits in one byte: for field 15
        /// as a varint the key is (15 &lt;&lt; 3) | 0 = 120, which is below 128.
        /// </summary>
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name="open_close_effect", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint open_close_effect
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get { return __pbn__open_close_effect; }
            [global::System.Diagnostics.DebuggerNonUserCode]
            set { __pbn__open_close_effect = value; }
        }
        private uint __pbn__open_close_effect = default(uint);

        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name="speculation_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint speculation_type
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get { return __pbn__speculation_type; }
            [global::System.Diagnostics.DebuggerNonUserCode]
            set { __pbn__speculation_type = value; }
        }
        private uint __pbn__speculation_type = default(uint);
        /// <summary>
        /// This field holds fields that were read but match no declared member. They are kept so
        /// that a message that is read and then written again still contains them.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Passing createIfMissing as true lets the helper create the storage through the ref field
        /// on first use. Otherwise the current value is returned unchanged, which may be null until
        /// an unknown field has been stored.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// In this message qty is a double. In Trade, qty is a uint.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"StrategyLegFill")]
    [global::System.Serializable]
    public class StrategyLegFill : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Both identifier strings are required and start as null. Callers must assign them before
        /// serializing.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="leg_order_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string leg_order_id
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get { return __pbn__leg_order_id; }
            [global::System.Diagnostics.DebuggerNonUserCode]
            set { __pbn__leg_order_id = value; }
        }
        private string __pbn__leg_order_id;

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="leg_execution_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string leg_execution_id
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get { return __pbn__leg_execution_id; }
            [global::System.Diagnostics.DebuggerNonUserCode]
            set { __pbn__leg_execution_id = value; }
        }
        private string __pbn__leg_execution_id;

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="qty", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public double qty
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get { return __pbn__qty; }
            [global::System.Diagnostics.DebuggerNonUserCode]
            set { __pbn__qty = value; }
        }
        private double __pbn__qty;
        private global::ProtoBuf.IExtension extensionObject;
        [global::System.Diagnostics.DebuggerNonUserCode]
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// hang_id is a signed int with ZigZag encoding, while hung_qty is an unsigned varint. order_id
    /// is a repeated string field.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"SyntheticHang")]
    [global::System.Serializable]
    public class SyntheticHang : global::ProtoBuf.IExtensible
    {
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="hang_id", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        public int hang_id
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get { return __pbn__hang_id; }
            [global::System.Diagnostics.DebuggerNonUserCode]
            set { __pbn__hang_id = value; }
        }
        private int __pbn__hang_id;

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="hung_qty", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint hung_qty
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get { return __pbn__hung_qty; }
            [global::System.Diagnostics.DebuggerNonUserCode]
            set { __pbn__hung_qty = value; }
        }
        private uint __pbn__hung_qty;

        /// <summary>
        /// The list is readonly and created with the instance, so order_id never returns null.
        /// Deserialization appends decoded items to this existing list instead of replacing it.
        /// </summary>
        private readonly global::System.Collections.Generic.List<string> _order_id = new global::System.Collections.Generic.List<string>();
        /// <summary>
        /// A repeated field has no IsRequired flag. An empty list writes nothing, and each string
        /// is written as its own field-3 entry in list order.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, Name="order_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<string> order_id
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get { return _order_id; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        [global::System.Diagnostics.DebuggerNonUserCode]
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// A structure holds a list of entries, and each entry may hold another CompoundOrderStructure.
    /// This nesting lets compound orders form trees of any depth.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"CompoundOrderStructure")]
    [global::System.Serializable]
    public class CompoundOrderStructure : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// type is required, so it is written even when it is 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint type
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get { return __pbn__type; }
            [global::System.Diagnostics.DebuggerNonUserCode]
            set { __pbn__type = value; }
        }
        private uint __pbn__type;

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="cl_compound_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string cl_compound_id
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get { return __pbn__cl_compound_id; }
            [global::System.Diagnostics.DebuggerNonUserCode]
            set { __pbn__cl_compound_id = value; }
        }
        private string __pbn__cl_compound_id;

        /// <summary>
        /// Entries keep their list order through serialization, so index positions survive a round
        /// trip.
        /// </summary>
        private readonly global::System.Collections.Generic.List<CompoundOrderStructureEntry> _compound_order_entry = new global::System.Collections.Generic.List<CompoundOrderStructureEntry>();
        [global::ProtoBuf.ProtoMember(3, Name="compound_order_entry", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<CompoundOrderStructureEntry> compound_order_entry
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get { return _compound_order_entry; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        [global::System.Diagnostics.DebuggerNonUserCode]
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// An entry is expected to carry either a chain_order_id or a nested compound_order_structure.
    /// The code does not enforce this: both members are optional and may be set together or left
    /// empty.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"CompoundOrderStructureEntry")]
    [global::System.Serializable]
    public class CompoundOrderStructureEntry : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// An empty string matches the default and is not written, so an absent id reads back as
        /// "".
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="chain_order_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string chain_order_id
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get { return __pbn__chain_order_id; }
            [global::System.Diagnostics.DebuggerNonUserCode]
            set { __pbn__chain_order_id = value; }
        }
        private string __pbn__chain_order_id = "";

        /// <summary>
        /// This is a plain auto-property with DefaultValue null. A null structure is not written,
        /// and the nested structure is written as a length-delimited sub-message. Building a cycle
        /// of structures would make serialization recurse without end.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="compound_order_structure", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CompoundOrderStructure compound_order_structure { get; set; }
        private global::ProtoBuf.IExtension extensionObject;
        [global::System.Diagnostics.DebuggerNonUserCode]
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Only node_index is required. The other three members are optional and are omitted when they
    /// equal zero.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"StrategyOrderLegParameters")]
    [global::System.Serializable]
    public class StrategyOrderLegParameters : global::ProtoBuf.IExtensible
    {
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="node_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint node_index
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get { return __pbn__node_index; }
            [global::System.Diagnostics.DebuggerNonUserCode]
            set { __pbn__node_index = value; }
        }
        private uint __pbn__node_index;

        /// <summary>
        /// account_id is signed and ZigZag-encoded. A value of 0 is the default and is not sent, so
        /// a zero account cannot be told apart from an absent one on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="account_id", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int account_id
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get { return __pbn__account_id; }
            [global::System.Diagnostics.DebuggerNonUserCode]
            set { __pbn__account_id = value; }
        }
        private int __pbn__account_id = default(int);

        /// <summary>
        /// open_close_instruction and speculation_type are unsigned varints. A value of 0 is not
        /// serialized and reads back as 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="open_close_instruction", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint open_close_instruction
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get { return __pbn__open_close_instruction; }
            [global::System.Diagnostics.DebuggerNonUserCode]
            set { __pbn__open_close_instruction = value; }
        }
        private uint __pbn__open_close_instruction = default(uint);

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="speculation_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint speculation_type
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get { return __pbn__speculation_type; }
            [global::System.Diagnostics.DebuggerNonUserCode]
            set { __pbn__speculation_type = value; }
        }
        private uint __pbn__speculation_type = default(uint);
        private global::ProtoBuf.IExtension extensionObject;
        [global::System.Diagnostics.DebuggerNonUserCode]
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// node_index is required and so is always written. replenish_on_primary_fill is optional.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"StrategyMarketOrderParameters")]
    [global::System.Serializable]
    public class StrategyMarketOrderParameters : global::ProtoBuf.IExtensible
    {
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="node_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint node_index
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get { return __pbn__node_index; }
            [global::System.Diagnostics.DebuggerNonUserCode]
            set { __pbn__node_index = value; }
        }
        private uint __pbn__node_index;

        /// <summary>
        /// The flag defaults to false and is written only when set to true. An absent field reads
        /// back as false.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="replenish_on_primary_fill", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool replenish_on_primary_fill
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get { return __pbn__replenish_on_primary_fill; }
            [global::System.Diagnostics.DebuggerNonUserCode]
            set { __pbn__replenish_on_primary_fill = value; }
        }
        private bool __pbn__replenish_on_primary_fill = default(bool);
        private global::ProtoBuf.IExtension extensionObject;
        [global::System.Diagnostics.DebuggerNonUserCode]
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
