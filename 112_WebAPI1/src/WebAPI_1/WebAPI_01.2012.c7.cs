/*
 * Declares protobuf-net message contracts for two primary-order settings (PrimaryOrdersLimit,
 * PrimaryOrdersSniper) and four secondary-order settings (limit, market, pay-up, trailing), each a
 * plain bag of properties with no logic. Each public property is backed by a private field and
 * mapped by its ProtoMember tag to a wire field, and the serializer reads and writes them, so the
 * classes share no state and need no call order. Optional members carry a DefaultValue equal to
 * their field's initial value, so a zero or false value is left off the wire and reads back as
 * that same zero. Each class also implements IExtensible, so fields with undeclared tags survive a
 * read-then-write round trip.
 */
namespace WebAPI_1 {

	/// <summary>
	/// Seventeen optional settings under tags 1 to 17, all unsigned except the bool
	/// ignore_observed_markets and the int ticks_away_to_work. Because every member is optional
	/// with a zero default, a freshly constructed instance serializes to an empty message.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PrimaryOrdersLimit")]
	public class PrimaryOrdersLimit : global::ProtoBuf.IExtensible {
		private uint _min_qty_increment = default(uint);

		private uint _queue_holders_min_size = default(uint);

		private uint _queue_holders_max_size = default(uint);

		private uint _queue_holders_distance = default(uint);

		private uint _order_size_restore_threshold = default(uint);

		private uint _visible_qty = default(uint);

		private uint _min_visible_qty = default(uint);

		private uint _working_orders_price_range = default(uint);

		private uint _min_price_change = default(uint);

		private uint _primary_orders_fifo_queue_size = default(uint);

		private uint _force_update_period = default(uint);

		private bool _ignore_observed_markets = default(bool);

		private uint _max_dimming = default(uint);

		private uint _far_from_market_mode = default(uint);

		private int _ticks_away_to_work = default(int);

		private uint _dom_usage = default(uint);

		private uint _dom_multilevel_qty = default(uint);

		/// <summary>
		/// Holds fields read from the wire whose tags this contract does not declare, so they are
		/// written back out on the next serialization; stays null until GetExtensionObject is asked
		/// to create it.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;

