namespace WebAPI_1
{
	using ProtoBuf;
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;

	/// <remarks>
	/// This message provides approximate number of items based on DTE:
	///   0 <= DTE < 720 => approx. 4.5 items
	///   720 <= DTE < 1440 => approx. 3 items
	///   1440 <= DTE => approx. 1 item
	/// </remarks>
	[Serializable, ProtoContract(Name = @"TickSizeByDateTillExpiration")]
	public class TickSizeByDateTillExpiration : IExtensible
	{
		private uint _id;
		private double _tick_size;
		private double _tick_value;
		private IExtension extensionObject;

		/// <summary>
		/// The tag numbers identify fields on the wire and must stay the same as the sender's, or
		/// values will land in the wrong property.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
		public uint id
		{
			get { return _id; }
			set { _id = value; }
		}

		/// <summary>
		/// DataFormat has no effect on a double here. It is always written as a fixed 8-byte value,
		/// whatever DataFormat says.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name = @"tick_size", DataFormat = DataFormat.TwosComplement)]
		public double tick_size
		{
			get { return _tick_size; }
			set { _tick_size = value; }
		}

		[ProtoMember(3, IsRequired = true, Name = @"tick_value", DataFormat = DataFormat.TwosComplement)]
		public double tick_value
		{
			get { return _tick_value; }
			set { _tick_value = value; }
		}

