/*
 * Defines a protobuf-net message with one optional text field, comment, plus a slot where the
 * serializer can keep fields it does not recognise while reading.
 */
using System;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using ProtoBuf;

namespace WebAPI_1
{
	[Serializable]
	[ProtoContract(Name = "AbortRoutine")]
	public class AbortRoutine : IExtensible
	{
		private string commentValue;

		private IExtension extensionObject;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public AbortRoutine()
		{
		}

		/// <summary>
		/// Field 1 is optional and declares the empty string as its default, so protobuf-net leaves
		/// it out of the output when it holds that value.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name = "comment", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string comment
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

		[MethodImpl(MethodImplOptions.NoInlining)]
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return null;
		}
	}
}
