/*
 * Defines the request to start or stop a stream of order and position updates, carried as a
 * protobuf-net message with tags 1 to 14. publication_type is a raw uint whose values are named by
 * PublicationType, and account_id, sales_series_number and brokerage_id sit beside it as optional
 * fields. subscription_scope lists the kinds of data requested. Every optional field has a
 * DefaultValue equal to its initial value, so a new instance serializes only id and subscribe. The
 * nested enums name values for the uint fields, which stay raw numbers.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace WebAPI_1
{
    /// <summary>
    /// The TradeSubscription command is used to establish subscription to order and position updates.
    /// Subscribing to positions means subscribing to positions, P&amp;L, sales series and account balances.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = "TradeSubscription")]
    public class TradeSubscription : IExtensible
    {
        /// <summary>
        /// Required fixed32. TradeSubscriptionStatus has an id with the same tag, type and
        /// encoding, so a status can be matched to a request by comparing ids.
        /// </summary>
        private uint _id;
        /// <summary>
        /// Readonly with a getter only, so protobuf-net fills the existing list while reading by
        /// adding entries. Callers add SubscriptionScope values cast to uint rather than assigning
        /// a new list.
        /// </summary>
        private readonly List<uint> _subscription_scope = new List<uint>();
        private uint _publication_type;
        private uint _account_id;
        /// <summary>
        /// Starts as the same empty string as its DefaultValue, so an unset series number is never
        /// written.
        /// </summary>
        private string _sales_series_number = "";
        private uint _brokerage_id;
        private bool _subscribe;
        private long _last_order_update_utc_time;
        private google.protobuf.Timestamp _last_order_update_utc_timestamp;
        private bool _skip_orders_snapshot;
        private bool _confirmed_positions_only;
        private uint _matching_algorithm;
        private bool _match_intraday_first;
        private uint _historical_matching_algorithm;
        private IExtension extensionObject;

        public TradeSubscription()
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
        /// Repeated and not packed, so each entry is written with its own tag as a four-byte value.
        /// For example, ORDERS and POSITIONS become two tag-2 entries holding 1 and 2, and an empty
        /// list writes nothing.
        /// </summary>
        [ProtoMember(2, Name = "subscription_scope", DataFormat = DataFormat.FixedSize)]
        public List<uint> subscription_scope
        {
            get
            {
                return _subscription_scope;
            }
        }

        /// <summary>
        /// Zero is not a PublicationType member, and as the DefaultValue it keeps an unset field
        /// off the wire.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = "publication_type", DataFormat = DataFormat.FixedSize), DefaultValue(default(uint))]
        public uint publication_type
        {
            get
            {
                return _publication_type;
            }
            
            set
            {
                _publication_type = value;
            }
        }

        /// <summary>
        /// Unsigned fixed32 here, while the account messages use a signed ZigZag int for
        /// account_id, so values move between them only by cast.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = "account_id", DataFormat = DataFormat.FixedSize), DefaultValue(default (uint))]
        public uint account_id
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

        [ProtoMember(5, IsRequired = false, Name = "sales_series_number", DataFormat = DataFormat.Default), DefaultValue("")]
        public string sales_series_number
        {
            get
            {
                return _sales_series_number;
            }
            
            set
            {
                _sales_series_number = value;
            }
        }

        [ProtoMember(6, IsRequired = false, Name = "brokerage_id", DataFormat = DataFormat.FixedSize), DefaultValue(default(uint))]
        public uint brokerage_id
        {
            get
            {
                return _brokerage_id;
            }
            
            set
            {
                _brokerage_id = value;
            }
        }

        /// <summary>
        /// Required, so a false value is written explicitly rather than omitted as a default.
        /// </summary>
        [ProtoMember(7, IsRequired = true, Name = "subscribe", DataFormat = DataFormat.Default)]
        public bool subscribe
        {
            get
            {
                return _subscribe;
            }
            
            set
            {
                _subscribe = value;
            }
        }

        /// <summary>
        /// Marked Obsolete, so any code that uses it gets a compiler warning. Tag 8 is
        /// ZigZag-encoded and left out when zero.
        /// </summary>
        [Obsolete]
        [ProtoMember(8, IsRequired = false, Name = "last_order_update_utc_time", DataFormat = DataFormat.ZigZag), DefaultValue(default (long))]
        public long last_order_update_utc_time
        {
            get
            {
                return _last_order_update_utc_time;
            }

            set
            {
                _last_order_update_utc_time = value;
            }
        }

        /// <summary>
        /// Tag 14 is declared out of numeric order. protobuf-net orders fields by tag, not by
        /// position in the class, so this placement does not change the wire format.
        /// </summary>
        [ProtoMember(14, IsRequired = false, Name = "last_order_update_utc_timestamp", DataFormat = DataFormat.Default), DefaultValue(null)]
        public google.protobuf.Timestamp last_order_update_utc_timestamp
        {
            get
            {
                return _last_order_update_utc_timestamp;
            }
            
            set
            {
                _last_order_update_utc_timestamp = value;
            }
        }

        /// <summary>
        /// This flag and the two at tags 10 and 12 default to false and are written only when set
        /// to true.
        /// </summary>
        [ProtoMember(9, IsRequired = false, Name = "skip_orders_snapshot", DataFormat = DataFormat.Default), DefaultValue(default(bool))]
        public bool skip_orders_snapshot
        {
            get
            {
                return _skip_orders_snapshot;
            }
            
            set
            {
                _skip_orders_snapshot = value;
            }
        }

        [ProtoMember(10, IsRequired = false, Name = "confirmed_positions_only", DataFormat = DataFormat.Default), DefaultValue(default(bool))]
        public bool confirmed_positions_only
        {
            get
            {
                return _confirmed_positions_only;
            }
            
            set
            {
                _confirmed_positions_only = value;
            }
        }

        /// <summary>
        /// Raw uint for a MatchingAlgorithm value; 0 is not a member and stays the omitted default.
        /// historical_matching_algorithm at tag 13 uses the same scheme.
        /// </summary>
        [ProtoMember(11, IsRequired = false, Name = "matching_algorithm", DataFormat = DataFormat.FixedSize), DefaultValue(default(uint))]
        public uint matching_algorithm
        {
            get
            {
                return _matching_algorithm;
            }
            
            set
            {
                _matching_algorithm = value;
            }
        }

        [ProtoMember(12, IsRequired = false, Name = "match_intraday_first", DataFormat = DataFormat.Default), DefaultValue(default(bool))]
        public bool match_intraday_first
        {
            get
            {
                return _match_intraday_first;
            }
            
            set
            {
                _match_intraday_first = value;
            }
        }

        [ProtoMember(13, IsRequired = false, Name = "historical_matching_algorithm", DataFormat = DataFormat.FixedSize), DefaultValue(default(uint))]
        public uint historical_matching_algorithm
        {
            get
            {
                return _historical_matching_algorithm;
            }
            
            set
            {
                _historical_matching_algorithm = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        /// <summary>
        /// FIFO, HBHS and LIFO are numbered from 1, so the zero default of the matching fields
        /// never collides with a named algorithm.
        /// </summary>
        [Serializable, ProtoContract(Name = "MatchingAlgorithm")]
        public enum MatchingAlgorithm
        {
            [ProtoEnum(Name = "FIFO", Value = 1)]
            FIFO = 1,
            [ProtoEnum(Name = "HBHS", Value = 2)]
            HBHS = 2,
            [ProtoEnum(Name = "LIFO", Value = 3)]
            LIFO = 3,
        }

        /// <summary>
        /// Numbered 1 to 4, so an unset publication_type of 0 differs from every named member.
        /// </summary>
        [Serializable, ProtoContract(Name = "PublicationType")]
        public enum PublicationType
        {
            [ProtoEnum(Name = "ACCOUNT", Value = 1)]
            ACCOUNT = 1,
            [ProtoEnum(Name = "SALES_SERIES", Value = 2)]
            SALES_SERIES = 2,
            [ProtoEnum(Name = "BROKERAGE", Value = 3)]
            BROKERAGE = 3,
            [ProtoEnum(Name = "ALL_AUTHORIZED", Value = 4)]
            ALL_AUTHORIZED = 4,
        }

        /// <summary>
        /// These values go into subscription_scope as uints; the list accepts duplicates, so the
        /// same scope can be sent twice.
        /// </summary>
        [Serializable, ProtoContract(Name = "SubscriptionScope")]
        public enum SubscriptionScope
        {
            [ProtoEnum(Name = "ORDERS", Value = 1)]
            ORDERS = 1,
            [ProtoEnum(Name = "POSITIONS", Value = 2)]
            POSITIONS = 2,
            [ProtoEnum(Name = "COLLATERAL", Value = 3)]
            COLLATERAL = 3,
        }
    }
}
