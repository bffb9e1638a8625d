/*
 * Defines the reply to a TradeSubscription request: an id, a required uint status code and an
 * optional text message, serialized by protobuf-net by tag number. status_code is stored raw. The
 * nested StatusCode enum names 0 and 1 plus a block from 101 to 104, and any other uint still
 * reads in because the property is not typed as the enum.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace WebAPI_1
{
    /// <summary>Use the TradeSubscriptionStatus result message to communicate about problems or successful processing of TradeSubscription request.</summary>
    [Serializable]
    [ProtoContract(Name = "TradeSubscriptionStatus")]
    public class TradeSubscriptionStatus : IExtensible
    {
        private uint _id;
        private uint _status_code;
        /// <summary>
        /// Starts as the empty string that DefaultValue also names, so an unset message is omitted
        /// and a new instance returns "" rather than null. Unlike the account result messages, this
        /// is a plain string, not a shared_1.Text.
        /// </summary>
        private string _text_message = "";
        private IExtension extensionObject;
        
        public TradeSubscriptionStatus()
        {
        }

        [ProtoMember(1, IsRequired = true, Name = "id", DataFormat = DataFormat.FixedSize)]
        public uint id
        {
            get
            {
                return _id;
            }
            
            set
            {
                _id = value;
            }
        }

        /// <summary>
        /// Fixed32 and required, so SUCCESS (0) is still written. To compare, use
        /// (uint)StatusCode.SUCCESS or cast the value to StatusCode.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = "status_code", DataFormat = DataFormat.FixedSize)]
        public uint status_code
        {
            get
            {
                return _status_code;
            }
            
            set
            {
                _status_code = value;
            }
        }

        [ProtoMember(3, IsRequired = false, Name = "text_message", DataFormat = DataFormat.Default), DefaultValue("")]
        public string text_message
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

        /// <summary>
        /// DISCONNECTED (1) is the only value besides SUCCESS below 101; the other four start at
        /// FAILURE.
        /// </summary>
        [Serializable, ProtoContract(Name = "StatusCode")]
        public enum StatusCode
        {
            [ProtoEnum(Name = "SUCCESS", Value = 0)]
            SUCCESS = 0,
            [ProtoEnum(Name = "DISCONNECTED", Value = 1)]
            DISCONNECTED = 1,
            [ProtoEnum(Name = "FAILURE", Value = 101)]
            FAILURE = 101,
            [ProtoEnum(Name = "SUBSCRIPTION_LIMIT_VIOLATION", Value = 102)]
            SUBSCRIPTION_LIMIT_VIOLATION = 102,
            [ProtoEnum(Name = "INVALID_PUBLICATION_ID", Value = 103)]
            INVALID_PUBLICATION_ID = 103,
            [ProtoEnum(Name = "SUBSCRIBED_ACCOUNTS_LIMIT_VIOLATION", Value = 104)]
            SUBSCRIBED_ACCOUNTS_LIMIT_VIOLATION = 104,
        }
    }
}
