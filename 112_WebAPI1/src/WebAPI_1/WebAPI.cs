/*
 * Declares protobuf-net message contracts that carry the parameters of limit, stop and aggregation
 * order strategies. The classes hold data only and have no behavior of their own.
 * StrategyLimitOrderParameters nests an optional PriceShifting and a repeated list of
 * LimitOrderLegDescription, and each leg points to further message types for its primary and
 * secondary order settings. AggregationLegDescription requires both a MarketTakingParameters and a
 * MarketMakingParameters. Enum-valued settings are stored as plain uint, and each nested enum
 * lists the values the field may take, numbered from 1. Every class keeps an extension store so
 * unknown fields survive a round trip.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace WebAPI_1
{

    /// <summary>
    /// Holds one leg's settings. Each message-typed member left null is simply not written, and
    /// nothing here checks which primary or secondary combinations are set together.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"LimitOrderLegDescription")]
    [global::System.Serializable]
    public class LimitOrderLegDescription : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Required tag 1. IsRequired = true makes protobuf-net write the value even when it is 0,
        /// unlike the optional members below.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"node_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint node_index { get; set; }

        /// <summary>
        /// IsRequired = false with DefaultValue(null) means a null here produces no bytes, so a
        /// reader sees the member as absent and gets null back.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"primary_order_limit", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PrimaryOrdersLimit primary_order_limit { get; set; }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"primary_order_sniper", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PrimaryOrdersSniper primary_order_sniper { get; set; }

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"secondary_orders_limit", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public SecondaryOrdersLimit secondary_orders_limit { get; set; }

        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"secondary_orders_market", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public SecondaryOrdersMarket secondary_orders_market { get; set; }

        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"secondary_orders_payup", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public SecondaryOrdersPayUp secondary_orders_payup { get; set; }

        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"secondary_orders_trailing", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public SecondaryOrdersTrailing secondary_orders_trailing { get; set; }

        /// <summary>
        /// An optional double with a default of 0.0: a ratio of exactly 0 is not written. A reader
        /// therefore gets 0 from the default rather than from the wire, and cannot tell an explicit
        /// 0 from an unset one.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"proportional_execution_ratio", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(double))]
        public double proportional_execution_ratio { get; set; }

        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"volume_multiplier", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(double))]
        public double volume_multiplier { get; set; }

        /// <summary>
        /// Same omission rule as the doubles above: a work_threshold of 0 equals the DefaultValue
        /// and is skipped on write.
        /// </summary>
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"work_threshold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint work_threshold { get; set; }

        /// <summary>
        /// Stores fields read from the wire whose tags match no declared member, so they can be
        /// written back out unchanged when the object is serialized again.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Explicit IExtensible implementation that protobuf-net calls.
        /// Extensible.GetExtensionObject creates the store lazily only when createIfMissing is
        /// true, so the field stays null for messages with no unknown fields.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Both members are required, so a zero price_step or a zero filled_qty_delta is still written.
    /// price_step is signed, which allows a negative step, while filled_qty_delta cannot go below
    /// 0.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"PriceShifting")]
    [global::System.Serializable]
    public class PriceShifting : global::ProtoBuf.IExtensible
    {
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"price_step", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int price_step { get; set; }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"filled_qty_delta", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint filled_qty_delta { get; set; }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Holds the strategy-wide limit-order settings, with per-leg entries in leg_description. The
    /// nested enums define the values that overfill_mode, align_to_strategy_lots and pricing_method
    /// carry as uint.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"StrategyLimitOrderParameters")]
    [global::System.Serializable]
    public class StrategyLimitOrderParameters : global::ProtoBuf.IExtensible
    {
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"node_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint node_index { get; set; }

        /// <summary>
        /// Optional bool with a default of false: only a true value is written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"replenish_on_primary_fill", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool replenish_on_primary_fill { get; set; }

        /// <summary>
        /// Holds an OverfillMode value as a uint. For example, (uint)OverfillMode.AVOID_OVERFILLS
        /// stores 3. The default 0 matches no member and, because it equals the DefaultValue, is
        /// not serialized.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"overfill_mode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint overfill_mode { get; set; }

        /// <summary>
        /// Holds an AlignToStrategyLots value, for example 2 for SECONDARY_ONLY. 0 is the unset
        /// default and is omitted.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"align_to_strategy_lots", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint align_to_strategy_lots { get; set; }

        /// <summary>
        /// Holds a PricingMethod value: 1 for INDEPENDENT_LOT_PRICE or 2 for AVERAGE_ORDER_PRICE.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"pricing_method", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint pricing_method { get; set; }

        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"price_shifting", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PriceShifting price_shifting { get; set; }

        /// <summary>
        /// Repeated tag 7. The property is get-only and created up front, so callers add legs
        /// instead of assigning a new list. protobuf-net fills it by adding items on read, and an
        /// empty list writes nothing.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, Name = @"leg_description", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<LimitOrderLegDescription> leg_description { get; } = new global::System.Collections.Generic.List<LimitOrderLegDescription>();

        /// <summary>
        /// Marked as a contract so protobuf-net knows its names. The class itself stores the
        /// setting as uint, so conversions go through casts.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name = @"OverfillMode")]
        public enum OverfillMode
        {
            [global::ProtoBuf.ProtoEnum(Name = @"MANUAL", Value = 1)]
            MANUAL = 1,
            [global::ProtoBuf.ProtoEnum(Name = @"AUTOMATIC_HEDGING", Value = 2)]
            AUTOMATIC_HEDGING = 2,
            [global::ProtoBuf.ProtoEnum(Name = @"AVOID_OVERFILLS", Value = 3)]
            AVOID_OVERFILLS = 3,
        }

        [global::ProtoBuf.ProtoContract(Name = @"AlignToStrategyLots")]
        public enum AlignToStrategyLots
        {
            [global::ProtoBuf.ProtoEnum(Name = @"NONE", Value = 1)]
            NONE = 1,
            [global::ProtoBuf.ProtoEnum(Name = @"SECONDARY_ONLY", Value = 2)]
            SECONDARY_ONLY = 2,
            [global::ProtoBuf.ProtoEnum(Name = @"ALL", Value = 3)]
            ALL = 3,
        }

        [global::ProtoBuf.ProtoContract(Name = @"PricingMethod")]
        public enum PricingMethod
        {
            [global::ProtoBuf.ProtoEnum(Name = @"INDEPENDENT_LOT_PRICE", Value = 1)]
            INDEPENDENT_LOT_PRICE = 1,
            [global::ProtoBuf.ProtoEnum(Name = @"AVERAGE_ORDER_PRICE", Value = 2)]
            AVERAGE_ORDER_PRICE = 2,
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Holds the stop-order settings. node_index and stop_side are required and always written,
    /// while replenish_on_primary_fill is written only when true.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"StrategyStopOrderParameters")]
    [global::System.Serializable]
    public class StrategyStopOrderParameters : global::ProtoBuf.IExtensible
    {
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"node_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint node_index { get; set; }

        /// <summary>
        /// Holds a StopSide value as a uint: 1 for BID or 2 for ASK. Because the field is required,
        /// a value of 0 is still sent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"stop_side", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint stop_side { get; set; }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"replenish_on_primary_fill", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool replenish_on_primary_fill { get; set; }

        [global::ProtoBuf.ProtoContract(Name = @"StopSide")]
        public enum StopSide
        {
            [global::ProtoBuf.ProtoEnum(Name = @"BID", Value = 1)]
            BID = 1,
            [global::ProtoBuf.ProtoEnum(Name = @"ASK", Value = 2)]
            ASK = 2,
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// All three members are required, so each one is written even when it is 0.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"MarketTakingParameters")]
    [global::System.Serializable]
    public class MarketTakingParameters : global::ProtoBuf.IExtensible
    {
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"allocation_percent", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public double allocation_percent { get; set; }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"working_timeout", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint working_timeout { get; set; }

        /// <summary>
        /// Holds a MarketTakingLimitOrderType value as a uint. For example,
        /// (uint)MarketTakingLimitOrderType.MKT stores 2.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"order_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint order_type { get; set; }

        [global::ProtoBuf.ProtoContract(Name = @"MarketTakingLimitOrderType")]
        public enum MarketTakingLimitOrderType
        {
            [global::ProtoBuf.ProtoEnum(Name = @"LMT", Value = 1)]
            LMT = 1,
            [global::ProtoBuf.ProtoEnum(Name = @"MKT", Value = 2)]
            MKT = 2,
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Every member is optional with a default of 0. A freshly constructed instance therefore
    /// serializes to an empty message, and a reader cannot tell an explicit 0 from an omitted
    /// value.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"MarketMakingParameters")]
    [global::System.Serializable]
    public class MarketMakingParameters : global::ProtoBuf.IExtensible
    {
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"allocation_percent", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(double))]
        public double allocation_percent { get; set; }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"visible_qty", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint visible_qty { get; set; }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"min_visible_qty", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint min_visible_qty { get; set; }

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"native_visible_qty", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint native_visible_qty { get; set; }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Unlike LimitOrderLegDescription, both parameter messages here are marked required, while
    /// working_threshold is optional and omitted when it is 0.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"AggregationLegDescription")]
    [global::System.Serializable]
    public class AggregationLegDescription : global::ProtoBuf.IExtensible
    {
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"node_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint node_index { get; set; }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"working_threshold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint working_threshold { get; set; }

        /// <summary>
        /// Tag 3 is a required nested message whose own three members are also required, so it is
        /// fully written whenever it is set.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"market_taking_parameters", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public MarketTakingParameters market_taking_parameters { get; set; }

        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"market_making_parameters", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public MarketMakingParameters market_making_parameters { get; set; }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
