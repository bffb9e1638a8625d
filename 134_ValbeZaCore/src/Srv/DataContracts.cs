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
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public LogsCollectorIgnoreListEntry[] Entries { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int? MaxId { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int PageSize { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int TotalCount { get; set; }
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
    /// <summary>
    /// An event that carries a message of the service: what the session keeps, shows and confirms.
    /// </summary>
    internal class MessageEvent : Event
    {
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public long Id { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Guid UniqueId { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Source { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Html { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Url { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.DateTime CreationTime { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::ValbeZa.Plugins.TelteNor.MessageStatus Status { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string MessageValue { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Details { get; set; }
    }

    [global::System.Runtime.Serialization.DataContractAttribute(Name = "ChartEvent", Namespace = "http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels", IsReference = true)]
    internal class ChartEvent : MessageEvent
    {
        public ChartEvent()
        {
            Type = Types.Chart;
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public long InstrumentId { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int InstrumentCount { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsServerInstrument { get; set; }
    }

    [global::System.Runtime.Serialization.DataContractAttribute(Name = "WatchlistEvent", Namespace = "http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels", IsReference = true)]
    internal class WatchlistEvent : MessageEvent
    {
        public WatchlistEvent()
        {
            Type = Types.Watchlist;
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int InstrumentCount { get; set; }
    }

    [global::System.Runtime.Serialization.DataContractAttribute(Name = "PortfolioEvent", Namespace = "http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels", IsReference = true)]
    internal class PortfolioEvent : MessageEvent
    {
        public PortfolioEvent()
        {
            Type = Types.Portfolio;
        }
    }

    [global::System.Runtime.Serialization.DataContractAttribute(Name = "GenericEvent", Namespace = "http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels", IsReference = true)]
    internal class GenericEvent : MessageEvent
    {
        public GenericEvent()
        {
            Type = Types.Generic;
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public GenericMessageType GenericType { get; set; }
    }

    [global::System.Runtime.Serialization.DataContractAttribute(Name = "ActivationEvent", Namespace = "http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels", IsReference = true)]
    internal class ActivationEvent : MessageEvent
    {
        public ActivationEvent()
        {
            Type = Types.Activation;
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public ActivationMessageType Action { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string GroupingId { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string AccountKey { get; set; }
    }

    /// <summary>
    /// An event the service could not make into a message; the session shows what it says.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(Name = "InvalidEvent", Namespace = "http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels", IsReference = true)]
    internal class InvalidEvent : MessageEvent
    {
        public InvalidEvent()
        {
            Type = Types.Invalid;
        }
    }

    [global::System.Runtime.Serialization.DataContractAttribute(Name = "GenericMessageType", Namespace = "http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
    internal enum GenericMessageType
    {
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        Message = 0,
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        Event = 1,
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        UnacknowledgeableEvent = 2,
    }

    [global::System.Runtime.Serialization.DataContractAttribute(Name = "ActivationMessageType", Namespace = "http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
    internal enum ActivationMessageType
    {
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        Listed = 0,
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        Unlisted = 1,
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
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int RequestId { get; set; }

        /// <summary>
        /// The last part of the answer: the request is done with it.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsFull { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public EconobSentimentEntry[] Sentiments { get; set; }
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
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(ChartEvent))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(WatchlistEvent))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(PortfolioEvent))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(GenericEvent))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(ActivationEvent))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(InvalidEvent))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(ServiceEvent))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(EconobSentimentsResponse))]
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

    /// <summary>
    /// The session's login: the licence's activation key, this computer's id and the client certificate.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(Name = "ConnectRequest", Namespace = "http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
    internal class ConnectRequest
    {
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ActivationKey { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ComputerId { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] Certificate { get; set; }
    }

    /// <summary>
    /// The sentiments of some instruments, averaged over a range of weeks in the past years.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(Name = "EconobSentimentsAvgRequestEntry", Namespace = "http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
    internal class EconobSentimentsAvgRequestEntry
    {
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string[] Instruments { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int YrsBack { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int WeeksDelta { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int WeeksRange { get; set; }
    }

    /// <summary>
    /// A range: its begin and its end.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(Name = "PairOf{0}", Namespace = "http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
    internal class Pair<T>
    {
        public Pair(T first, T second)
        {
            First = first;
            Second = second;
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public T First { get; set; }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public T Second { get; set; }
    }
}
