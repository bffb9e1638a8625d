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
    }

    [global::System.Runtime.Serialization.DataContractAttribute(Name = "LogsCollectorIgnoreList", Namespace = "http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
    internal class LogsCollectorIgnoreList : object
    {
    }

    [global::System.Runtime.Serialization.DataContractAttribute(Name = "EconobNewsClassificationFilter", Namespace = "http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
    internal class EconobNewsClassificationFilter : object
    {
    }

    [global::System.Runtime.Serialization.DataContractAttribute(Name = "MessageEvent", Namespace = "http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels", IsReference = true)]
    internal class MessageEvent : Event
    {
    }

    [global::System.Runtime.Serialization.DataContractAttribute(Name = "DisconnectEvent", Namespace = "http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels", IsReference = true)]
    internal class DisconnectEvent : Event
    {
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
}
