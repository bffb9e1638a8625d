/*
 * Holds one order's status as a protobuf-net message contract. Each public property wraps a
 * private field, and its ProtoMember attribute gives the wire tag, whether the value is required
 * and how a number is encoded. Scalar and message properties have setters. The repeated ones
 * expose lists that exist from construction and are filled in place. Several times appear twice,
 * as an Obsolete ZigZag long and as a Timestamp under a higher tag. Fields this contract does not
 * declare are kept through the IExtensible hook at the end.
 */
using google.protobuf;
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;

namespace WebAPI_1
{
	[Serializable]
	[ProtoContract(Name="OrderStatus")]
	public class OrderStatus : IExtensible
	{
		/// <summary>
		/// Created once and never replaced, so the serializer appends decoded items to this same
		/// instance. An empty list writes no tag-1 entries.
		/// </summary>
		private readonly List<uint> _subscription_id = new List<uint>();
		private bool _is_snapshot;
		private uint _status;
		private string _order_id;
		private string _chain_order_id;
		/// <summary>
		/// Starts equal to the DefaultValue declared on exec_order_id, so an untouched instance
		/// omits tag 6 on output.
		/// </summary>
		private string _exec_order_id = "";
		private long _status_utc_time;
		private Timestamp _status_utc_timestamp;
		private long _submission_utc_time;
		private Timestamp _submission_utc_timestamp;
		private uint _fill_qty;
		private uint _fill_cnt;
		private long _avg_fill_price;
		private double _avg_fill_price_correct;
		private long _active_at_utc_time;
		private Timestamp _active_at_utc_timestamp;
		private uint _remaining_qty;
		private Order _order;
		private readonly List<TransactionStatus> _transaction_status = new List<TransactionStatus>();
		private string _entered_by_user;
		private long _first_statement_date;
		private long _last_statement_date;
		private readonly List<ContractMetadata> _contract_metadata = new List<ContractMetadata>();
		private int _account_id;
		private CompoundOrderStructure _compound_order_structure;
		private uint _hang_count;
		private SyntheticStrategyProperties _strategy_properties;
		/// <summary>
		/// Lazily allocated holder for wire data not matched by any ProtoMember. GetExtensionObject
		/// fills it through a ref parameter.
		/// </summary>
		private IExtension extensionObject;

		/// <summary>
		/// Repeated uint with no IsPacked, so each element is written as its own tag-1 varint.
		/// TwosComplement on an unsigned value is a plain varint.
		/// </summary>
		[ProtoMember(1, DataFormat=DataFormat.TwosComplement, Name="subscription_id")]
		public List<uint> subscription_id
		{
			get
			{
				return this._subscription_id;
			}
		}

		/// <summary>
		/// Optional with DefaultValue(false): a false value is skipped when writing, and an absent
		/// tag leaves false after reading.
		/// </summary>
		[DefaultValue(false)]
		[ProtoMember(2, IsRequired=false, DataFormat=DataFormat.Default, Name="is_snapshot")]
		public bool is_snapshot
		{
			get
			{
				return this._is_snapshot;
			}
			set
			{
				this._is_snapshot = value;
			}
		}

		/// <summary>
		/// IsRequired=true forces tag 3 to be written even when the value is 0, unlike the optional
		/// members that equal their DefaultValue.
		/// </summary>
		[ProtoMember(3, IsRequired=true, DataFormat=DataFormat.TwosComplement, Name="status")]
		public uint status
		{
			get
			{
				return this._status;
			}
			set
			{
				this._status = value;
			}
		}

		[ProtoMember(4, IsRequired=true, DataFormat=DataFormat.Default, Name="order_id")]
		public string order_id
		{
			get
			{
				return this._order_id;
			}
			set
			{
				this._order_id = value;
			}
		}

		[ProtoMember(5, IsRequired=true, DataFormat=DataFormat.Default, Name="chain_order_id")]
		public string chain_order_id
		{
			get
			{
				return this._chain_order_id;
			}
			set
			{
				this._chain_order_id = value;
			}
		}

