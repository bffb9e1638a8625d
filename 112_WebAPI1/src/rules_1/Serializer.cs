/*
 * Protocol-buffer message types, mapped by protobuf-net attributes, for setting, deleting and
 * listing rules. A RuleRequest carries a request_id and optional set, delete or list sub-requests.
 * A RuleResult echoes a request_id with a numeric result_code, optional details and the matching
 * sub-result. RuleDefinition joins an id, tags, an optional expiry, Action items with destinations
 * and an OrderEventRule of accounts and statuses. Every class implements IExtensible, so fields
 * with tags it does not declare are kept in an extension object rather than dropped.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using ProtoBuf;

namespace rules_1
{
	/// <summary>
	/// Envelope of a rule request. The ProtoMember tag numbers define the wire format, not the
	/// property names, so changing a tag breaks exchange with peers already using it. Nothing here
	/// stops more than one of tags 2 to 4 being set at once.
	/// </summary>
	[Serializable, ProtoContract(Name = "RuleRequest")]
	public class RuleRequest : IExtensible
	{
		[DebuggerNonUserCode]
		[CompilerGenerated]
		public RuleRequest()
		{
		}

		/// <summary>
		/// IsRequired makes protobuf-net write this field even when it holds a default value. Its
		/// key byte is (1 &lt;&lt; 3) | 2 = 0x0A, which marks a length-delimited string.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name = "request_id", DataFormat = DataFormat.Default)]
		public string request_id
		{
			[DebuggerNonUserCode]
			[CompilerGenerated]
			get
			{
				return this.request_idField;
			}
			[DebuggerNonUserCode]
			[CompilerGenerated]
			set
			{
				this.request_idField = value;
			}
		}

		/// <summary>
		/// With DefaultValue(null) and IsRequired false, a null sub-request is left out of the
		/// output, so an absent field reads back as null.
		/// </summary>
		[DefaultValue(null)]
		[ProtoMember(2, IsRequired = false, Name = "set_rule_request", DataFormat = DataFormat.Default)]
		public SetRuleRequest set_rule_request
		{
			[DebuggerNonUserCode]
			[CompilerGenerated]
			get
			{
				return this._set_rule_request;
			}
			[DebuggerNonUserCode]
			[CompilerGenerated]
			set
			{
				this._set_rule_request = value;
			}
		}

		[DefaultValue(null)]
		[ProtoMember(3, IsRequired = false, Name = "delete_rule_request", DataFormat = DataFormat.Default)]
		public DeleteRuleRequest delete_rule_request
		{
			[DebuggerNonUserCode]
			[CompilerGenerated]
			get
			{
				return this._delete_rule_request;
			}
			[DebuggerNonUserCode]
			[CompilerGenerated]
			set
			{
				this._delete_rule_request = value;
			}
		}

		[DefaultValue(null)]
		[ProtoMember(4, IsRequired = false, Name = "rules_list_request", DataFormat = DataFormat.Default)]
		public RulesListRequest rules_list_request
		{
			[DebuggerNonUserCode]
			[CompilerGenerated]
			get
			{
				return this._rules_list_request;
			}
			[DebuggerNonUserCode]
			[CompilerGenerated]
			set
			{
				this._rules_list_request = value;
			}
		}

		/// <summary>
		/// Hands protobuf-net the store for fields this class does not declare.
		/// Extensible.GetExtensionObject creates it in extensionObject on first need when
		/// createIfMissing is true, and otherwise returns what is there, possibly null. This lets
		/// unknown data be written back out.
		/// </summary>
		[DebuggerNonUserCode]
		[CompilerGenerated]
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private string request_idField;

		private SetRuleRequest _set_rule_request;

		private DeleteRuleRequest _delete_rule_request;

		private RulesListRequest _rules_list_request;

		private IExtension extensionObject;
	}
}

namespace rules_1
{
	/// <summary>
	/// Reply to a RuleRequest, matched to it through request_id. result_code is a plain uint rather
	/// than the nested ResultCode enum, so codes outside the enum still deserialise.
	/// </summary>
	[Serializable, ProtoContract(Name = "RuleResult")]
	public class RuleResult : IExtensible
	{
		[DebuggerNonUserCode]
		[CompilerGenerated]
		public RuleResult()
		{
		}

		[ProtoMember(1, IsRequired = true, Name = "request_id", DataFormat = DataFormat.Default)]
		public string request_id
		{
			[DebuggerNonUserCode]
			[CompilerGenerated]
			get
			{
				return this._request_id;
			}
			[DebuggerNonUserCode]
			[CompilerGenerated]
			set
			{
				this._request_id = value;
			}
		}

		/// <summary>
		/// TwosComplement on a uint gives the standard varint. For example, FAILURE (101) is
		/// written as key 0x10, from (2 &lt;&lt; 3) | 0, then the single byte 0x65, because 101 is
		/// below 128.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name = "result_code", DataFormat = DataFormat.TwosComplement)]
		public uint result_code
		{
			[DebuggerNonUserCode]
			[CompilerGenerated]
			get
			{
				return this._result_code;
			}
			[DebuggerNonUserCode]
			[CompilerGenerated]
			set
			{
				this._result_code = value;
			}
		}

		[DefaultValue(null)]
		[ProtoMember(3, IsRequired = false, Name = "details", DataFormat = DataFormat.Default)]
		public shared_1.Text details
		{
			[DebuggerNonUserCode]
			[CompilerGenerated]
			get
			{
				return this._details;
			}
			[DebuggerNonUserCode]
			[CompilerGenerated]
			set
			{
				this._details = value;
			}
		}

		/// <summary>
		/// An empty SetRuleResult still marks presence: a non-null value is written as key (4
		/// &lt;&lt; 3) | 2 = 0x22 followed by length 0x00, while null writes nothing.
		/// </summary>
		[DefaultValue(null)]
		[ProtoMember(4, IsRequired = false, Name = "set_rule_result", DataFormat = DataFormat.Default)]
		public SetRuleResult set_rule_result
		{
			[DebuggerNonUserCode]
			[CompilerGenerated]
			get
			{
				return this._set_rule_result;
			}
			[DebuggerNonUserCode]
			[CompilerGenerated]
			set
			{
				this._set_rule_result = value;
			}
		}

		[DefaultValue(null)]
		[ProtoMember(5, IsRequired = false, Name = "delete_rule_result", DataFormat = DataFormat.Default)]
		public DeleteRuleResult delete_rule_result
		{
			[DebuggerNonUserCode]
			[CompilerGenerated]
			get
			{
				return this._delete_rule_result;
			}
			[DebuggerNonUserCode]
			[CompilerGenerated]
			set
			{
				this._delete_rule_result = value;
			}
		}

		[DefaultValue(null)]
		[ProtoMember(6, IsRequired = false, Name = "rules_list_result", DataFormat = DataFormat.Default)]
		public RulesListResult rules_list_result
		{
			[DebuggerNonUserCode]
			[CompilerGenerated]
			get
			{
				return this._rules_list_result;
			}
			[DebuggerNonUserCode]
			[CompilerGenerated]
			set
			{
				this._rules_list_result = value;
			}
		}

		[DebuggerNonUserCode]
		[CompilerGenerated]
		ProtoBuf.IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private string _request_id;

		private uint _result_code;

		private shared_1.Text _details;

		private SetRuleResult _set_rule_result;

		private DeleteRuleResult _delete_rule_result;

		private RulesListResult _rules_list_result;

		private IExtension extensionObject;

		/// <summary>
		/// Named codes for result_code, compared with a cast such as result_code ==
		/// (uint)ResultCode.FAILURE, which is 101. Values 1 to 100 have no member, and the Value in
		/// ProtoEnum fixes the number used on the wire.
		/// </summary>
		[ProtoContract(Name = "ResultCode")]
		public enum ResultCode
		{
			[ProtoEnum(Name = "SUCCESS", Value = 0)]
			SUCCESS,

			[ProtoEnum(Name = "FAILURE", Value = 101)]
			FAILURE = 101
		}
	}
}

namespace rules_1
{
	/// <summary>
	/// One rule: a required rule_id, repeated tags and actions, an optional expiry Timestamp and an
	/// optional OrderEventRule. The repeated members have getters only, so callers fill them with
	/// Add, and protobuf-net appends into the same lists while reading.
	/// </summary>
	[Serializable, ProtoContract(Name = "RuleDefinition")]
	public class RuleDefinition : IExtensible
	{
		[DebuggerNonUserCode]
		[CompilerGenerated]
		public RuleDefinition()
		{
		}

		[ProtoMember(1, IsRequired = true, Name = "rule_id", DataFormat = DataFormat.Default)]
		public string rule_id
		{
			[DebuggerNonUserCode]
			[CompilerGenerated]
			get
			{
				return this._rule_id;
			}
			[DebuggerNonUserCode]
			[CompilerGenerated]
			set
			{
				this._rule_id = value;
			}
		}

		/// <summary>
		/// Each string is written under its own key 0x12, from (2 &lt;&lt; 3) | 2, in list order.
		/// An empty list writes nothing, so it cannot be told apart from a missing field.
		/// </summary>
		[ProtoMember(2, Name = "rule_tag", DataFormat = DataFormat.Default)]
		public List<string> rule_tag
		{
			[DebuggerNonUserCode]
			[CompilerGenerated]
			get
			{
				return this._rule_tag;
			}
		}

		/// <summary>
		/// google.protobuf.Timestamp counts seconds and nanoseconds since the Unix epoch in UTC.
		/// Null leaves the expiry field off the wire.
		/// </summary>
		[DefaultValue(null)]
		[ProtoMember(3, IsRequired = false, Name = "expiration_utc_time", DataFormat = DataFormat.Default)]
		public google.protobuf.Timestamp expiration_utc_time
		{
			[DebuggerNonUserCode]
			[CompilerGenerated]
			get
			{
				return this._expiration_utc_time;
			}
			[DebuggerNonUserCode]
			[CompilerGenerated]
			set
			{
				this._expiration_utc_time = value;
			}
		}

		[ProtoMember(4, Name = "action", DataFormat = DataFormat.Default)]
		public List<Action> action
		{
			[DebuggerNonUserCode]
			[CompilerGenerated]
			get
			{
				return this._action;
			}
		}

		[DefaultValue(null)]
		[ProtoMember(5, IsRequired = false, Name = "order_event_rule", DataFormat = DataFormat.Default)]
		public OrderEventRule order_event_rule
		{
			[DebuggerNonUserCode]
			[CompilerGenerated]
			get
			{
				return this._order_event_rule;
			}
			[DebuggerNonUserCode]
			[CompilerGenerated]
			set
			{
				this._order_event_rule = value;
			}
		}

		[DebuggerNonUserCode]
		[CompilerGenerated]
		ProtoBuf.IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private string _rule_id;

		private readonly List<string> _rule_tag = new List<string>();

		private google.protobuf.Timestamp _expiration_utc_time;

		private readonly List<Action> _action = new List<Action>();

		private OrderEventRule _order_event_rule;

		private IExtension extensionObject;
	}
}

namespace rules_1
{
	/// <summary>
	/// Only tag 4 is declared, so incoming fields with tags 1 to 3 or any other number go to the
	/// extension object instead of a property.
	/// </summary>
	[Serializable, ProtoContract(Name = "Action")]
	public class Action : IExtensible
	{
		[DebuggerNonUserCode]
		[CompilerGenerated]
		public Action()
		{
		}

		[ProtoMember(4, Name = "destination", DataFormat = DataFormat.Default)]
		public List<shared_1.Destination> destination
		{
			[DebuggerNonUserCode]
			[CompilerGenerated]
			get
			{
				return this._destination;
			}
		}

		[DebuggerNonUserCode]
		[CompilerGenerated]
		ProtoBuf.IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private readonly List<shared_1.Destination> _destination = new List<shared_1.Destination>();

		private IExtension extensionObject;
	}
}

namespace rules_1
{
	/// <summary>
	/// Lists of account ids and status codes. Each is a repeated field written one element per key,
	/// since none is marked packed.
	/// </summary>
	[Serializable, ProtoContract(Name = "OrderEventRule")]
	public class OrderEventRule : IExtensible
	{
		[DebuggerNonUserCode]
		[CompilerGenerated]
		public OrderEventRule()
		{
		}

		/// <summary>
		/// ZigZag maps signed values to small varints: 0 to 0, -1 to 1, 1 to 2 and -2 to 3. So an
		/// account id of -1 is written as key 0x08 then byte 0x01, instead of the ten bytes a plain
		/// negative varint needs.
		/// </summary>
		[ProtoMember(1, Name = "account_id", DataFormat = DataFormat.ZigZag)]
		public List<int> account_id
		{
			[DebuggerNonUserCode]
			[CompilerGenerated]
			get
			{
				return this._account_id;
			}
		}

		/// <summary>
		/// Held as raw uint codes; no enum here limits which values are written or read.
		/// </summary>
		[ProtoMember(2, Name = "order_status", DataFormat = DataFormat.TwosComplement)]
		public List<uint> order_status
		{
			[DebuggerNonUserCode]
			[CompilerGenerated]
			get
			{
				return this._order_status;
			}
		}

		[ProtoMember(3, Name = "transaction_status", DataFormat = DataFormat.TwosComplement)]
		public List<uint> transaction_status
		{
			[DebuggerNonUserCode]
			[CompilerGenerated]
			get
			{
				return this._transaction_status;
			}
		}

		[DebuggerNonUserCode]
		[CompilerGenerated]
		ProtoBuf.IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private readonly List<int> _account_id = new List<int>();

		private readonly List<uint> _order_status = new List<uint>();

		private readonly List<uint> _transaction_status = new List<uint>();

		private IExtension extensionObject;
	}
}

namespace rules_1
{
	/// <summary>
	/// Wraps the RuleDefinition to store under tag 1, which is marked required.
	/// </summary>
	[Serializable, ProtoContract(Name = "SetRuleRequest")]
	public class SetRuleRequest : IExtensible
	{
		[DebuggerNonUserCode]
		[CompilerGenerated]
		public SetRuleRequest()
		{
		}

		[ProtoMember(1, IsRequired = true, Name = "rule_definition", DataFormat = DataFormat.Default)]
		public RuleDefinition rule_definition
		{
			[DebuggerNonUserCode]
			[CompilerGenerated]
			get
			{
				return this._rule_definition;
			}
			[DebuggerNonUserCode]
			[CompilerGenerated]
			set
			{
				this._rule_definition = value;
			}
		}

		[DebuggerNonUserCode]
		[CompilerGenerated]
		ProtoBuf.IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private RuleDefinition _rule_definition;

		private IExtension extensionObject;
	}
}

namespace rules_1
{
	/// <summary>
	/// Has no fields of its own. Its meaning comes from being present under RuleResult tag 4, and
	/// any unknown fields received with it are kept by the extension object.
	/// </summary>
	[Serializable, ProtoContract(Name = "SetRuleResult")]
	public class SetRuleResult : IExtensible
	{
		[DebuggerNonUserCode]
		[CompilerGenerated]
		public SetRuleResult()
		{
		}

		[DebuggerNonUserCode]
		[CompilerGenerated]
		ProtoBuf.IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private IExtension extensionObject;
	}
}

namespace rules_1
{
	/// <summary>
	/// Names the rule to remove by rule_id under required tag 1.
	/// </summary>
	[Serializable, ProtoContract(Name = "DeleteRuleRequest")]
	public class DeleteRuleRequest : IExtensible
	{
		[DebuggerNonUserCode]
		[CompilerGenerated]
		public DeleteRuleRequest()
		{
		}

		[ProtoMember(1, IsRequired = true, Name = "rule_id", DataFormat = DataFormat.Default)]
		public string rule_id
		{
			[DebuggerNonUserCode]
			[CompilerGenerated]
			get
			{
				return this.rule_idField;
			}
			[DebuggerNonUserCode]
			[CompilerGenerated]
			set
			{
				this.rule_idField = value;
			}
		}

		[DebuggerNonUserCode]
		[CompilerGenerated]
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private string rule_idField;

		private IExtension extensionObject;
	}
}

namespace rules_1
{
	/// <summary>
	/// Empty like SetRuleResult. A non-null value under RuleResult tag 5 is written as key 0x2A,
	/// from (5 &lt;&lt; 3) | 2, and length 0x00.
	/// </summary>
	[Serializable, ProtoContract(Name = "DeleteRuleResult")]
	public class DeleteRuleResult : IExtensible
	{
		[DebuggerNonUserCode]
		[CompilerGenerated]
		public DeleteRuleResult()
		{
		}

		[DebuggerNonUserCode]
		[CompilerGenerated]
		ProtoBuf.IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private IExtension extensionObject;
	}
}

namespace rules_1
{
	/// <summary>
	/// Holds only repeated rule_tag strings under tag 1. With no tags added and no extension data,
	/// the message body is empty.
	/// </summary>
	[Serializable, ProtoContract(Name = "RulesListRequest")]
	public class RulesListRequest : IExtensible
	{
		[DebuggerNonUserCode]
		[CompilerGenerated]
		public RulesListRequest()
		{
		}

		[ProtoMember(1, Name = "rule_tag", DataFormat = DataFormat.Default)]
		public List<string> rule_tag
		{
			[DebuggerNonUserCode]
			[CompilerGenerated]
			get
			{
				return this._rule_tag;
			}
		}

		[DebuggerNonUserCode]
		[CompilerGenerated]
		ProtoBuf.IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private readonly List<string> _rule_tag = new List<string>();

		private IExtension extensionObject;
	}
}

namespace rules_1
{
	/// <summary>
	/// Returns rule definitions as repeated embedded messages under tag 1. Each is written in list
	/// order as key 0x0A, its length, then the encoded RuleDefinition.
	/// </summary>
	[Serializable, ProtoContract(Name = "RulesListResult")]
	public class RulesListResult : IExtensible
	{
		[DebuggerNonUserCode]
		[CompilerGenerated]
		public RulesListResult()
		{
		}

		[ProtoMember(1, Name = "rule_definition", DataFormat = DataFormat.Default)]
		public List<RuleDefinition> rule_definition
		{
			[DebuggerNonUserCode]
			[CompilerGenerated]
			get
			{
				return this._rule_definition;
			}
		}

		[DebuggerNonUserCode]
		[CompilerGenerated]
		ProtoBuf.IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private readonly List<RuleDefinition> _rule_definition = new List<RuleDefinition>();

		private IExtension extensionObject;
	}
}
