using ProtoBuf;
using System.ComponentModel;

namespace WebAPI_1
{
	[global::ProtoBuf.ProtoContractAttribute(Name = @"UserAttribute")]
	#if !NO_RUNTIME_1
	[System.Serializable]
	#endif
	public class UserAttribute : global::ProtoBuf.IExtensible
	{

		private string _name;
		[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}
		private string _value = "";
		[global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = @"value", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string value
		{
			get { return _value; }
			set { _value = value; }
		}
		private bool _delete = false;
		[global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name = @"delete", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(false)]
		public bool delete
		{
			get { return _delete; }
			set { _delete = value; }
		}
		private global::ProtoBuf.IExtension _extensionObject = null;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref _extensionObject, createIfMissing); }
	}
}
