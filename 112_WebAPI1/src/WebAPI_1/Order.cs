using ProtoBuf;
using System.Collections.Generic;
using System.ComponentModel;

namespace WebAPI_1
{

	[global::ProtoBuf.ProtoContractAttribute(Name = @"Order")]
	#if !NO_RUNTIME_1
	[System.Serializable]
	#endif
	public class Order : global::ProtoBuf.IExtensible
	{
		private int _account_id;
		[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name = @"account_id", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		public int account_id
		{
			get { return _account_id; }
			set { _account_id = value; }
		}
		private long _when_utc_time = default(long);
		[System.Obsolete()]
		[global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = @"when_utc_time", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long when_utc_time
		{
			get { return _when_utc_time; }
			set { _when_utc_time = value; }
		}
		private google.protobuf.Timestamp _when_utc_timestamp = null;
		[global::ProtoBuf.ProtoMemberAttribute(27, IsRequired = false, Name = @"when_utc_timestamp", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public google.protobuf.Timestamp when_utc_timestamp
		{
			get { return _when_utc_timestamp; }
			set { _when_utc_timestamp = value; }
		}
		private uint _contract_id;
		[global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true, Name = @"contract_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint contract_id
		{
			get { return _contract_id; }
			set { _contract_id = value; }
		}
		private string _cl_order_id;
		[global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = true, Name = @"cl_order_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string cl_order_id
		{
			get { return _cl_order_id; }
			set { _cl_order_id = value; }
		}
		private uint _order_type;
		[global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = true, Name = @"order_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint order_type
		{
			get { return _order_type; }
			set { _order_type = value; }
		}
		private readonly global::System.Collections.Generic.List<uint> _exec_instruction = new global::System.Collections.Generic.List<uint>();
		[global::ProtoBuf.ProtoMemberAttribute(6, Name = @"exec_instruction", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public List<uint> exec_instruction
		{
			get { return _exec_instruction; }
		}

		private uint _duration;
		[global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = true, Name = @"duration", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint duration
		{
			get { return _duration; }
			set { _duration = value; }
		}
		private long _good_thru_date = default(long);
		[global::ProtoBuf.ProtoMemberAttribute(8, IsRequired = false, Name = @"good_thru_date", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long good_thru_date
		{
			get { return _good_thru_date; }
			set { _good_thru_date = value; }
		}
		private uint _side;
		[global::ProtoBuf.ProtoMemberAttribute(9, IsRequired = true, Name = @"side", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint side
		{
			get { return _side; }
			set { _side = value; }
		}
		private long _limit_price = default(long);
		[global::ProtoBuf.ProtoMemberAttribute(10, IsRequired = false, Name = @"limit_price", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long limit_price
		{
			get { return _limit_price; }
			set { _limit_price = value; }
		}
		private long _stop_price = default(long);
		[global::ProtoBuf.ProtoMemberAttribute(11, IsRequired = false, Name = @"stop_price", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long stop_price
		{
			get { return _stop_price; }
			set { _stop_price = value; }
		}
		private uint _qty;
		[global::ProtoBuf.ProtoMemberAttribute(12, IsRequired = true, Name = @"qty", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint qty
		{
			get { return _qty; }
			set { _qty = value; }
		}
		private uint _visible_qty = default(uint);
		[global::ProtoBuf.ProtoMemberAttribute(13, IsRequired = false, Name = @"visible_qty", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint visible_qty
		{
			get { return _visible_qty; }
			set { _visible_qty = value; }
		}
		private uint _min_visible_qty = default(uint);
		[global::ProtoBuf.ProtoMemberAttribute(14, IsRequired = false, Name = @"min_visible_qty", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint min_visible_qty
		{
			get { return _min_visible_qty; }
			set { _min_visible_qty = value; }
		}
		private bool _is_manual;
		[global::ProtoBuf.ProtoMemberAttribute(15, IsRequired = true, Name = @"is_manual", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool is_manual
		{
			get { return _is_manual; }
			set { _is_manual = value; }
		}
		private bool _is_close = default(bool);
		[global::ProtoBuf.ProtoMemberAttribute(16, IsRequired = false, Name = @"is_close", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue(false)]
		[System.Obsolete]
		public bool is_close
		{
			get { return _is_close; }
			set { _is_close = value; }
		}
		private bool _is_aggressive = default(bool);
		[global::ProtoBuf.ProtoMemberAttribute(17, IsRequired = false, Name = @"is_aggressive", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool is_aggressive
		{
			get { return _is_aggressive; }
			set { _is_aggressive = value; }
		}
		private int _trail_offset = default(int);
		[global::ProtoBuf.ProtoMemberAttribute(18, IsRequired = false, Name = @"trail_offset", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int trail_offset
		{
			get { return _trail_offset; }
			set { _trail_offset = value; }
		}
		private uint _trailing_peg = default(uint);
		[global::ProtoBuf.ProtoMemberAttribute(19, IsRequired = false, Name = @"trailing_peg", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint trailing_peg
		{
			get { return _trailing_peg; }
			set { _trailing_peg = value; }
		}
		private uint _trigger_qty = default(uint);
		[global::ProtoBuf.ProtoMemberAttribute(20, IsRequired = false, Name = @"trigger_qty", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint trigger_qty
		{
			get { return _trigger_qty; }
			set { _trigger_qty = value; }
		}
		private long _activation_utc_time = default(long);
		[System.Obsolete()]
		[global::ProtoBuf.ProtoMemberAttribute(21, IsRequired = false, Name = @"activation_utc_time", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long activation_utc_time
		{
			get { return _activation_utc_time; }
			set { _activation_utc_time = value; }
		}
		private google.protobuf.Timestamp _activation_utc_timestamp = null;
		[global::ProtoBuf.ProtoMemberAttribute(28, IsRequired = false, Name = @"activation_utc_timestamp", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public google.protobuf.Timestamp activation_utc_timestamp
		{
			get { return _activation_utc_timestamp; }
			set { _activation_utc_timestamp = value; }
		}
		private long _suspension_utc_time = default(long);
		[System.Obsolete()]
		[global::ProtoBuf.ProtoMemberAttribute(22, IsRequired = false, Name = @"suspension_utc_time", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long suspension_utc_time
		{
			get { return _suspension_utc_time; }
			set { _suspension_utc_time = value; }
		}
		private google.protobuf.Timestamp _suspension_utc_timestamp = null;
		[global::ProtoBuf.ProtoMemberAttribute(29, IsRequired = false, Name = @"suspension_utc_timestamp", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public google.protobuf.Timestamp suspension_utc_timestamp
		{
			get { return _suspension_utc_timestamp; }
			set { _suspension_utc_timestamp = value; }
		}
		private readonly global::System.Collections.Generic.List<UserAttribute> _user_attribute = new global::System.Collections.Generic.List<UserAttribute>();
		[global::ProtoBuf.ProtoMemberAttribute(23, Name = @"user_attribute", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<UserAttribute> user_attribute
		{
			get { return _user_attribute; }
		}

		private long _good_thru_utc_time = default(long);
		[System.Obsolete()]
		[global::ProtoBuf.ProtoMemberAttribute(24, IsRequired = false, Name = @"good_thru_utc_time", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long good_thru_utc_time
		{
			get { return _good_thru_utc_time; }
			set { _good_thru_utc_time = value; }
		}

		private google.protobuf.Timestamp _good_thru_utc_timestamp = null;
		[global::ProtoBuf.ProtoMemberAttribute(30, IsRequired = false, Name = @"good_thru_utc_timestamp", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public google.protobuf.Timestamp good_thru_utc_timestamp
		{
			get { return _good_thru_utc_timestamp; }
			set { _good_thru_utc_timestamp = value; }
		}

		private bool _is_user_attribute_checked = true;
		[global::ProtoBuf.ProtoMemberAttribute(25, IsRequired = false, Name = @"is_user_attribute_checked", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(true)]
		public bool is_user_attribute_checked
		{
			get { return _is_user_attribute_checked; }
			set { _is_user_attribute_checked = value; }
		}
		private WebAPI_1.StrategyTradingParameters _strategy_trading_parameters = null;
		[global::ProtoBuf.ProtoMemberAttribute(26, IsRequired = false, Name = @"strategy_trading_parameters", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public WebAPI_1.StrategyTradingParameters strategy_trading_parameters
		{
			get { return _strategy_trading_parameters; }
			set { _strategy_trading_parameters = value; }
		}
		private uint _open_close_instruction = default(uint);
		[global::ProtoBuf.ProtoMemberAttribute(31, IsRequired = false, Name = @"open_close_instruction", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint open_close_instruction
		{
			get { return _open_close_instruction; }
			set { _open_close_instruction = value; }
		}

		private uint _speculation_type = default(uint);
		[global::ProtoBuf.ProtoMemberAttribute(32, IsRequired = false, Name = @"speculation_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint speculation_type
		{
			get { return _speculation_type; }
			set { _speculation_type = value; }
		}

		private global::ProtoBuf.IExtension _extensionObject = null;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref _extensionObject, createIfMissing); }

		#region codeGenerated
		[global::ProtoBuf.ProtoContractAttribute(Name = @"Side")]
		public enum Side
		{
			[global::ProtoBuf.ProtoEnumAttribute(Name = @"BUY", Value = 1)]
			BUY = 1,

			[global::ProtoBuf.ProtoEnumAttribute(Name = @"SELL", Value = 2)]
			SELL = 2

		}
		[global::ProtoBuf.ProtoContractAttribute(Name = @"OpenCloseInstruction")]
		public enum OpenCloseInstruction
		{
			[global::ProtoBuf.ProtoEnumAttribute(Name = @"OPEN", Value = 1)]
			OPEN = 1,
			[global::ProtoBuf.ProtoEnumAttribute(Name = @"CLOSE", Value = 2)]
			CLOSE = 2,
			[global::ProtoBuf.ProtoEnumAttribute(Name = @"CLOSE_YESTERDAY", Value = 3)]
			CLOSE_YESTERDAY = 3
		}

		[global::ProtoBuf.ProtoContractAttribute(Name = @"TrailingPeg")]
		public enum TrailingPeg
		{
			[global::ProtoBuf.ProtoEnumAttribute(Name = @"BESTBID", Value = 1)]
			BESTBID = 1,
			[global::ProtoBuf.ProtoEnumAttribute(Name = @"BESTASK", Value = 2)]
			BESTASK = 2,
			[global::ProtoBuf.ProtoEnumAttribute(Name = @"LASTTRADE", Value = 3)]
			LASTTRADE = 3
		}
		[global::ProtoBuf.ProtoContractAttribute(Name = @"OrderType")]
		public enum OrderType
		{
			[global::ProtoBuf.ProtoEnumAttribute(Name = @"MKT", Value = 1)]
			MKT = 1,
			[global::ProtoBuf.ProtoEnumAttribute(Name = @"LMT", Value = 2)]
			LMT = 2,
			[global::ProtoBuf.ProtoEnumAttribute(Name = @"STP", Value = 3)]
			STP = 3,
			[global::ProtoBuf.ProtoEnumAttribute(Name = @"STL", Value = 4)]
			STL = 4
		}

		[global::ProtoBuf.ProtoContractAttribute(Name = @"ExecInstruction")]
		public enum ExecInstruction
		{
			[global::ProtoBuf.ProtoEnumAttribute(Name = @"AON", Value = 1)]
			AON = 1,
			[global::ProtoBuf.ProtoEnumAttribute(Name = @"ICEBERG", Value = 2)]
			ICEBERG = 2,
			[global::ProtoBuf.ProtoEnumAttribute(Name = @"QT", Value = 3)]
			QT = 3,
			[global::ProtoBuf.ProtoEnumAttribute(Name = @"TRAIL", Value = 4)]
			TRAIL = 4,
			[global::ProtoBuf.ProtoEnumAttribute(Name = @"FUNARI", Value = 5)]
			FUNARI = 5,
			[global::ProtoBuf.ProtoEnumAttribute(Name = @"MIT", Value = 6)]
			MIT = 6,
			[global::ProtoBuf.ProtoEnumAttribute(Name = @"MLM", Value = 7)]
			MLM = 7
		}

		[global::ProtoBuf.ProtoContractAttribute(Name = @"Duration")]
		public enum Duration
		{
			[global::ProtoBuf.ProtoEnumAttribute(Name = @"DAY", Value = 1)]
			DAY = 1,
			[global::ProtoBuf.ProtoEnumAttribute(Name = @"GTC", Value = 2)]
			GTC = 2,
			[global::ProtoBuf.ProtoEnumAttribute(Name = @"GTD", Value = 3)]
			GTD = 3,
			[global::ProtoBuf.ProtoEnumAttribute(Name = @"GTT", Value = 4)]
			GTT = 4,
			[global::ProtoBuf.ProtoEnumAttribute(Name = @"FAK", Value = 5)]
			FAK = 5,
			[global::ProtoBuf.ProtoEnumAttribute(Name = @"FOK", Value = 6)]
			FOK = 6,
			[global::ProtoBuf.ProtoEnumAttribute(Name = @"ATO", Value = 7)]
			ATO = 7,
			[global::ProtoBuf.ProtoEnumAttribute(Name = @"ATC", Value = 8)]
			ATC = 8
		}

		#endregion

	}
}
