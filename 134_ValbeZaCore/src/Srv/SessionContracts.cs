using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using ValbeZa.Plugins;
using ValbeZa.Plugins.TelteNor;
using ValbeZa.Plugins.TelteNor.Econob;

namespace ValbeZa.Core.Srv
{
    /// <summary>
    /// What the service tells the session of its own: the login's answer, the end of a run of pending
    /// calls, a failed launch of the parent program.
    /// </summary>
    internal enum ServiceEventKind
    {
        LoginAnswer,
        ScheduledCallsCompleted,
        ParentLaunchFailed
    }

    [DataContract(Name = "ServiceEvent", Namespace = "http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
    internal class ServiceEvent : Event
    {
        [DataMember] public ServiceEventKind Kind { get; set; }

        /// <summary>
        /// The login's answer: Connected, or the status of its refusal.
        /// </summary>
        [DataMember] public TelteNorConnectionStatus Status { get; set; }

        /// <summary>
        /// The account of an accepted login.
        /// </summary>
        [DataMember] public UserEx Account { get; set; }

        [DataMember] public long Id { get; set; }
    }

    /// <summary>
    /// An account the activation key is activated for, with the brokers' connections it goes through.
    /// </summary>
    [DataContract(Name = "Account", Namespace = "http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
    internal class Account
    {
        [DataMember] public string AccountKey { get; set; }

        [DataMember] public List<AccountConnectionDesc> Connection { get; set; } = new List<AccountConnectionDesc>();
    }

    [DataContract(Name = "AccountConnection", Namespace = "http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
    internal class AccountConnectionDesc : IAccountConnection
    {
        [DataMember] public string MasterBroker { get; set; }
    }

    internal partial class User
    {
        /// <summary>
        /// The accounts the user's activation key is activated for.
        /// </summary>
        [DataMember] public List<Account> Accounts { get; set; } = new List<Account>();
    }

    internal partial class LogsCollectorIgnoreListEntry
    {
        [DataMember] public string BrokerName { get; set; }
        [DataMember] public string AccountNumber { get; set; }
        [DataMember] public string Source { get; set; }
        [DataMember] public string DeviceType { get; set; }
        [DataMember] public string ExId { get; set; }
        [DataMember] public long FileSize { get; set; }
        [DataMember] public string MasterBroker { get; set; }
        [DataMember] public DateTime UploadTime { get; set; }
    }

    internal partial class EconobSubscriptionAvgPeriod
    {
        /// <summary>
        /// The averaging period's length, in ticks.
        /// </summary>
        [DataMember] public long TicksOffset { get; set; }
    }

    internal partial class EconobNewsClassificationsDesc
    {
        public EconobNewsClassificationsDesc(EconobNewsClassificationsDesc source)
        {
            MainField = source?.MainField;
            SubField = source?.SubField;
        }
    }

    /// <summary>
    /// The classifications the service could not give: none, and the failure.
    /// </summary>
    internal sealed class FaultedEconobNewsClassificationsDesc : IEconobNewsClassificationsDesc
    {
        public FaultedEconobNewsClassificationsDesc(Exception error)
        {
            Error = error;
        }

        public Exception Error { get; private set; }

        public IEnumerable<IEconobNewsClassificationDesc> Main { get { return Enumerable.Empty<IEconobNewsClassificationDesc>(); } }

        public IEnumerable<IEconobNewsClassificationDesc> Sub { get { return Enumerable.Empty<IEconobNewsClassificationDesc>(); } }
    }

    /// <summary>
    /// One sentiment of an answer: the instrument's code and ISIN, its type and value.
    /// </summary>
    [DataContract(Name = "EconobSentimentEntry", Namespace = "http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
    internal class EconobSentimentEntry
    {
        [DataMember] public string InstrumentCode { get; set; }
        [DataMember] public string ISIN { get; set; }
        [DataMember] public int Type { get; set; }
        [DataMember] public double Value { get; set; }
    }

    /// <summary>
    /// A sentiment of an answer, for an instrument the core holds.
    /// </summary>
    internal sealed class EconobSentimentImpl : IEconobSentiment
    {
        public EconobSentimentImpl(EconobSentimentEntry entry, int instrumentId, object datafeedManager)
        {
            ISIN = entry.ISIN;
            Value = entry.Value;
            Type = SentimentTypeDesc.GetById((short)entry.Type);
            InstrumentId = instrumentId;
        }

        public int InstrumentId { get; private set; }

        public IEconobNews News { get { return null; } }

        public SentimentTypeDesc Type { get; private set; }

        public string ISIN { get; private set; }

        public double Value { get; private set; }
    }

    /// <summary>
    /// When a scheduled job of a package runs on the service.
    /// </summary>
    [DataContract(Name = "JobTriggerDescriptor", Namespace = "http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
    internal class JobTriggerDescriptor
    {
        [DataMember] public DateTime ActiveFrom { get; set; }
        [DataMember] public DateTime? ActiveTo { get; set; }
        [DataMember] public ITimeFrame BarInterval { get; set; }
        [DataMember] public DateTime CurrentTime { get; set; }
        [DataMember] public DateTime WorkTime { get; set; }
        [DataMember] public List<PackageMethod> PackageMethods { get; set; }
        [DataMember] public bool? TriggerInOpenTradingTime { get; set; }
        [DataMember] public bool? TriggerInNotOpenTradingTime { get; set; }
    }

    [DataContract(Name = "PackageMethod", Namespace = "http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
    internal class PackageMethod
    {
        [DataMember] public string Code { get; set; }
        [DataMember] public DateTime Created { get; set; }
        [DataMember] public string Name { get; set; }
        [DataMember] public string Path { get; set; }
    }

    /// <summary>
    /// The account whose commissions the collector reports: its number at its broker.
    /// </summary>
    internal sealed class CommissionCollectorBrokerPair
    {
        public string AccountNumber { get; set; }
        public string BrokerName { get; set; }
    }

    internal partial class SendMobileNotificationParams
    {
        public string ApplicationId { get; set; }
        public string ApplicationKey { get; set; }
        public ValbeZa.Server.DataModels.MobileNotificationBodyTemplate notification { get; set; }
        public DateTime expiry { get; set; }
        public AsyncOperationResultHandler onComplete { get; set; }
    }
}

namespace ValbeZa.Core.Srv.SupportData
{
    /// <summary>
    /// A zip of support data to upload.
    /// </summary>
    internal sealed class UploadSupportDataRequest
    {
        public System.IO.Stream ZipFile { get; set; }
        public string ActivationKey { get; set; }
        public string ApplicationToken { get; set; }
        public string ComputerId { get; set; }
    }
}
