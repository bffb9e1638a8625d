/*
 * Defines a protobuf-net message for one encoding choice. It carries a required type string, a
 * required numeric rank, and a repeated list of EncodingParameter messages nested under field 3.
 * PasswordRequest holds a list of these.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace WebAPI_1
{
	[Serializable]
	[ProtoContract(Name = "Encoding")]
	public class Encoding : IExtensible
	{
		private string encodingTypeValue;

		private uint priorityRankValue;

		private readonly List<EncodingParameter> encodingParameterValue;

		private IExtension extensionObject;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Encoding()
		{
		}

		/// <summary>
		/// IsRequired makes protobuf-net write the field even when it holds its default, so the
		/// type string is always on the wire.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name = "encoding_type", DataFormat = DataFormat.Default)]
		public string encoding_type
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
		/// FixedSize encodes the rank as fixed32, always four bytes. A rank of 1 therefore costs
		/// four bytes instead of the one byte a varint would need.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name = "priority_rank", DataFormat = DataFormat.FixedSize)]
		public uint priority_rank
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return 0u;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		/// <summary>
		/// Repeated field 3 writes each EncodingParameter as its own length-delimited entry. With
		/// no setter, the serializer fills the list the getter returns rather than replacing it.
		/// </summary>
		[ProtoMember(3, Name = "encoding_parameter", DataFormat = DataFormat.Default)]
		public List<EncodingParameter> encoding_parameter
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return null;
		}
	}
}
