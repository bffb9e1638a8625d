using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using System.Threading.Tasks;
using ValbeZa.Plugins;
using ValbeZa.Plugins.TelteNor;
using CommissionCollectorUploadData = ValbeZa.Plugins.TelteNor.CommissionCollectorUploadData;
using LogsCollectorUploadData = ValbeZa.Plugins.TelteNor.LogsCollectorUploadData;

namespace ValbeZa.Core.Srv
{
    /// <summary>
    /// The main-service operations under the names the session (AlroniaMainService/Service.cs) calls them,
    /// on the operations of the contract the build holds; the channel is a communication object.
    /// </summary>
    internal static class ValbeZaMainServiceOperations
    {
        extension(ValbeZaMainService service)
        {
            public CommunicationState State => ((ICommunicationObject)service).State;

            public void Abort() => ((ICommunicationObject)service).Abort();

            public Task Shutdown(CancellationToken cancellationToken) => Task.Run(() => service.Shutdown(), cancellationToken);

            public void ConnectToDatafeed(DatafeedUsageInfo info) => service.SetUserDataDatafeedUsage(info);

            public void SendActivationMessage(string activationKey, string targetComputerId, string details) =>
                service.SendActivationMessage2ActivationKey(activationKey, targetComputerId, details);

            public void SendUsageStatistics(List<SendUsageStatisticsEntry> entries) =>
                service.SendUsageStatistics(new SendUsageStatisticsRequest { Entries = entries.ToArray() });

            public void UpdateInstalledPackages(string[] packageKeys) => service.UpdateInstalledPackages(packageKeys.ToList());

            public EconobNewsClassificationsDesc GetEconomicSentimentClassificationDescriptors() => service.GetEconobClassifications();

            public void GetMyProductsAsync(AsyncOperationResultHandler<IEnumerable<ILicensedProductDesc>> onLoaded) =>
                Run(() => service.GetMyProducts().OfType<ILicensedProductDesc>(), onLoaded);

            public void CheckNewProductNameAsync(string productName, AsyncOperationResultHandler<bool> onCheck) =>
                Run(() => service.CheckNewProductName(productName), onCheck);

            public void RequestTrialLicenseAsync(AsyncOperationResultHandler<bool> onFinish) =>
                Run(() => service.TrialTopLicense(), onFinish);

            public void GetConfigurationAsync(string name, AsyncOperationResultHandler<string> onLoaded) =>
                Run(() => service.GetConfigurationByName(name), onLoaded);

            /// <summary>
            /// The last log entry the logs collector received.
            /// </summary>
            public Task<LogsCollectorState> GetLogCollectorStateAsync() => Task.Run(() =>
            {
                var state = service.GetLogsCollectorUploadState();
                return new LogsCollectorState { LastLogId = state.LastLogId, LastLogTimestamp = state.LastLogTimestamp };
            });

            /// <summary>
            /// A page of the log entries the logs collector ignores.
            /// </summary>
            public Task<LogsCollectorIgnoreList> GetLogCollectorListAsync(PagingPageDescriptor page) =>
                Task.Run(() => service.GetLogsCollectorIgnoreList(page));

            /// <summary>
            /// The last date of the account's commissions the collector received.
            /// </summary>
            public Task<CommissionCollectorState> GetCommissionCollectorStateAsync(CommissionCollectorBrokerPair account) => Task.Run(() =>
            {
                var state = service.GetCommissionCollectorUploadState(new CommissionCollectorUploadStateRequest { AccountName = account.AccountNumber });
                return new CommissionCollectorState { LastReportedDate = state.LastReportedDate };
            });

            public Task UploadCommissionCollectorDataAsync(CommissionCollectorUploadData data) =>
                Task.Run(() => service.UploadCommissionCollectorLogs(new CommissionCollectorUploadRequest { AccountName = data.AccountNumber }));

            public Task UploadLogCollectorDataAsync(LogsCollectorUploadData data) =>
                Task.Run(() => service.UploadLogsCollectorLogs(new LogsCollectorUploadRequest { LogDate = data.Timestamp }));

            /// <summary>
            /// Sends the notification to the target device (its type and id) until it expires; the
            /// parameters' completion hears how it went.
            /// </summary>
            public Task SendMobileNotificationAsync(SendMobileNotificationParams parameters) => Task.Run(() =>
            {
                Exception error = null;
                try
                {
                    MobileDeviceType deviceType;
                    Enum.TryParse(parameters.ApplicationId, out deviceType);
                    parameters.DeviceType = deviceType;
                    parameters.DeviceId = parameters.ApplicationKey;
                    parameters.Expiry = parameters.expiry;
                    parameters.Notification = parameters.notification == null ? null : Newtonsoft.Json.JsonConvert.SerializeObject(parameters.notification);
                    service.SendMobileNotification(parameters);
                }
                catch (Exception e)
                {
                    error = e;
                }
                parameters.onComplete?.Invoke(new AsyncOperationResult(error));
            });

            /// <summary>
            /// Subscribes the session to the economic sentiments: their averaging periods and news filter.
            /// </summary>
            public void ConnectToEconobSentiments(IEnumerable<EconobSubscriptionAvgPeriod> avgPeriods, EconobNewsClassificationFilter filter, DateTime? lastSentimentsStart) =>
                service.Subscribe(new EconobSubscription { AvgPeriods = avgPeriods.ToList() }, new SubscriptionInitialRequest());