		/// <summary>
		/// The tag number, not Name, is what goes on the wire: renumbering a tag makes previously
		/// encoded data land in the wrong property or be dropped, while Name only shapes the schema
		/// text protobuf-net can generate. TwosComplement on a uint gives a plain varint, so 300 is
		/// sent as the two bytes 0xAC 0x02.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"min_qty_increment", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint min_qty_increment {
			get { return _min_qty_increment; }
			set { _min_qty_increment = value; }
		}

		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"queue_holders_min_size", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint queue_holders_min_size {
			get { return _queue_holders_min_size; }
			set { _queue_holders_min_size = value; }
		}

		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"queue_holders_max_size", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint queue_holders_max_size {
			get { return _queue_holders_max_size; }
			set { _queue_holders_max_size = value; }
		}

		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"queue_holders_distance", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint queue_holders_distance {
			get { return _queue_holders_distance; }
			set { _queue_holders_distance = value; }
		}

		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"order_size_restore_threshold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint order_size_restore_threshold {
			get { return _order_size_restore_threshold; }
			set { _order_size_restore_threshold = value; }
		}

		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"visible_qty", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint visible_qty {
			get { return _visible_qty; }
			set { _visible_qty = value; }
		}

		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"min_visible_qty", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint min_visible_qty {
			get { return _min_visible_qty; }
			set { _min_visible_qty = value; }
		}

		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"working_orders_price_range", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint working_orders_price_range {
			get { return _working_orders_price_range; }
			set { _working_orders_price_range = value; }
		}

		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"min_price_change", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint min_price_change {
			get { return _min_price_change; }
			set { _min_price_change = value; }
		}

		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"primary_orders_fifo_queue_size", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint primary_orders_fifo_queue_size {
			get { return _primary_orders_fifo_queue_size; }
			set { _primary_orders_fifo_queue_size = value; }
		}

		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"force_update_period", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint force_update_period {
			get { return _force_update_period; }
			set { _force_update_period = value; }
		}

		/// <summary>
		/// A bool is written as a varint 0 or 1; with false as the default only true is ever sent.
		/// </summary>
		[global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"ignore_observed_markets", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool ignore_observed_markets {
			get { return _ignore_observed_markets; }
			set { _ignore_observed_markets = value; }
		}

		[global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"max_dimming", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint max_dimming {
			get { return _max_dimming; }
			set { _max_dimming = value; }
		}

		/// <summary>
		/// Stored as a plain uint; nothing in the class ties it to the nested FarFromMarketMode
		/// enum or checks its range, so a caller storing a member casts it, e.g. DONT_MOVE becomes
		/// 3.
		/// </summary>
		[global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"far_from_market_mode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint far_from_market_mode {
			get { return _far_from_market_mode; }
			set { _far_from_market_mode = value; }
		}

		/// <summary>
		/// The only signed member. TwosComplement encodes a negative int as its 64-bit sign
		/// extension, so -1 takes ten bytes on the wire, while a small positive value such as 5
		/// takes one byte.
		/// </summary>
		[global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"ticks_away_to_work", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int ticks_away_to_work {
			get { return _ticks_away_to_work; }
			set { _ticks_away_to_work = value; }
		}

		/// <summary>
		/// Also a bare uint with no range check; a nested DOMUsageMode member is stored by casting,
		/// e.g. MULTILEVELS becomes 2.
		/// </summary>
		[global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"dom_usage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint dom_usage {
			get { return _dom_usage; }
			set { _dom_usage = value; }
		}

		[global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"dom_multilevel_qty", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint dom_multilevel_qty {
			get { return _dom_multilevel_qty; }
			set { _dom_multilevel_qty = value; }
		}

		/// <summary>
		/// Explicit IExtensible implementation that protobuf-net calls while reading and writing;
		/// Extensible.GetExtensionObject creates the store in extensionObject only when
		/// createIfMissing is true, and otherwise returns the current value, which may be null.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		 => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

		/// <summary>
		/// Members are numbered from 1, so none of them matches 0, the default of every uint member
		/// above.
		/// </summary>
		[global::ProtoBuf.ProtoContract(Name=@"DOMUsageMode")]
		public enum DOMUsageMode
		{
			
			[global::ProtoBuf.ProtoEnum(Name=@"TOP_ONLY", Value=1)]
			TOP_ONLY = 1,
			
			[global::ProtoBuf.ProtoEnum(Name=@"MULTILEVELS", Value=2)]
			MULTILEVELS = 2,
			
			[global::ProtoBuf.ProtoEnum(Name=@"FULL_SIZE_WORST_PRICE", Value=3)]
			FULL_SIZE_WORST_PRICE = 3,
			
			[global::ProtoBuf.ProtoEnum(Name=@"FULL_SIZE_AVERAGE_PRICE", Value=4)]
			FULL_SIZE_AVERAGE_PRICE = 4
		}

		/// <summary>
		/// Numbered 1 to 3; as with DOMUsageMode, no member has the value 0.
		/// </summary>
		[global::ProtoBuf.ProtoContract(Name=@"FarFromMarketMode")]
		public enum FarFromMarketMode
		{
			
			[global::ProtoBuf.ProtoEnum(Name=@"NO_ORDERS", Value=1)]
			NO_ORDERS = 1,
			
			[global::ProtoBuf.ProtoEnum(Name=@"MOVE_AWAY_ONLY", Value=2)]
			MOVE_AWAY_ONLY = 2,
			
			[global::ProtoBuf.ProtoEnum(Name=@"DONT_MOVE", Value=3)]
			DONT_MOVE = 3
		}
	}

	/// <summary>
	/// A single required setting: leg_duration has IsRequired and no DefaultValue, so protobuf-net
	/// writes it on every serialization, even when it is 0.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PrimaryOrdersSniper")]
	public class PrimaryOrdersSniper : global::ProtoBuf.IExtensible {
		private uint _leg_duration;

		private global::ProtoBuf.IExtension extensionObject;

		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"leg_duration", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint leg_duration {
			get { return _leg_duration; }
			set { _leg_duration = value; }
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		 => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

		/// <summary>
		/// Members are numbered 1 to 3; storing one in the uint leg_duration needs a cast, e.g. FOK
		/// becomes 3, and the setter accepts any other number as well.
		/// </summary>
		[global::ProtoBuf.ProtoContract(Name=@"LegDuration")]
		public enum LegDuration
		{
			
			[global::ProtoBuf.ProtoEnum(Name=@"DAY", Value=1)]
			DAY = 1,
			
			[global::ProtoBuf.ProtoEnum(Name=@"FAK", Value=2)]
			FAK = 2,
			
			[global::ProtoBuf.ProtoEnum(Name=@"FOK", Value=3)]
			FOK = 3
		}
	}

	/// <summary>
	/// One optional double; an initial_offset of 0.0 counts as the default and is left off the
	/// wire.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SecondaryOrdersLimit")]
	public class SecondaryOrdersLimit : global::ProtoBuf.IExtensible {
		private double _initial_offset = default(double);

		private global::ProtoBuf.IExtension extensionObject;

		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"initial_offset", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(double))]
		public double initial_offset {
			get { return _initial_offset; }
			set { _initial_offset = value; }
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		 => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

	}

	/// <summary>
	/// Declares no members, so a serialized instance holds only the unknown fields kept in
	/// extensionObject and is empty when there are none.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SecondaryOrdersMarket")]
	public class SecondaryOrdersMarket : global::ProtoBuf.IExtensible {
		private global::ProtoBuf.IExtension extensionObject;

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		 => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

	}

	/// <summary>
	/// offset is required and always written; the other five members are optional and omitted while
	/// they equal zero. The condition_ members mix one uint volume with two double ratios.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SecondaryOrdersPayUp")]
	public class SecondaryOrdersPayUp : global::ProtoBuf.IExtensible {
		private double _offset;

		private double _initial_offset = default(double);

		private uint _condition_timeout = default(uint);

		private uint _condition_absolute_volume = default(uint);

		private double _condition_opposite_volume_ratio = default(double);

		private double _condition_bba_volume_ratio = default(double);

		private global::ProtoBuf.IExtension extensionObject;

		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"offset", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public double offset {
			get { return _offset; }
			set { _offset = value; }
		}

		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"initial_offset", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(double))]
		public double initial_offset {
			get { return _initial_offset; }
			set { _initial_offset = value; }
		}

		/// <summary>
		/// Tag 3 here is condition_timeout, whereas SecondaryOrdersTrailing uses tag 3 for
		/// initial_offset, so bytes of one message cannot be read as the other.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"condition_timeout", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint condition_timeout {
			get { return _condition_timeout; }
			set { _condition_timeout = value; }
		}

		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"condition_absolute_volume", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint condition_absolute_volume {
			get { return _condition_absolute_volume; }
			set { _condition_absolute_volume = value; }
		}

		/// <summary>
		/// With a 0.0 default, a ratio of exactly zero cannot be told apart from an absent field
		/// after a round trip.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"condition_opposite_volume_ratio", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(double))]
		public double condition_opposite_volume_ratio {
			get { return _condition_opposite_volume_ratio; }
			set { _condition_opposite_volume_ratio = value; }
		}

		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"condition_bba_volume_ratio", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(double))]
		public double condition_bba_volume_ratio {
			get { return _condition_bba_volume_ratio; }
			set { _condition_bba_volume_ratio = value; }
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		 => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

	}

	/// <summary>
	/// Two required members, trailing_offset and trailing_peg, are always written; the five
	/// optional ones follow the same zero-is-omitted rule. The members it shares with
	/// SecondaryOrdersPayUp sit one tag higher here (initial_offset is 3 here, 2 there), so the two
	/// messages are not interchangeable on the wire.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SecondaryOrdersTrailing")]
	public class SecondaryOrdersTrailing : global::ProtoBuf.IExtensible {
		private double _trailing_offset;

		private uint _trailing_peg;

		private double _initial_offset = default(double);

		private double _max_trail = default(double);

		private uint _condition_absolute_volume = default(uint);

		private double _condition_opposite_volume_ratio = default(double);

		private double _condition_bba_volume_ratio = default(double);

		private global::ProtoBuf.IExtension extensionObject;

		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"trailing_offset", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public double trailing_offset {
			get { return _trailing_offset; }
			set { _trailing_offset = value; }
		}

		/// <summary>
		/// A required uint with no enum in this class; 0 is still written, because required members
		/// skip the default check.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"trailing_peg", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint trailing_peg {
			get { return _trailing_peg; }
			set { _trailing_peg = value; }
		}

		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"initial_offset", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(double))]
		public double initial_offset {
			get { return _initial_offset; }
			set { _initial_offset = value; }
		}

		/// <summary>
		/// An optional double at tag 4, the slot SecondaryOrdersPayUp gives to
		/// condition_absolute_volume; a max_trail of 0.0 is not sent.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"max_trail", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(double))]
		public double max_trail {
			get { return _max_trail; }
			set { _max_trail = value; }
		}

		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"condition_absolute_volume", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint condition_absolute_volume {
			get { return _condition_absolute_volume; }
			set { _condition_absolute_volume = value; }
		}

		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"condition_opposite_volume_ratio", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(double))]
		public double condition_opposite_volume_ratio {
			get { return _condition_opposite_volume_ratio; }
			set { _condition_opposite_volume_ratio = value; }
		}

		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"condition_bba_volume_ratio", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(double))]
		public double condition_bba_volume_ratio {
			get { return _condition_bba_volume_ratio; }
			set { _condition_bba_volume_ratio = value; }
		}

		/// <summary>
		/// Same lazy extension store as in the other contracts; fields with tags above 7 or unknown
		/// to this class end up here when read.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		 => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

	}

}
