/*
 * Defines the reply to a logoff request: an account id, a numeric result code, optional text and a
 * server timestamp, all mapped by protobuf-net through the member attributes. The nested
 * ResultCode enum names the values result_code is expected to hold, but the property itself is a
 * plain uint, so callers cast when comparing. Unknown fields met while reading are kept in the
 * extension object.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace WebAPI_1
{
    /// <summary>The AccountLogoffResult message is the result of an account logoff.</summary>
    [Serializable]
    [ProtoContract(Name = "AccountLogoffResult")]
    public class AccountLogoffResult : IExtensible
    {
        private int _account_id;
        private uint _result_code;
        private shared_1.Text _text_message;
        private google.protobuf.Timestamp _server_utc_timestamp;
        private IExtension extensionObject;
        
        public AccountLogoffResult()
        {
        }

        [ProtoMember(1, IsRequired = true, Name = "account_id", DataFormat = DataFormat.ZigZag)]
        public int account_id
        {
            get
            {
                return _account_id;
            }
            
            set
            {
                _account_id = value;
            }
        }

        /// <summary>
        /// FixedSize writes result_code as four bytes whatever its value, so FAILURE (101) and
        /// SUCCESS (0) take the same space. IsRequired means a zero is still written rather than
        /// dropped as a default.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = "result_code", DataFormat = DataFormat.FixedSize)]
        public uint result_code
        {
            get
            {
                return _result_code;
            }
            
            set
            {
                _result_code = value;
            }
        }

        /// <summary>
        /// Optional: with DefaultValue(null), a null text_message is left out when serializing, and
        /// null is what a new instance holds.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = "text_message", DataFormat = DataFormat.Default), DefaultValue(null)]
        public shared_1.Text text_message
        {
            get
            {
                return _text_message;
            }
            
            set
            {
                _text_message = value;
            }
        }

        [ProtoMember(4, IsRequired = true, Name = "server_utc_timestamp", DataFormat = DataFormat.Default)]
        public google.protobuf.Timestamp server_utc_timestamp
        {
            get
            {
                return _server_utc_timestamp;
            }
            
            set
            {
                _server_utc_timestamp = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        [Serializable, ProtoContract(Name = "ResultCode")]
        public enum ResultCode
        {
            [ProtoEnum(Name = "SUCCESS", Value = 0)]
            SUCCESS = 0,
            [ProtoEnum(Name = "FAILURE", Value = 101)]
            FAILURE = 101,
        }
    }
}
