using ProtoBuf;
using System.ComponentModel;

namespace WebAPI_1
{
	[global::ProtoBuf.ProtoContractAttribute(Name = @"SyntheticStrategyProperties")]
	#if !NO_RUNTIME_1
	[System.Serializable]
	#endif
	public class SyntheticStrategyProperties : global::ProtoBuf.IExtensible
	{
		private WebAPI_1.StrategyTradingParameters _strategy_trading_parameters = null;
		[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"strategy_trading_parameters", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public WebAPI_1.StrategyTradingParameters strategy_trading_parameters
		{
			get { return _strategy_trading_parameters; }
			set { _strategy_trading_parameters = value; }
		}
		private string _origin_order_id = "";
		[global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = @"origin_order_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string origin_order_id
		{
			get { return _origin_order_id; }
			set { _origin_order_id = value; }
		}
		private string _root_order_id = "";
		[global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name = @"root_order_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string root_order_id
		{
			get { return _root_order_id; }
			set { _root_order_id = value; }
		}

		private uint _node_index = default(uint);
		[global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name = @"node_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint node_index
		{
			get { return _node_index; }
			set { _node_index = value; }
		}
		private global::ProtoBuf.IExtension _extensionObject = null;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref _extensionObject, createIfMissing); }
	}
}
