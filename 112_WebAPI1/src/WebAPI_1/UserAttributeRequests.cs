/*
 * Declares protobuf-net contracts for reading and modifying user attributes. Each request and each
 * result carries a required request_id. The results store result_code as a raw uint, and their
 * nested ResultCode enums name its values, with SUCCESS at 0 and the other codes from 101 upward.
 * All four classes implement IExtensible, so fields they do not declare are kept across a
 * parse-and-reserialize round trip.
 */
using global::ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace WebAPI_1
{
	[Serializable]
	[ProtoContract(Name = "ReadUserAttributeRequest")]
	public class ReadUserAttributeRequest : IExtensible
	{
		private global::ProtoBuf.IExtension extensionObject;


		/// <summary>
		/// Required, so it is written even when 0.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name = "request_id", DataFormat = DataFormat.TwosComplement)]
		public uint request_id
		{
			get;
			set;
		}

		/// <summary>
		/// Repeated string field; an empty list writes no names at all.
		/// </summary>
		[ProtoMember(2, Name = "attribute_name", DataFormat = DataFormat.Default)]
		public List<string> attribute_name
		{
			get;
		} = new List<string>();

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	[Serializable]
	[ProtoContract(Name = "ReadUserAttributeResult")]
	public class ReadUserAttributeResult : IExtensible
	{
		private global::ProtoBuf.IExtension extensionObject;

		[ProtoMember(1, IsRequired = true, Name = "request_id", DataFormat = DataFormat.TwosComplement)]
		public uint request_id
		{
			get;
			set;
		}

		/// <summary>
		/// C# auto-numbering gives REQUEST_RATE_LIMIT_VIOLATION 102 after FAILURE = 101, which
		/// matches its ProtoEnum Value; inserting a member between them would shift it.
		/// </summary>
		[ProtoContract(Name = "ResultCode")]

		public enum ResultCode
		{

			[ProtoEnum(Name = "SUCCESS", Value = 0)]

			SUCCESS,

			[ProtoEnum(Name = "FAILURE", Value = 101)]

			FAILURE = 101,

			[ProtoEnum(Name = "REQUEST_RATE_LIMIT_VIOLATION", Value = 102)]

			REQUEST_RATE_LIMIT_VIOLATION
		}

		/// <summary>
		/// Stored as uint, not ResultCode, so comparisons need a cast such as
		/// (uint)ResultCode.SUCCESS.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name = "result_code", DataFormat = DataFormat.TwosComplement)]
		public uint result_code
		{
			get;
			set;
		}

		[ProtoMember(3, Name = "user_attribute", DataFormat = DataFormat.Default)]
		public List<UserAttribute> user_attribute
		{
			get;
		} = new List<UserAttribute>();

		/// <summary>
		/// Optional: protobuf-net skips writing it when it equals the DefaultValue attribute, so a
		/// reader sees that value whether it was sent or not.
		/// </summary>
		[ProtoMember(4, IsRequired = false, Name = "text_message", DataFormat = DataFormat.Default), DefaultValue("")]
		public string text_message
		{
			get;
			set;
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	[Serializable]
	[ProtoContract(Name = "ModifyUserAttributeRequest")]
	public class ModifyUserAttributeRequest : IExtensible
	{
		private global::ProtoBuf.IExtension extensionObject;

		[ProtoMember(1, IsRequired = true, Name = "request_id", DataFormat = DataFormat.TwosComplement)]
		public uint request_id
		{
			get;
			set;
		}

		/// <summary>
		/// Attributes to change; each UserAttribute becomes one length-delimited entry under field
		/// 2.
		/// </summary>
		[ProtoMember(2, Name = "user_attribute", DataFormat = DataFormat.Default)]
		public List<UserAttribute> user_attribute
		{
			get;
		} = new List<UserAttribute>();

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	[Serializable]
	[ProtoContract(Name = "ModifyUserAttributeResult")]
	public class ModifyUserAttributeResult : IExtensible
	{
		private global::ProtoBuf.IExtension extensionObject;

		[ProtoMember(1, IsRequired = true, Name = "request_id", DataFormat = DataFormat.TwosComplement)]
		public uint request_id
		{
			get;
			set;
		}

		/// <summary>
		/// Repeats the read result's codes and adds STORAGE_SPACE_LIMIT_VIOLATION, auto-numbered
		/// 103; the two ResultCode enums are separate types and cannot be mixed without casts.
		/// </summary>
		[ProtoContract(Name = "ResultCode")]

		public enum ResultCode
		{

			[ProtoEnum(Name = "SUCCESS", Value = 0)]

			SUCCESS,

			[ProtoEnum(Name = "FAILURE", Value = 101)]

			FAILURE = 101,

			[ProtoEnum(Name = "REQUEST_RATE_LIMIT_VIOLATION", Value = 102)]

			REQUEST_RATE_LIMIT_VIOLATION,

			[ProtoEnum(Name = "STORAGE_SPACE_LIMIT_VIOLATION", Value = 103)]

			STORAGE_SPACE_LIMIT_VIOLATION
		}

		/// <summary>
		/// Raw uint code, compared against the ResultCode values above by casting.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name = "result_code", DataFormat = DataFormat.TwosComplement)]
		public uint result_code
		{
			get;
			set;
		}

		/// <summary>
		/// Optional and skipped on write when equal to its DefaultValue, like the text_message of
		/// ReadUserAttributeResult.
		/// </summary>
		[ProtoMember(3, IsRequired = false, Name = "text_message", DataFormat = DataFormat.Default), DefaultValue("")]
		public string text_message
		{
			get;
			set;
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
