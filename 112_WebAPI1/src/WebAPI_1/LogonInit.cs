/*
 * Defines the protobuf-net logon message. Three strings are required: user_name, client_app_id and
 * client_version. The other members are optional, each declaring a default (empty string, false or
 * zero), so protobuf-net omits any member that equals its default. Numeric members use FixedSize,
 * so each goes on the wire as a four-byte fixed32. The session_settings list, field 9, is the only
 * repeated member.
 */
using System;
using ProtoBuf;
using System.ComponentModel;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace WebAPI_1
{
	[Serializable]
	[ProtoContract(Name = "LogonInit")]
	public class LogonInit : IExtensible
	{
		private string userNameValue;

		private string privateLabelValue;

		private string clientAppIdValue;

		private string clientVersionValue;

		private bool dropConcurrentSessionValue;

		private uint collapsingLevelValue;

		private uint protocolVersionMinorValue;

		private uint protocolVersionMajorValue;

		/// <summary>
		/// Backing list for the repeated session_settings field; readonly, so the list itself is
		/// never reassigned after construction.
		/// </summary>
		private readonly List<uint> sessionSettingsValue;

		private uint bandwidthValue;

		private string dialectIdValue;

		private string fingerprintValue;

		private string operatingSystemValue;

		private string browserValue;

		private string deviceModelValue;

		private IExtension extensionObject;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public LogonInit()
		{
		}

		/// <summary>
		/// Field numbers 1 to 15 each fit in a one-byte tag, so every member of this message has a
		/// single-byte key on the wire.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name = "user_name", DataFormat = DataFormat.Default)]
		public string user_name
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
		/// Optional with an empty-string default; an empty private label is not written at all.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name = "private_label", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string private_label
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
		/// Required alongside user_name and client_version. In RestoreOrJoinSession the same name
		/// is optional, so the two messages do not share this rule.
		/// </summary>
		[ProtoMember(3, IsRequired = true, Name = "client_app_id", DataFormat = DataFormat.Default)]
		public string client_app_id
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

		[ProtoMember(4, IsRequired = true, Name = "client_version", DataFormat = DataFormat.Default)]
		public string client_version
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
		/// Declared default is false, so protobuf-net writes field 5 only when it is true.
		/// </summary>
		[ProtoMember(5, IsRequired = false, Name = "drop_concurrent_session", DataFormat = DataFormat.Default)]
		[DefaultValue(false)]
		public bool drop_concurrent_session
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return true;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		/// <summary>
		/// FixedSize means fixed32: a level of 3 takes four bytes, where a varint would take one.
		/// The zero default means a level of 0 is omitted.
		/// </summary>
		[ProtoMember(6, IsRequired = false, Name = "collapsing_level", DataFormat = DataFormat.FixedSize)]
		[DefaultValue(0u)]
		public uint collapsing_level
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
		/// Minor version has the lower field number (7) and major the higher (8). Readers must
		/// match by number, not by declaration order.
		/// </summary>
		[ProtoMember(7, IsRequired = false, Name = "protocol_version_minor", DataFormat = DataFormat.FixedSize)]
		[DefaultValue(0u)]
		public uint protocol_version_minor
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

		[ProtoMember(8, IsRequired = false, Name = "protocol_version_major", DataFormat = DataFormat.FixedSize)]
		[DefaultValue(0u)]
		public uint protocol_version_major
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
		/// Repeated field with no IsPacked, so each uint is written as its own field-9 entry of
		/// four fixed bytes. Two settings cost two tags plus eight bytes. The serializer appends
		/// into the existing list because there is no setter.
		/// </summary>
		[ProtoMember(9, Name = "session_settings", DataFormat = DataFormat.FixedSize)]
		public List<uint> session_settings
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
		}

		/// <summary>
		/// Optional fixed32 with a zero default; a bandwidth of 0 is not sent.
		/// </summary>
		[ProtoMember(10, IsRequired = false, Name = "bandwidth", DataFormat = DataFormat.FixedSize)]
		[DefaultValue(0u)]
		public uint bandwidth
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
		/// Fields 11 to 15 are optional client-description strings, each omitted when empty because
		/// of its empty-string default.
		/// </summary>
		[ProtoMember(11, IsRequired = false, Name = "dialect_id", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string dialect_id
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

		[ProtoMember(12, IsRequired = false, Name = "fingerprint", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string fingerprint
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

		[ProtoMember(13, IsRequired = false, Name = "operating_system", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string operating_system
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

		[ProtoMember(14, IsRequired = false, Name = "browser", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string browser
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

		[ProtoMember(15, IsRequired = false, Name = "device_model", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string device_model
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
		/// protobuf-net calls this to store or fetch fields it does not recognise; createIfMissing
		/// is true when there is data to keep.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return null;
		}
	}
}
