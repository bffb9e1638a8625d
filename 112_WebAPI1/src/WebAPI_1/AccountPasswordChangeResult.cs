/*
 * Defines the reply to a password change: an account id, a uint result code and optional text.
 * Unlike the logon and logoff results, it has no timestamp field. The nested ResultCode enum lists
 * only SUCCESS (0) and FAILURE (101), and result_code is not typed as that enum, so cast it to
 * compare.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace WebAPI_1
{
    /// <summary>The AccountPasswordChangeResult message is the result of an account password change.</summary>
    [Serializable]
    [ProtoContract(Name = "AccountPasswordChangeResult")]
    public class AccountPasswordChangeResult : IExtensible
    {
        private int _account_id;
        private uint _result_code;
        private shared_1.Text _text_message;
        private IExtension extensionObject;
        
        public AccountPasswordChangeResult()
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
        /// Written as fixed32 and always present because it is required, so SUCCESS is sent as a
        /// four-byte zero rather than being dropped.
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
        /// Left out of the output when null, which is what a new instance holds, since the field
        /// has no initializer.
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
