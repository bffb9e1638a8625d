/*
 * Defines the protobuf-net reply to a password prompt. All three fields are required: a fixed32
 * request_id plus encoding_type and password strings. Field 1 uses the same number and format as
 * request_id in PasswordRequest.
 */
using ProtoBuf;
using System;
using System.Runtime.CompilerServices;

namespace WebAPI_1
{
	[Serializable]
	[ProtoContract(Name = "PasswordResponse")]
	public class PasswordResponse : IExtensible
	{
		private uint requestIdValue;

		private string encodingTypeValue;

		private string passwordValue;

		private IExtension extensionObject;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public PasswordResponse()
		{
		}

		/// <summary>
		/// Required fixed32, so it is always written as four bytes, even when zero.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name = "request_id", DataFormat = DataFormat.FixedSize)]
		public uint request_id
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
		/// Required, so it is always written, even when empty. Its field number and format match
		/// encoding_type in Encoding.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name = "encoding_type", DataFormat = DataFormat.Default)]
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

		[ProtoMember(3, IsRequired = true, Name = "password", DataFormat = DataFormat.Default)]
		public string password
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
