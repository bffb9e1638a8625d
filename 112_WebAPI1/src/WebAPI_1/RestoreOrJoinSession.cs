/*
 * Defines a protobuf-net message that identifies a session by a required session_token. The client
 * and protocol details are optional and omitted when they equal their declared defaults. Its
 * fields cover part of what LogonInit carries, but under different field numbers, so the two
 * messages cannot be read in place of each other.
 */
using System;
using ProtoBuf;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace WebAPI_1
{
	[Serializable]
	[ProtoContract(Name = "RestoreOrJoinSession")]
	public class RestoreOrJoinSession : IExtensible
	{
		/// <summary>
		/// Only sessionTokenValue backs a required field; the remaining members back optional ones.
		/// </summary>
		private string sessionTokenValue;

		private string privateLabelValue;

		private string clientAppIdValue;

		private uint collapsingLevelValue;

		private uint protocolVersionMinorValue;

		private uint protocolVersionMajorValue;

		private uint bandwidthValue;

		private IExtension extensionObject;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public RestoreOrJoinSession()
		{
		}

		/// <summary>
		/// The one required field; protobuf-net writes it even when it is an empty string.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name = "session_token", DataFormat = DataFormat.Default)]
		public string session_token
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
		/// Optional here with an empty-string default, while LogonInit requires client_app_id under
		/// field 3.
		/// </summary>
		[ProtoMember(3, IsRequired = false, Name = "client_app_id", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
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

		/// <summary>
		/// Field 4 here but field 6 in LogonInit; the number, not the name, decides how bytes are
		/// read.
		/// </summary>
		[ProtoMember(4, IsRequired = false, Name = "collapsing_level", DataFormat = DataFormat.FixedSize)]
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
		/// As in LogonInit, minor takes the lower field number: 5 here, then major at 6.
		/// </summary>
		[ProtoMember(5, IsRequired = false, Name = "protocol_version_minor", DataFormat = DataFormat.FixedSize)]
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

		[ProtoMember(6, IsRequired = false, Name = "protocol_version_major", DataFormat = DataFormat.FixedSize)]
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
		/// Optional fixed32 with a zero default; a nonzero bandwidth such as 512 costs four bytes
		/// plus its tag.
		/// </summary>
		[ProtoMember(7, IsRequired = false, Name = "bandwidth", DataFormat = DataFormat.FixedSize)]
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
		/// protobuf-net calls this to keep unknown fields, passing createIfMissing as true when it
		/// has such data to store.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return null;
		}
	}
}
