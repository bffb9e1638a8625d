/*
 * Defines the protobuf-net message for a password prompt. It carries a required request_id and
 * password_type, optional prompt strings, and a repeated list of Encoding messages. password_type
 * is a plain uint whose values line up with the nested PasswordType enum.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.ComponentModel;

namespace WebAPI_1
{
	[Serializable]
	[ProtoContract(Name = "PasswordRequest")]
	public class PasswordRequest : IExtensible
	{
		/// <summary>
		/// Wire values start at 1 and rise by one per member: STATIC 1, ONE_TIME 2, NEW_STATIC 3,
		/// CUR_AND_NEW_STATIC 4, TEXT 5.
		/// </summary>
		[ProtoContract(Name = "PasswordType")]
		public enum PasswordType
		{
			[ProtoEnum(Name = "STATIC", Value = 1)]
			STATIC = 1,
			[ProtoEnum(Name = "ONE_TIME", Value = 2)]
			ONE_TIME,
			[ProtoEnum(Name = "NEW_STATIC", Value = 3)]
			NEW_STATIC,
			[ProtoEnum(Name = "CUR_AND_NEW_STATIC", Value = 4)]
			CUR_AND_NEW_STATIC,
			[ProtoEnum(Name = "TEXT", Value = 5)]
			TEXT
		}

		private uint requestIdValue;

		/// <summary>
		/// Stores the type as a raw number, not the enum, so a value outside 1 to 5 is still
		/// accepted as-is.
		/// </summary>
		private uint passwordTypeValue;

		private string userPromptTypeValue;

		private string userPromptTypeAltValue;

		private string userPromptValue;

		private readonly List<Encoding> encodingValue;

		private IExtension extensionObject;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public PasswordRequest()
		{
		}

		/// <summary>
		/// Field 1 is a required fixed32, the same number and format as request_id in
		/// PasswordResponse.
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
		/// Read against PasswordType: a value of 4 means CUR_AND_NEW_STATIC. FixedSize makes it a
		/// four-byte fixed32, not the varint normally used for enums.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name = "password_type", DataFormat = DataFormat.FixedSize)]
		public uint password_type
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
		/// Fields 3 to 5 are optional prompt strings, each skipped on the wire when empty.
		/// </summary>
		[ProtoMember(3, IsRequired = false, Name = "user_prompt_type", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string user_prompt_type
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

		[ProtoMember(4, IsRequired = false, Name = "user_prompt_type_alt", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string user_prompt_type_alt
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

		[ProtoMember(5, IsRequired = false, Name = "user_prompt", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string user_prompt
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
		/// Encoding here resolves to WebAPI_1.Encoding, the message type in this namespace. Each
		/// element is written as its own length-delimited field-6 entry into the getter's list.
		/// </summary>
		[ProtoMember(6, Name = "encoding", DataFormat = DataFormat.Default)]
		public List<Encoding> encoding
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