		[DefaultValue("")]
		[ProtoMember(6, IsRequired=false, DataFormat=DataFormat.Default, Name="exec_order_id")]
		public string exec_order_id
		{
			get
			{
				return this._exec_order_id;
			}
			set
			{
				this._exec_order_id = value;
			}
		}

		/// <summary>
		/// ZigZag maps signed values to unsigned varints so that small negatives stay short, for
		/// example -1 becomes 1 and 1 becomes 2. Obsolete only warns callers at compile time, and
		/// tag 7 is still read and written.
		/// </summary>
		[DefaultValue(0L)]
		[Obsolete]
		[ProtoMember(7, IsRequired=false, DataFormat=DataFormat.ZigZag, Name="status_utc_time")]
		public long status_utc_time
		{
			get
			{
				return this._status_utc_time;
			}
			set
			{
				this._status_utc_time = value;
			}
		}

		/// <summary>
		/// Required Timestamp message under tag 24, declared alongside the Obsolete long
		/// status_utc_time under tag 7.
		/// </summary>
		[ProtoMember(24, IsRequired=true, DataFormat=DataFormat.Default, Name="status_utc_timestamp")]
		public Timestamp status_utc_timestamp
		{
			get
			{
				return this._status_utc_timestamp;
			}
			set
			{
				this._status_utc_timestamp = value;
			}
		}

		[DefaultValue(0L)]
		[Obsolete]
		[ProtoMember(8, IsRequired=false, DataFormat=DataFormat.ZigZag, Name="submission_utc_time")]
		public long submission_utc_time
		{
			get
			{
				return this._submission_utc_time;
			}
			set
			{
				this._submission_utc_time = value;
			}
		}

		[ProtoMember(25, IsRequired=true, DataFormat=DataFormat.Default, Name="submission_utc_timestamp")]
		public Timestamp submission_utc_timestamp
		{
			get
			{
				return this._submission_utc_timestamp;
			}
			set
			{
				this._submission_utc_timestamp = value;
			}
		}

		[ProtoMember(9, IsRequired=true, DataFormat=DataFormat.TwosComplement, Name="fill_qty")]
		public uint fill_qty
		{
			get
			{
				return this._fill_qty;
			}
			set
			{
				this._fill_qty = value;
			}
		}

		[ProtoMember(10, IsRequired=true, DataFormat=DataFormat.TwosComplement, Name="fill_cnt")]
		public uint fill_cnt
		{
			get
			{
				return this._fill_cnt;
			}
			set
			{
				this._fill_cnt = value;
			}
		}

		/// <summary>
		/// A signed long with ZigZag, unlike the double avg_fill_price_correct under tag 27, which
		/// carries the same DataFormat flag but a different CLR type.
		/// </summary>
		[ProtoMember(11, IsRequired=true, DataFormat=DataFormat.ZigZag, Name="avg_fill_price")]
		public long avg_fill_price
		{
			get
			{
				return this._avg_fill_price;
			}
			set
			{
				this._avg_fill_price = value;
			}
		}

		[ProtoMember(27, IsRequired=true, DataFormat=DataFormat.TwosComplement, Name="avg_fill_price_correct")]
		public double avg_fill_price_correct
		{
			get
			{
				return this._avg_fill_price_correct;
			}
			set
			{
				this._avg_fill_price_correct = value;
			}
		}

		[DefaultValue(0L)]
		[Obsolete]
		[ProtoMember(12, IsRequired=false, DataFormat=DataFormat.ZigZag, Name="active_at_utc_time")]
		public long active_at_utc_time
		{
			get
			{
				return this._active_at_utc_time;
			}
			set
			{
				this._active_at_utc_time = value;
			}
		}

		/// <summary>
		/// Optional message with DefaultValue(null): it is written only when set, and it stays null
		/// when tag 26 is absent.
		/// </summary>
		[DefaultValue(null)]
		[ProtoMember(26, IsRequired=false, DataFormat=DataFormat.Default, Name="active_at_utc_timestamp")]
		public Timestamp active_at_utc_timestamp
		{
			get
			{
				return this._active_at_utc_timestamp;
			}
			set
			{
				this._active_at_utc_timestamp = value;
			}
		}

