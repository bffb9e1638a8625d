namespace ValbeZa.Core.Srv
{
    // Data contracts the main-service contract and its event model name and that stand nowhere; the
    // members of each stand with the code that fills or reads them.

    [global::System.Runtime.Serialization.DataContractAttribute(Name = "SubscriptionInitialRequest", Namespace = "http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
    internal class SubscriptionInitialRequest : object
    {
    }

    [global::System.Runtime.Serialization.DataContractAttribute(Name = "SendUsageStatisticsRequest", Namespace = "http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
    internal class SendUsageStatisticsRequest : object
    {
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public SendUsageStatisticsEntry[] Entries { get; set; }
    }

    /// <summary>
    /// One usage event: the module it happened in, the event, the licence's activation code and the context.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(Name = "SendUsageStatisticsEntry", Namespace = "http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
    internal class SendUsageStatisticsEntry : object
    {
        public SendUsageStatisticsEntry(string module, string @event, string activationCode, string context)
        {
            Module = module;
            Event = @event;
            ActivationCode = activationCode;
            Context = context;
            Timestamp = global::System.DateTime.UtcNow;
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Module { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Event { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ActivationCode { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Context { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.DateTime Timestamp { get; set; }
    }

    [global::System.Runtime.Serialization.DataContractAttribute(Name = "PagingPageDescriptor", Namespace = "http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
    internal class PagingPageDescriptor : object
    {
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int? MaxId { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int PageSize { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int? TotalCount { get; set; }
    }

    [global::System.Runtime.Serialization.DataContractAttribute(Name = "EconobSentimentsRequest", Namespace = "http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
    internal class EconobSentimentsRequest : object
    {
    }

    [global::System.Runtime.Serialization.DataContractAttribute(Name = "EconobSentimentsAvgRequest", Namespace = "http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
    internal class EconobSentimentsAvgRequest : object
    {
    }

    [global::System.Runtime.Serialization.DataContractAttribute(Name = "EconobLastSentimentsRequest", Namespace = "http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
    internal class EconobLastSentimentsRequest : object
    {
    }

    [global::System.Runtime.Serialization.DataContractAttribute(Name = "DatafeedUsageInfo", Namespace = "http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
    internal class DatafeedUsageInfo : object
    {
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string MasterBroker { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Feed { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public BrokerAccType BrokerAccType { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string AccountNumber { get; set; }
    }

    [global::System.Runtime.Serialization.DataContractAttribute(Name = "LogsCollectorIgnoreList", Namespace = "http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
    internal class LogsCollectorIgnoreList : object
    {
    }

    [global::System.Runtime.Serialization.DataContractAttribute(Name = "EconobNewsClassificationFilter", Namespace = "http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
    internal class EconobNewsClassificationFilter : object
    {
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool? IsByEvent { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool? IsByEventActual { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool? IsByQoqChange { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool? IsByQoqChangeActual { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool? IsByRating { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool? IsByRatingActual { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool? IsByRevision { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool? IsByRevisionActual { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool? IsByYoyChange { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool? IsByYoyChangeActual { get; set; }
    }

    [global::System.Runtime.Serialization.DataContractAttribute(Name = "MessageEvent", Namespace = "http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels", IsReference = true)]
    internal class MessageEvent : Event
    {
    }

    [global::System.Runtime.Serialization.DataContractAttribute(Name = "DisconnectEvent", Namespace = "http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels", IsReference = true)]
    internal class DisconnectEvent : Event
    {
        public DisconnectEvent()
        {
            Type = Types.Disconnect;
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public DisconnectReason Reason { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Details { get; set; }
    }

    [global::System.Runtime.Serialization.DataContractAttribute(Name = "MessageHistoryEvent", Namespace = "http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels", IsReference = true)]
    internal class MessageHistoryEvent : Event
    {
    }

    [global::System.Runtime.Serialization.DataContractAttribute(Name = "SubscriptedEvent", Namespace = "http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels", IsReference = true)]
    internal class SubscriptedEvent : Event
    {
    }

    [global::System.Runtime.Serialization.DataContractAttribute(Name = "EconobSentimentsSubscriptedEvent", Namespace = "http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels", IsReference = true)]
    internal class EconobSentimentsSubscriptedEvent : Event
    {
    }

    [global::System.Runtime.Serialization.DataContractAttribute(Name = "EconobSentimentsAvgEvent", Namespace = "http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels", IsReference = true)]
    internal class EconobSentimentsAvgEvent : Event
    {
    }

    [global::System.Runtime.Serialization.DataContractAttribute(Name = "ValbeZaMessage4Request", Namespace = "http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels", IsReference = true)]
    internal class ValbeZaMessage4Request : Event
    {
    }

    [global::System.Runtime.Serialization.DataContractAttribute(Name = "EconobSentimentsResponse", Namespace = "http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels", IsReference = true)]
    internal class EconobSentimentsResponse : Event
    {
    }

    [global::System.Runtime.Serialization.DataContractAttribute(Name = "BrokerAccType", Namespace = "http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
    internal enum BrokerAccType
    {
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        DEMO = 0,
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        REAL = 1,
    }

    /// <summary>
    /// Every event the main service sends says what it is; the session dispatches on it.
    /// </summary>
    internal partial class Event
    {
        internal enum Types
        {
            Unknown = 0,
            Invalid,
            Disconnect,
            LoginFailed,
            Generic,
            Chart,
            Watchlist,
            Portfolio,
            Activation,
            LicenseError,
            UserError,
            PackageError,
            InvalidCall,
            TimestampException,
            Exception,
            InvalidMessageException,
            MessageStoreFillingProcessResumeRequired,
            MessageStoreFull,
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Types Type { get; set; }
    }
}
