/*
 * Defines protobuf-net message contracts for strategy order parameters and for position reports. A
 * PositionStatus holds lists of OpenPosition and PurchaseAndSalesGroup entries, and each group
 * holds MatchedTrade entries, so a whole report is read or written as one nested tree. The classes
 * hold no logic: protobuf-net maps each property to the numeric tag in its ProtoMember attribute,
 * and that tag, not declaration order or property name, identifies the field on the wire. Each
 * class keeps an extension object so that fields it does not know survive a read-and-write round
 * trip. Collections are get-only lists that the serializer and callers fill by adding items.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace WebAPI_1
{
  /// <summary>
  /// Parameters for one aggregation node of a strategy. node_index and overfill_mode are required
  /// scalars, price_shifting is an optional nested message and pattern_legs is a repeated one.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"StrategyAggregationParameters")]
  public class StrategyAggregationParameters : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// protobuf-net builds instances through a parameterless constructor while reading, and the
    /// same holds for the other classes here.
    /// </summary>
    public StrategyAggregationParameters() {}
    
    private uint _node_index;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"node_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint node_index
    {
      get { return _node_index; }
      set { _node_index = value; }
    }
    /// <summary>
    /// Kept as a raw uint rather than the nested AggrOverfillMode enum, so any number reads and
    /// writes without a check. Compare by casting: (AggrOverfillMode)overfill_mode ==
    /// AggrOverfillMode.ACCEPT_OVERFILL holds for 2. A new instance holds 0, which matches no enum
    /// member, and because the field is required that 0 is written out if it is never set.
    /// </summary>
    private uint _overfill_mode;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"overfill_mode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint overfill_mode
    {
      get { return _overfill_mode; }
      set { _overfill_mode = value; }
    }
    /// <summary>
    /// Null by default. With IsRequired false and DefaultValue null, protobuf-net skips the field
    /// while it stays null, and a message without tag 3 leaves it null after reading.
    /// </summary>
    private PriceShifting _price_shifting = default(PriceShifting);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"price_shifting", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public PriceShifting price_shifting
    {
      get { return _price_shifting; }
      set { _price_shifting = value; }
    }
    /// <summary>
    /// Get-only, so the list cannot be replaced: callers add legs to it, and protobuf-net appends
    /// each decoded tag-4 entry to this same instance. An empty list writes nothing.
    /// </summary>
    private readonly List<AggregationLegDescription> _pattern_legs = new List<AggregationLegDescription>();
    [global::ProtoBuf.ProtoMember(4, Name=@"pattern_legs", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<AggregationLegDescription> pattern_legs
    {
      get { return _pattern_legs; }
    }
  
    /// <summary>
    /// Backing store for unknown tags met while reading. Extensible.GetExtensionObject creates it
    /// lazily only when createIfMissing is true, so messages without unknown fields carry none.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); } 
  
    /// <summary>
    /// Values start at 1, so no member matches the default 0 of the uint field above.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"AggrOverfillMode")]
    public enum AggrOverfillMode
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"AVOID_OVERFILLS", Value=1)]
      AVOID_OVERFILLS = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ACCEPT_OVERFILL", Value=2)]
      ACCEPT_OVERFILL = 2,
            
      [global::ProtoBuf.ProtoEnum(Name=@"PRESERVE_QUEUE_POSITION", Value=3)]
      PRESERVE_QUEUE_POSITION = 3
    }
  
  }
  
  /// <summary>
  /// Groups the per-order-type parameter lists of a strategy. Each list is a repeated field with
  /// its own tag from 1 to 5 and all are optional, so an instance with empty lists writes no fields
  /// of its own.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"StrategyTradingParameters")]
  public class StrategyTradingParameters : global::ProtoBuf.IExtensible
  {
    public StrategyTradingParameters() {}
    
    private readonly List<StrategyMarketOrderParameters> _market_order_parameters = new List<StrategyMarketOrderParameters>();
    [global::ProtoBuf.ProtoMember(1, Name=@"market_order_parameters", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<StrategyMarketOrderParameters> market_order_parameters
    {
      get { return _market_order_parameters; }
    }
  
    private readonly List<StrategyLimitOrderParameters> _limit_order_parameters = new List<StrategyLimitOrderParameters>();
    [global::ProtoBuf.ProtoMember(2, Name=@"limit_order_parameters", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<StrategyLimitOrderParameters> limit_order_parameters
    {
      get { return _limit_order_parameters; }
    }
  
    private readonly List<StrategyStopOrderParameters> _stop_order_parameters = new List<StrategyStopOrderParameters>();
    [global::ProtoBuf.ProtoMember(3, Name=@"stop_order_parameters", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<StrategyStopOrderParameters> stop_order_parameters
    {
      get { return _stop_order_parameters; }
    }
  
        /// <summary>
        /// Entries keep the order in which they were added or read, because repeated elements are
        /// decoded in wire sequence and appended one by one.
        /// </summary>
        private readonly List<StrategyAggregationParameters> _aggregation_parameters = new List<StrategyAggregationParameters>();
    [global::ProtoBuf.ProtoMember(4, Name=@"aggregation_parameters", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<StrategyAggregationParameters> aggregation_parameters
    {
      get { return _aggregation_parameters; }
    }
  
    private readonly List<StrategyOrderLegParameters> _leg_parameters = new List<StrategyOrderLegParameters>();
    [global::ProtoBuf.ProtoMember(5, Name=@"leg_parameters", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<StrategyOrderLegParameters> leg_parameters
    {
      get { return _leg_parameters; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Position report for one account and contract. account_id and contract_id are required, the
  /// detail arrives in the open_position and purchase_and_sales_group lists, and contract_metadata
  /// is optional and omitted while null.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PositionStatus")]
  public class PositionStatus : global::ProtoBuf.IExtensible
  {
    public PositionStatus() {}
    
    /// <summary>
    /// Repeated uint without packing, so each id is written under its own tag 1, and one status can
    /// carry several ids.
    /// </summary>
    private readonly List<uint> _subscription_id = new List<uint>();
    [global::ProtoBuf.ProtoMember(1, Name=@"subscription_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public List<uint> subscription_id
    {
      get { return _subscription_id; }
    }
  
    /// <summary>
    /// Optional with default false, so a false value is not written and a reader cannot tell false
    /// from absent.
    /// </summary>
    private bool _is_snapshot = default(bool);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"is_snapshot", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool is_snapshot
    {
      get { return _is_snapshot; }
      set { _is_snapshot = value; }
    }
    /// <summary>
    /// ZigZag encoding keeps small negative values short: -1 is written as 1, 1 as 2 and -2 as 3
    /// before varint coding.
    /// </summary>
    private int _account_id;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"account_id", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public int account_id
    {
      get { return _account_id; }
      set { _account_id = value; }
    }
    /// <summary>
    /// TwosComplement on a uint gives a plain varint, so values below 128 take one byte.
    /// </summary>
    private uint _contract_id;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"contract_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint contract_id
    {
      get { return _contract_id; }
      set { _contract_id = value; }
    }
    /// <summary>
    /// Marked obsolete yet still required, so it is written on each serialization even when false,
    /// and code that touches it gets a compiler warning. OpenPosition carries its own is_short for
    /// each entry.
    /// </summary>
    private bool _is_short_open_position = default(bool);
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"is_short_open_position", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ObsoleteAttribute]
    public bool is_short_open_position
    {
      get { return _is_short_open_position; }
      set { _is_short_open_position = value; }
    }
    /// <summary>
    /// Get-only lists filled by adding. Merging data into an existing object appends to what it
    /// already holds, so reusing an instance accumulates entries.
    /// </summary>
    private readonly List<OpenPosition> _open_position = new List<OpenPosition>();
    [global::ProtoBuf.ProtoMember(6, Name=@"open_position", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<OpenPosition> open_position
    {
      get { return _open_position; }
    }
  
    private readonly List<PurchaseAndSalesGroup> _purchase_and_sales_group = new List<PurchaseAndSalesGroup>();
    [global::ProtoBuf.ProtoMember(7, Name=@"purchase_and_sales_group", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<PurchaseAndSalesGroup> purchase_and_sales_group
    {
      get { return _purchase_and_sales_group; }
    }
  
    private ContractMetadata _contract_metadata = default(ContractMetadata);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"contract_metadata", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ContractMetadata contract_metadata
    {
      get { return _contract_metadata; }
      set { _contract_metadata = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// One open position entry of a PositionStatus. qty is unsigned and cannot hold a negative
  /// quantity, so the direction is carried by the separate required is_short flag.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"OpenPosition")]
  public class OpenPosition : global::ProtoBuf.IExtensible
  {
    public OpenPosition() {}
    
    private int _id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private uint _qty;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"qty", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint qty
    {
      get { return _qty; }
      set { _qty = value; }
    }
    private double _price_correct;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"price_correct", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double price_correct
    {
      get { return _price_correct; }
      set { _price_correct = value; }
    }
    /// <summary>
    /// trade_date and statement_date are required longs in ZigZag form. The code attaches no unit
    /// to them, so any conversion is left to the caller.
    /// </summary>
    private long _trade_date;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"trade_date", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public long trade_date
    {
      get { return _trade_date; }
      set { _trade_date = value; }
    }
    private long _statement_date;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"statement_date", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public long statement_date
    {
      get { return _statement_date; }
      set { _statement_date = value; }
    }
    /// <summary>
    /// Obsolete scalar time at tag 6, optional with default 0, so 0 is not written.
    /// trade_utc_timestamp at tag 8 is a google.protobuf.Timestamp message that is omitted while
    /// null. Both can be present in one message, and the reader fills each one independently.
    /// </summary>
    private long _trade_utc_time = default(long);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"trade_utc_time", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    [global::System.ObsoleteAttribute]
    public long trade_utc_time
    {
      get { return _trade_utc_time; }
      set { _trade_utc_time = value; }
    }
    private google.protobuf.Timestamp _trade_utc_timestamp = default(google.protobuf.Timestamp);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"trade_utc_timestamp", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public google.protobuf.Timestamp trade_utc_timestamp
    {
      get { return _trade_utc_timestamp; }
      set { _trade_utc_timestamp = value; }
    }
    /// <summary>
    /// Declared after tag 8 but tagged 7. The tag, not the order in the class, fixes the wire
    /// identity, so renumbering any tag here breaks compatibility with stored or peer data.
    /// </summary>
    private bool _is_aggregated;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"is_aggregated", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool is_aggregated
    {
      get { return _is_aggregated; }
      set { _is_aggregated = value; }
    }
    private bool _is_short;
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"is_short", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool is_short
    {
      get { return _is_short; }
      set { _is_short = value; }
    }
    /// <summary>
    /// Optional flag: only true is written, and an absent field reads back as false.
    /// </summary>
    private bool _is_yesterday = default(bool);
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"is_yesterday", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool is_yesterday
    {
      get { return _is_yesterday; }
      set { _is_yesterday = value; }
    }
    /// <summary>
    /// Optional uint with default 0, so 0 is omitted and an absent field reads back as 0.
    /// </summary>
    private uint _speculation_type = default(uint);
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"speculation_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint speculation_type
    {
      get { return _speculation_type; }
      set { _speculation_type = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A group holds a realized result together with the trades matched within it. id is a required
  /// signed int in ZigZag form.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PurchaseAndSalesGroup")]
  public class PurchaseAndSalesGroup : global::ProtoBuf.IExtensible
  {
    public PurchaseAndSalesGroup() {}
    
    private int _id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    /// <summary>
    /// Required, so a result of 0.0 is still written, and a reader can tell a zero result from a
    /// missing one.
    /// </summary>
    private double _realized_profit_loss;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"realized_profit_loss", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double realized_profit_loss
    {
      get { return _realized_profit_loss; }
      set { _realized_profit_loss = value; }
    }
    /// <summary>
    /// Holds the trades of this group in the order they were added or decoded, and stays empty if
    /// tag 3 never appears.
    /// </summary>
    private readonly List<MatchedTrade> _matched_trade = new List<MatchedTrade>();
    [global::ProtoBuf.ProtoMember(3, Name=@"matched_trade", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<MatchedTrade> matched_trade
    {
      get { return _matched_trade; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// One trade inside a PurchaseAndSalesGroup. Tags 4 to 8 carry the same fields as in
  /// OpenPosition, but tags 1, 2, 3, 9 and 10 map to other fields there, so bytes written for one
  /// class must not be decoded as the other.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MatchedTrade")]
  public class MatchedTrade : global::ProtoBuf.IExtensible
  {
    public MatchedTrade() {}
    
    private uint _qty;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"qty", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint qty
    {
      get { return _qty; }
      set { _qty = value; }
    }
    /// <summary>
    /// Optional here, unlike the required is_short of OpenPosition. A false side is therefore not
    /// written, and an absent field reads as false.
    /// </summary>
    private bool _is_short = default(bool);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"is_short", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool is_short
    {
      get { return _is_short; }
      set { _is_short = value; }
    }
    private double _price;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"price", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double price
    {
      get { return _price; }
      set { _price = value; }
    }
    private long _trade_date;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"trade_date", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public long trade_date
    {
      get { return _trade_date; }
      set { _trade_date = value; }
    }
    private long _statement_date;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"statement_date", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public long statement_date
    {
      get { return _statement_date; }
      set { _statement_date = value; }
    }
    /// <summary>
    /// Same split as in OpenPosition: the obsolete scalar is dropped when 0, and the Timestamp at
    /// tag 8 is dropped when null.
    /// </summary>
    private long _trade_utc_time = default(long);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"trade_utc_time", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    [global::System.ObsoleteAttribute]
    public long trade_utc_time
    {
      get { return _trade_utc_time; }
      set { _trade_utc_time = value; }
    }
    private google.protobuf.Timestamp _trade_utc_timestamp = default(google.protobuf.Timestamp);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"trade_utc_timestamp", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public google.protobuf.Timestamp trade_utc_timestamp
    {
      get { return _trade_utc_timestamp; }
      set { _trade_utc_timestamp = value; }
    }
    private bool _is_aggregated;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"is_aggregated", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool is_aggregated
    {
      get { return _is_aggregated; }
      set { _is_aggregated = value; }
    }
    private bool _is_yesterday = default(bool);
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"is_yesterday", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool is_yesterday
    {
      get { return _is_yesterday; }
      set { _is_yesterday = value; }
    }
    /// <summary>
    /// Optional flag with default false, so only true is written, and older data without tag 10
    /// reads as false.
    /// </summary>
    private bool _is_close = default(bool);
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"is_close", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool is_close
    {
      get { return _is_close; }
      set { _is_close = value; }
    }
    private uint _speculation_type = default(uint);
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"speculation_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint speculation_type
    {
      get { return _speculation_type; }
      set { _speculation_type = value; }
    }
    /// <summary>
    /// Holds unknown tags from newer senders, so writing a decoded trade back out keeps them.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