		/// <summary>
		/// Always returning null means unknown tags in a received message are discarded, so
		/// re-serializing this object never carries them forward.
		/// </summary>
		IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return null;
		}
	}

	/// <remarks>
	/// Nullable fields:
	/// first_notice_date - used for filling clearing-specific fields in order messages
	/// last_trading_date - used for filling clearing-specific fields in order messages
	/// underlying_contract_symbol - used for filling clearing-specific fields in order messages or for adjusting price-depth
	/// </remarks>
	[Serializable, ProtoContract(Name = @"ContractMetadata")]
	public class ContractMetadata : IExtensible
	{
		private uint _contract_id;
		private string _contract_symbol;
		private double _correct_price_scale;
		private uint _display_price_scale;
		private string _description;
		private string _title;
		private double _tick_size;
		private string _currency;
		private double _tick_value;
		private string _cfi_code;
		private bool _is_most_active;
		private long _last_trading_date;
		private long _first_notice_date;
		private string _underlying_contract_symbol;
		private uint _margin_style;
		private string _instrument_group_name;
		private int _session_info_id;
		private string _mic;
		private long _delay;
		private string _short_instrument_group_name;
		private string _instrument_group_description;
		/// <summary>
		/// Read-only and built here so the serializer adds items to this list instead of replacing
		/// it. Reading into an instance that already holds items appends to them rather than
		/// clearing first.
		/// </summary>
		private readonly List<TickSizeByPrice> _tick_sizes_by_price = new List<TickSizeByPrice>();

		/// <summary>
		/// Same ownership rule as tick_sizes_by_price. Each entry's id is presumably matched
		/// against tick_sizes_by_dte_id, and a value of 0 there means the table is not supported.
		/// </summary>
		private readonly List<TickSizeByDateTillExpiration> _tick_sizes_by_dte =
			new List<TickSizeByDateTillExpiration>();

		private uint _tick_sizes_by_dte_id;
		private int _strike;
		private double _strike_price;
		private string _dialect_id;
		private string _country_code;
		private StrategyDefinition _strategy_definition;
		private string _contract_size;
		private uint _position_tracking;
		private bool _speculation_type_required;
		private string _maturity_month_year;
		private IExtension extensionObject;

		/// <remarks>
		/// This is exchange-wide contract ID. It is unique for all 
		///   assets. It does not depend on the account.
		/// </remarks>
		[ProtoMember(1, IsRequired = true, Name = @"contract_id", DataFormat = DataFormat.TwosComplement)]
		public uint contract_id
		{
			get { return _contract_id; }
			set { _contract_id = value; }
		}

		[ProtoMember(2, IsRequired = true, Name = @"contract_symbol", DataFormat = DataFormat.Default)]
		public string contract_symbol
		{
			get { return _contract_symbol; }
			set { _contract_symbol = value; }
		}

		/// <summary>
		/// Required fields are always written, even when they hold 0 or an empty string.
		/// </summary>
		[ProtoMember(3, IsRequired = true, Name = @"correct_price_scale", DataFormat = DataFormat.TwosComplement)]
		public double correct_price_scale
		{
			get { return _correct_price_scale; }
			set { _correct_price_scale = value; }
		}

		/// <summary>
		/// This is an unsigned count. Negative values cannot be carried.
		/// </summary>
		[ProtoMember(4, IsRequired = true, Name = @"display_price_scale", DataFormat = DataFormat.TwosComplement)]
		public uint display_price_scale
		{
			get { return _display_price_scale; }
			set { _display_price_scale = value; }
		}

		[ProtoMember(5, IsRequired = true, Name = @"description", DataFormat = DataFormat.Default)]
		public string description
		{
			get { return _description; }
			set { _description = value; }
		}

		[ProtoMember(6, IsRequired = true, Name = @"title", DataFormat = DataFormat.Default)]
		public string title
		{
			get { return _title; }
			set { _title = value; }
		}

		/// <remarks>
		/// Depends on the account this instrument is subscribed on
		///   since different accounts may receive different tick size.
		///   Generally, this instrument is subscribed for 2 accounts: 
		///    - real account to get correct tick_size for order placements; 
		///    - virtual account is used to find out tick_size of most active asset 
		///     for spreadovers.
		///  This field should always contain the tick size for real account
		/// </remarks>
		[ProtoMember(7, IsRequired = true, Name = @"tick_size", DataFormat = DataFormat.TwosComplement)]
		public double tick_size
		{
			get { return _tick_size; }
			set { _tick_size = value; }
		}

		[ProtoMember(8, IsRequired = true, Name = @"currency", DataFormat = DataFormat.Default)]
		public string currency
		{
			get { return _currency; }
			set { _currency = value; }
		}

		[ProtoMember(9, IsRequired = true, Name = @"tick_value", DataFormat = DataFormat.TwosComplement)]
		public double tick_value
		{
			get { return _tick_value; }
			set { _tick_value = value; }
		}

		/// <remarks>
		/// ISO 10962
		/// </remarks>
		[ProtoMember(10, IsRequired = true, Name = @"cfi_code", DataFormat = DataFormat.Default)]
		public string cfi_code
		{
			get { return _cfi_code; }
			set { _cfi_code = value; }
		}

		/// <summary>
		/// false equals the default and is not written, so "not most active" and "not sent" read
		/// the same.
		/// </summary>
		[DefaultValue(false)]
		[ProtoMember(11, IsRequired = false, Name = @"is_most_active", DataFormat = DataFormat.Default)]
		public bool is_most_active
		{
			get { return _is_most_active; }
			set { _is_most_active = value; }
		}

		/// <summary>
		/// ZigZag keeps small negative numbers short on the wire. Because of the DefaultValue, a
		/// value of 0 is never written, so 0 reads back the same as "not sent".
		/// </summary>
		[DefaultValue(0L)]
		[ProtoMember(12, IsRequired = false, Name = @"last_trading_date", DataFormat = DataFormat.ZigZag)]
		public long last_trading_date
		{
			get { return _last_trading_date; }
			set { _last_trading_date = value; }
		}

		/// <summary>
		/// As with last_trading_date, 0 stands for the nullable "absent" case described on the
		/// class.
		/// </summary>
		[DefaultValue(0L)]
		[ProtoMember(13, IsRequired = false, Name = @"first_notice_date", DataFormat = DataFormat.ZigZag)]
		public long first_notice_date
		{
			get { return _first_notice_date; }
			set { _first_notice_date = value; }
		}

		/// <summary>
		/// An empty string equals the default and is not written, so "" and "not sent" cannot be
		/// told apart on the wire.
		/// </summary>
		[DefaultValue("")]
		[ProtoMember(14, IsRequired = false, Name = @"underlying_contract_symbol", DataFormat = DataFormat.Default)]
		public string underlying_contract_symbol
		{
			get { return _underlying_contract_symbol; }
			set { _underlying_contract_symbol = value; }
		}

		/// <summary>
		/// This is a plain uint, not MarginStyle, so values outside the enum pass through
		/// unchecked. Compare against (uint)MarginStyle members.
		/// </summary>
		[DefaultValue(0L)]
		[ProtoMember(15, IsRequired = false, Name = @"margin_style", DataFormat = DataFormat.TwosComplement)]
		public uint margin_style
		{
			get { return _margin_style; }
			set { _margin_style = value; }
		}

		/// <remarks>
		/// Trading hours can be taken from session info message by this.
		///   1) Take session info id from session encoding dictionary by this symbol.
		///   2) Take session info message by session info id.
		/// </remarks>
		[ProtoMember(16, IsRequired = true, Name = @"instrument_group_name", DataFormat = DataFormat.Default)]
		public string instrument_group_name
		{
			get { return _instrument_group_name; }
			set { _instrument_group_name = value; }
		}

		/// <remarks>
		/// For proper work between day closure at 4.30pm New-York time (5pm Central Time) 
		///   and daily session closure at 5pm Central Time, we switch to a new session 
		///   with presets to make bars from the beginning based on DailyBarCloseTime property 
		///   at the very beginning of a respective session (close time)
		///  We receive session_info_id = -1 when getting metadata for contract symbol CME.7EU27
		///   and sometimes other unsubscribed CME contracts. Obviously it's less than zero, so doesn't correspond to any session info message.
		///  If app gets session_info_id < 0, it means:
		///   1) session info message is not stored on server side (according to instrument group name);
		///   2) session info message is stored on server side but contract does not fall into any session;
		/// </remarks>
		[ProtoMember(17, IsRequired = true, Name = @"session_info_id", DataFormat = DataFormat.ZigZag)]
		public int session_info_id
		{
			get { return _session_info_id; }
			set { _session_info_id = value; }
		}

		/// <remarks>
		/// ISO 10383
		/// </remarks>
		[DefaultValue("")]
		[ProtoMember(18, IsRequired = false, Name = @"mic", DataFormat = DataFormat.Default)]
		public string mic
		{
			get { return _mic; }
			set { _mic = value; }
		}

		/// <summary>
		/// ZigZag lets a negative delay stay compact. 0 equals the default and is omitted.
		/// </summary>
		[DefaultValue(0L)]
		[ProtoMember(20, IsRequired = false, Name = @"delay", DataFormat = DataFormat.ZigZag)]
		public long delay
		{
			get { return _delay; }
			set { _delay = value; }
		}

		/// <remarks>
		/// For CME contracts only
		/// </remarks>
		[ProtoMember(21, IsRequired = true, Name = @"short_instrument_group_name", DataFormat = DataFormat.Default)]
		public string short_instrument_group_name
		{
			get { return _short_instrument_group_name; }
			set { _short_instrument_group_name = value; }
		}

		[ProtoMember(22, IsRequired = true, Name = @"instrument_group_description", DataFormat = DataFormat.Default)]
		public string instrument_group_description
		{
			get { return _instrument_group_description; }
			set { _instrument_group_description = value; }
		}

		/// <summary>
		/// No IsRequired, so an empty list writes nothing and reads back empty, never null.
		/// </summary>
		[ProtoMember(23, Name = @"tick_sizes_by_price", DataFormat = DataFormat.Default)]
		public List<TickSizeByPrice> tick_sizes_by_price
		{
			get { return _tick_sizes_by_price; }
		}

		[ProtoMember(24, Name = @"tick_sizes_by_dte", DataFormat = DataFormat.Default)]
		public List<TickSizeByDateTillExpiration> tick_sizes_by_dte
		{
			get { return _tick_sizes_by_dte; }
		}

		/// <remarks>
		/// Not nullable field. 0 if not supported.
		/// </remarks>
		[DefaultValue(0L)]
		[ProtoMember(25, IsRequired = false, Name = @"tick_sizes_by_dte_id", DataFormat = DataFormat.TwosComplement)]
		public uint tick_sizes_by_dte_id
		{
			get { return _tick_sizes_by_dte_id; }
			set { _tick_sizes_by_dte_id = value; }
		}

		/// <summary>
		/// The default 0 is omitted on the wire, so a strike of 0 and no strike read the same. Read
		/// it together with strike_price.
		/// </summary>
		[DefaultValue(0)]
		[ProtoMember(26, IsRequired = false, Name = @"strike", DataFormat = DataFormat.ZigZag)]
		public int strike
		{
			get { return _strike; }
			set { _strike = value; }
		}

		/// <summary>
		/// Same as strike: 0.0 is omitted and cannot be told apart from an absent strike price.
		/// </summary>
		[DefaultValue(0d)]
		[ProtoMember(27, IsRequired = false, Name = @"strike_price", DataFormat = DataFormat.TwosComplement)]
		public double strike_price
		{
			get { return _strike_price; }
			set { _strike_price = value; }
		}

		/// <remarks>
		/// Not nullable field. "" if not supported. This could a reference to the instrument dialect:
		///  empty string if it is UNKNOWN or FORM_T,
		///  "N" if it is NEW,
		///  "O" if it is OLD.
		/// </remarks>
		[DefaultValue("")]
		[ProtoMember(28, IsRequired = false, Name = @"dialect_id", DataFormat = DataFormat.Default)]
		public string dialect_id
		{
			get { return _dialect_id; }
			set { _dialect_id = value; }
		}

		[ProtoMember(29, IsRequired = true, Name = @"country_code", DataFormat = DataFormat.Default)]
		public string country_code
		{
			get { return _country_code; }
			set { _country_code = value; }
		}

		/// <remarks>
		/// Format:
		/// PRODUCT_INSTRUMENT_SYMBOL:QUANTITY{|PRODUCT_INSTRUMENT_SYMBOL:QUANTITY}
		/// Don&apos;t use split and parse present on client side, due to the fact that web_client code is obfuscated.
		/// Use message fields of strategy_definition instead (without Prefix &apos;_&apos;):
		/// _caption
		/// _first_leg_quantity
		/// _second_leg_quantity
		/// _first_leg_price_offset
		/// _second_leg_price_offset
		/// _first_leg_symbol
		/// _second_leg_symbol
		/// _first_leg_symbol
		/// _second_leg_symbol
		/// If there are more than two symbols, use strategy_definitions (without Prefix &apos;_&apos;).
		/// </remarks>
		[DefaultValue((string) null)]
		[ProtoMember(30, IsRequired = false, Name = @"strategy_definition", DataFormat = DataFormat.Default)]
		public StrategyDefinition strategy_definition
		{
			get { return _strategy_definition; }
			set { _strategy_definition = value; }
		}

		[DefaultValue("")]
		[ProtoMember(31, IsRequired = false, Name = @"contract_size", DataFormat = DataFormat.Default)]
		public string contract_size
		{
			get { return _contract_size; }
			set { _contract_size = value; }
		}

		/// <summary>
		/// Its meaning is not defined by an enum in this file. 0 is the default and is not written.
		/// </summary>
		[DefaultValue(0L)]
		[ProtoMember(32, IsRequired = false, Name = @"position_tracking", DataFormat = DataFormat.TwosComplement)]
		public uint position_tracking
		{
			get { return _position_tracking; }
			set { _position_tracking = value; }
		}

		/// <summary>
		/// false is omitted on the wire, the same as is_most_active.
		/// </summary>
		[DefaultValue(false)]
		[ProtoMember(33, IsRequired = false, Name = @"speculation_type_required", DataFormat = DataFormat.Default)]
		public bool speculation_type_required
		{
			get { return _speculation_type_required; }
			set { _speculation_type_required = value; }
		}

		/// <summary>
		/// The attribute order does not matter. Like the other optional strings, an empty value is
		/// not written.
		/// </summary>
		[ProtoMember(34, IsRequired = false, Name = @"maturity_month_year", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string maturity_month_year
		{
			get { return _maturity_month_year; }
			set { _maturity_month_year = value; }
		}

		/// <remarks>
		/// FORM_T legacy.
		/// </remarks>
		[ProtoContract(Name = @"MarginStyle")]
		public enum MarginStyle
		{
			/// <summary>
			/// The wire values 1 and 2 are what margin_style holds. The default 0 in margin_style
			/// matches neither member, so a contract sent without the field has no margin style.
			/// </summary>
			[ProtoEnum(Name = @"FUTURE", Value = 1)] FUTURE = 1,
			[ProtoEnum(Name = @"PREMIUM", Value = 2)] PREMIUM = 2,
		}

		/// <summary>
		/// Always returning null means the class keeps no extension store, so fields with unknown
		/// tags are dropped when reading and are not written back when the object is serialized
		/// again.
		/// </summary>
		IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return null;
		}
	}
}
