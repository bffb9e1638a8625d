/*
 * Defines the reply message for an account logon: the account id, a result code, optional text and
 * a server timestamp, which protobuf-net maps by tag number. result_code is stored as a raw uint.
 * The nested ResultCode enum lists the values 0, 1, 2 and 101. A value outside that list still
 * deserializes, because the field is not typed as the enum.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace WebAPI_1
{
    /// <summary>The AccountLogonResult message type is sent by API server in response to AccountLogon command.</summary>
    [Serializable]
    [ProtoContract(Name = "AccountLogonResult")]
    public class AccountLogonResult : IExtensible
    {
        private int _account_id;
        private uint _result_code;
        private shared_1.Text _text_message;
        private google.protobuf.Timestamp _server_utc_timestamp;
        private IExtension extensionObject;
        
        public AccountLogonResult()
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
        /// Cast to ResultCode to test it; for example, (ResultCode)result_code ==
        /// ResultCode.PASSWORD_EXPIRED holds when the wire carries 2.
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

        /// <summary>
        /// Required, so tag 4 is written on every message; google.protobuf.Timestamp is the
        /// standard protobuf seconds-plus-nanos message.
        /// </summary>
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

        /// <summary>
        /// Hands protobuf-net the lazily created store for fields this contract does not declare.
        /// With createIfMissing false it can return null while nothing has been stored.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        /// <summary>
        /// SUCCESS is 0 and the two password states follow as 1 and 2. FAILURE sits apart at 101.
        /// </summary>
        [Serializable, ProtoContract(Name = "ResultCode")]
        public enum ResultCode
        {
            [ProtoEnum(Name = "SUCCESS", Value = 0)]
            SUCCESS = 0,
            [ProtoEnum(Name = "PASSWORD_CHANGE_REQUIRED", Value = 1)]
            PASSWORD_CHANGE_REQUIRED = 1,
            [ProtoEnum(Name = "PASSWORD_EXPIRED", Value = 2)]
            PASSWORD_EXPIRED = 2,
            [ProtoEnum(Name = "FAILURE", Value = 101)]
            FAILURE = 101,
        }
    }
}
