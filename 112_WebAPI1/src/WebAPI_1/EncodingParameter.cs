/*
 * Defines a protobuf-net message holding one required name/value pair of strings, used as an
 * element of Encoding's parameter list.
 */
using ProtoBuf;
using System;
using System.Runtime.CompilerServices;

namespace WebAPI_1
{
	[Serializable]
	[ProtoContract(Name = "EncodingParameter")]
	public class EncodingParameter : IExtensible
	{
		private string nameValue;

		private string valueValue;

		private IExtension extensionObject;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public EncodingParameter()
		{
		}

		/// <summary>
		/// Both fields are required, so protobuf-net writes them even when empty, unlike the
		/// optional string fields elsewhere that declare an empty-string default.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name = "name", DataFormat = DataFormat.Default)]
		public string name
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		[ProtoMember(2, IsRequired = true, Name = "value", DataFormat = DataFormat.Default)]
		public string value
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		/// <summary>
		/// protobuf-net calls this to store or fetch unknown fields, passing createIfMissing as
		/// true when it has unrecognised data to keep.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return null;
		}
	}
}