            /// <summary>
            /// The value of the private label of the given type for the named consumer.
            /// </summary>
            public Task<string> GetPrivateLabelAsync(PrivateLabelDescriptor descriptor) =>
                Task.Run(() => service.GetPrivateLabel(new PrivateLabelQuery { Consumer = descriptor.name, Type = descriptor.type })?.Value);
        }

        /// <summary>
        /// Runs the call in the background and hands its result, or its failure, to the handler.
        /// </summary>
        private static void Run<T>(Func<T> call, AsyncOperationResultHandler<T> handler)
        {
            Task.Run(() =>
            {
                AsyncOperationResult<T> result;
                try
                {
                    result = new AsyncOperationResult<T>(call());
                }
                catch (Exception e)
                {
                    result = new AsyncOperationResult<T>(e);
                }
                handler(result);
            });
        }
    }

    /// <summary>
    /// A private label as the session asks for it: its type and consumer name.
    /// </summary>
    internal sealed class PrivateLabelDescriptor
    {
        public int type;
        public string name;
    }

    /// <summary>
    /// The session's own operations: its connection (the login, answered by events on the callback), the run
    /// of its pending tasks, its shutdown and the economic-sentiment requests.
    /// </summary>
    internal partial interface ValbeZaMainService
    {
        [OperationContract(ReplyAction = "http://www.valbeza.com/SrvContract/ValbeZaMainService/ConnectResponse")]
        [FaultContract(typeof(ServiceErrorInfo), Action = "http://www.valbeza.com/SrvContract/ValbeZaMainService/ConnectServiceFaultError", Name = "ServiceFault", Namespace = "http://schemas.datacontract.org/2004/07/ValbeZa.Shared.DataStructures")]
        void Connect(ConnectRequest request);

        [OperationContract(IsOneWay = true, Action = "http://www.valbeza.com/SrvContract/ValbeZaMainService/SchedulePendingTasksRun")]
        void SchedulePendingTasksRun();

        [OperationContract(IsOneWay = true, Action = "http://www.valbeza.com/SrvContract/ValbeZaMainService/Shutdown")]
        void Shutdown();

        [OperationContract(IsOneWay = true, Action = "http://www.valbeza.com/SrvContract/ValbeZaMainService/UnsubscribeEconomicSentimentEvents")]
        void UnsubscribeEconomicSentimentEvents();

        [OperationContract(IsOneWay = true, Action = "http://www.valbeza.com/SrvContract/ValbeZaMainService/RequestEconomicSentiments")]
        void RequestEconomicSentiments(int requestId, EconobSentimentsAvgRequestEntry[] requests);

        [OperationContract(IsOneWay = true, Action = "http://www.valbeza.com/SrvContract/ValbeZaMainService/RequestEconomicSentimentsEx2")]
        void RequestEconomicSentimentsEx2(int requestId, Pair<DateTime> timestamps, Pair<double?> ignoreValues, EconobNewsClassificationFilter filter, string[] instruments);

        [OperationContract(IsOneWay = true, Action = "http://www.valbeza.com/SrvContract/ValbeZaMainService/RequestEconomicSentimentsEx3")]
        void RequestEconomicSentimentsEx3(int[] requestIds);

        [OperationContract(IsOneWay = true, Action = "http://www.valbeza.com/SrvContract/ValbeZaMainService/ConfirmMessageDelivery")]
        void ConfirmMessageDelivery(Guid uniqueId);

        [OperationContract(IsOneWay = true, Action = "http://www.valbeza.com/SrvContract/ValbeZaMainService/ScheduleJob")]
        void ScheduleJob(string key, long periodSerial, JobTriggerDescriptor trigger, TimeSpan pingInterval, object context);
    }

    internal partial class ValbeZaMainServiceClient
    {
        public void Connect(ConnectRequest request) => Channel.Connect(request);

        public void SchedulePendingTasksRun() => Channel.SchedulePendingTasksRun();

        public void Shutdown() => Channel.Shutdown();

        public void UnsubscribeEconomicSentimentEvents() => Channel.UnsubscribeEconomicSentimentEvents();

        public void RequestEconomicSentiments(int requestId, EconobSentimentsAvgRequestEntry[] requests) => Channel.RequestEconomicSentiments(requestId, requests);

        public void RequestEconomicSentimentsEx2(int requestId, Pair<DateTime> timestamps, Pair<double?> ignoreValues, EconobNewsClassificationFilter filter, string[] instruments) =>
            Channel.RequestEconomicSentimentsEx2(requestId, timestamps, ignoreValues, filter, instruments);

        public void RequestEconomicSentimentsEx3(int[] requestIds) => Channel.RequestEconomicSentimentsEx3(requestIds);

        public void ConfirmMessageDelivery(Guid uniqueId) => Channel.ConfirmMessageDelivery(uniqueId);

        public void ScheduleJob(string key, long periodSerial, JobTriggerDescriptor trigger, TimeSpan pingInterval, object context) =>
            Channel.ScheduleJob(key, periodSerial, trigger, pingInterval, context);
    }
}

namespace ValbeZa.Core.Srv.SupportData
{
    internal static class SupportDataOperations
    {
        extension(ValbeZaSupportDataServiceClient client)
        {
            /// <summary>
            /// Uploads the request's zip with the licence's activation key, the program's token and this
            /// computer's id the request carries.
            /// </summary>
            public Task<UploadSupportDataResponse> UploadZipFileToSupportAsync(UploadSupportDataRequest request) =>
                client.UploadSupportDataAsync(request.ActivationKey, request.ApplicationToken, request.ComputerId, DataFormat.Zip, request.ZipFile);
        }
    }
}