		[ProtoMember(13, IsRequired=true, DataFormat=DataFormat.TwosComplement, Name="remaining_qty")]
		public uint remaining_qty
		{
			get
			{
				return this._remaining_qty;
			}
			set
			{
				this._remaining_qty = value;
			}
		}

		/// <summary>
		/// Nested Order message, optional under tag 14 and null unless the sender included it.
		/// </summary>
		[DefaultValue(null)]
		[ProtoMember(14, IsRequired=false, DataFormat=DataFormat.Default, Name="order")]
		public Order order
		{
			get
			{
				return this._order;
			}
			set
			{
				this._order = value;
			}
		}

		/// <summary>
		/// Repeated message list, filled in place like subscription_id, with one tag-15 entry per
		/// TransactionStatus.
		/// </summary>
		[ProtoMember(15, DataFormat=DataFormat.Default, Name="transaction_status")]
		public List<TransactionStatus> transaction_status
		{
			get
			{
				return this._transaction_status;
			}
		}

		[ProtoMember(16, IsRequired=true, DataFormat=DataFormat.Default, Name="entered_by_user")]
		public string entered_by_user
		{
			get
			{
				return this._entered_by_user;
			}
			set
			{
				this._entered_by_user = value;
			}
		}

		/// <summary>
		/// Required, whereas last_statement_date under tag 18 is optional with default 0. Both use
		/// ZigZag.
		/// </summary>
		[ProtoMember(17, IsRequired=true, DataFormat=DataFormat.ZigZag, Name="first_statement_date")]
		public long first_statement_date
		{
			get
			{
				return this._first_statement_date;
			}
			set
			{
				this._first_statement_date = value;
			}
		}

		[DefaultValue(0L)]
		[ProtoMember(18, IsRequired=false, DataFormat=DataFormat.ZigZag, Name="last_statement_date")]
		public long last_statement_date
		{
			get
			{
				return this._last_statement_date;
			}
			set
			{
				this._last_statement_date = value;
			}
		}

		/// <summary>
		/// Getter-only repeated list, filled in place, with one tag-19 entry per ContractMetadata.
		/// </summary>
		[ProtoMember(19, DataFormat=DataFormat.Default, Name="contract_metadata")]
		public List<ContractMetadata> contract_metadata
		{
			get
			{
				return this._contract_metadata;
			}
		}

		/// <summary>
		/// A signed int encoded with ZigZag, so -3 goes on the wire as 5 and 3 as 6.
		/// </summary>
		[ProtoMember(20, IsRequired=true, DataFormat=DataFormat.ZigZag, Name="account_id")]
		public int account_id
		{
			get
			{
				return this._account_id;
			}
			set
			{
				this._account_id = value;
			}
		}

		[DefaultValue(null)]
		[ProtoMember(21, IsRequired=false, DataFormat=DataFormat.Default, Name="compound_order_structure")]
		public CompoundOrderStructure compound_order_structure
		{
			get
			{
				return this._compound_order_structure;
			}
			set
			{
				this._compound_order_structure = value;
			}
		}

		/// <summary>
		/// Optional, so a zero count is omitted from the output.
		/// </summary>
		[DefaultValue(0L)]
		[ProtoMember(22, IsRequired=false, DataFormat=DataFormat.TwosComplement, Name="hang_count")]
		public uint hang_count
		{
			get
			{
				return this._hang_count;
			}
			set
			{
				this._hang_count = value;
			}
		}

		[DefaultValue(null)]
		[ProtoMember(23, IsRequired=false, DataFormat=DataFormat.Default, Name="strategy_properties")]
		public SyntheticStrategyProperties strategy_properties
		{
			get
			{
				return this._strategy_properties;
			}
			set
			{
				this._strategy_properties = value;
			}
		}

		/// <summary>
		/// Empty because the field initializers have already created the three lists and set
		/// exec_order_id.
		/// </summary>
		[DebuggerNonUserCode]
		public OrderStatus()
		{
		}

		/// <summary>
		/// Explicit IExtensible implementation. With createIfMissing false it returns the current
		/// holder, possibly null. With true it allocates one into extensionObject first.
		/// </summary>
		[DebuggerNonUserCode]
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
