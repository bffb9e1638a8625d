using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading;
using System.Threading.Tasks;
using ValbeZa.Core.Srv;
using ValbeZa.Plugins;
using ValbeZa.Plugins.TelteNor;
using ValbeZa.Plugins.TelteNor.Econob;
using ValbeZa.Plugins.Utils;
using LogsCollectorState = ValbeZa.Plugins.TelteNor.LogsCollectorState;
using LogsCollectorUploadData = ValbeZa.Plugins.TelteNor.LogsCollectorUploadData;
using LogsCollectorIgnoreDesc = ValbeZa.Plugins.TelteNor.LogsCollectorIgnoreDesc;
using CommissionCollectorState = ValbeZa.Plugins.TelteNor.CommissionCollectorState;
using CommissionCollectorUploadData = ValbeZa.Plugins.TelteNor.CommissionCollectorUploadData;
using EconobSubscriptionAvgPeriod = ValbeZa.Plugins.TelteNor.Econob.EconobSubscriptionAvgPeriod;
using EconobSentimentsRequest = ValbeZa.Plugins.TelteNor.Econob.EconobSentimentsRequest;

namespace ValbeZa.Core.AlroniaMainService
{
    /// <summary>
    /// The main-service session the core exposes as ICore.TelteNor, on the contract the build holds
    /// (Srv/ValbeZaMainService.cs): it logs in with the licence's activation key and this computer's id,
    /// reports the outcome as its connection status and serves the operations of that contract while
    /// connected; the messages the service sends are kept in the message store.
    /// (Service.cs, the fuller session, is written against another contract and stays out.)
    /// </summary>
    internal sealed class Service : IAlroniaMainService, IAlroniaEconobService, ValbeZaMainServiceCallback, IMessageHandler
    {
        /// <summary>
        /// The main service's address as the code names it, under the binding's scheme;
        /// "-p App=net.tcp://host:port/..." points it elsewhere.
        /// </summary>
        private const string DefaultLocation = "net.tcp://localhost/v2.0/ValbeZaWebHost.svc/ValbeZaMainService";
        private const string SupportDataLocation = "http://localhost/v2.0/ValbeZaWebHost.svc/ValbeZaSupportDataService";

        private readonly ICore _core;
        private readonly object _locker = new object();
        private ValbeZaMainServiceClient _service;
        private TelteNorConnectionStatus _connectionStatus = TelteNorConnectionStatus.Disconnected;
        private IMessagesStore _messagesStore;
        private string _activationKey;
        private string _computerId;

        public Service(ICore core)
        {
            _core = core;
        }

        public event EventHandler<EventArgs<TelteNorConnectionStatus>> ConnectionStatusChanged;
        public event EventHandler<EventArgs<IActivationMessage>> ActivationMessageCome;
        public event EventHandler<EventArgs<IServerMessage>> MessageCome;
        public event EventHandler<EventArgs<IServerMessage>> MessageStatusChanged;
        public event EventHandler<EventArgs<IEconobSentiments>> SentimensCome;
        public event EventHandler<EventArgs<IEconobSentimentsAvg>> SentimensAvgCome;

        public IAlroniaEconobService EconobSubService { get { return this; } }

        public bool IsSessionInfoSent { get { return false; } }

        public IUserEx Account { get; private set; }

        /// <summary>
        /// The connection the login went through; null while not connected.
        /// </summary>
        internal IServerConnection ExecutedConnection
        {
            get
            {
                var service = _service;
                return service == null || ConnectionStatus != TelteNorConnectionStatus.Connected
                    ? null
                    : new ServerConnection(service.Endpoint.Address.Uri, service.ClientCredentials.Windows.ClientCredential);
            }
        }

        /// <summary>
        /// The reason the main service gave for the last refused login.
        /// </summary>
        public string LastError { get; private set; }

        public TelteNorConnectionStatus ConnectionStatus
        {
            get { return _connectionStatus; }
            private set
            {
                if (_connectionStatus == value)
                    return;

                _connectionStatus = value;
                ConnectionStatusChanged?.Invoke(this, new EventArgs<TelteNorConnectionStatus>(value));
            }
        }

        #region Connection

        /// <summary>
        /// Logs in; a login the service refuses leaves the session in the refusal's status, one it
        /// can't reach Disconnected.
        /// </summary>
        internal void Connect(string activationKey, string computerId)
        {
            lock (_locker)
            {
                Disconnect();
                _activationKey = activationKey;
                _computerId = computerId;
                ConnectionStatus = TelteNorConnectionStatus.Connecting;
                var service = new ValbeZaMainServiceClient(new InstanceContext(this), CreateBinding(),
                    new EndpointAddress(_core.GetServerLocation(ValbeZaServerType.App) ?? DefaultLocation));
                try
                {
                    service.Login(_core.Description, activationKey, computerId);
                    Account = service.GetMyAccount();
                    _service = service;
                    LastError = null;
                    ConnectionStatus = TelteNorConnectionStatus.Connected;
                    LogOn?.Invoke(this, EventArgs.Empty);
                }
                catch (FaultException<ServiceErrorInfo> e)
                {
                    Abort(service);
                    LastError = e.Detail.ErrType + ": " + e.Detail.Message;
                    _core.Log?.Info(InfoLogLevel.Warning, "TelteNor", "The main service refused the login (" + LastError + ")");
                    ConnectionStatus = e.Detail.ErrType == ServiceErrorInfoType.ActivationKeyDoesNotExists || e.Detail.ErrType == ServiceErrorInfoType.IncorectLoginInfomation
                        ? TelteNorConnectionStatus.UserNotFound
                        : TelteNorConnectionStatus.LoginFailure;
                }
                catch (Exception e)
                {
                    Abort(service);
                    LastError = e.Message;
                    _core.Log?.Info(InfoLogLevel.Warning, "TelteNor", "The main service can't be reached (" + e.Message + ")");
                    ConnectionStatus = TelteNorConnectionStatus.Disconnected;
                }
            }
        }

        internal void Disconnect()
        {
            lock (_locker)
            {
                if (_service == null)
                    return;

                ConnectionStatus = TelteNorConnectionStatus.Disconnecting;
                try
                {
                    _service.Logout();
                    _service.Close();
                }
                catch (Exception)
                {
                    Abort(_service);
                }
                _service = null;
                Account = null;
                ConnectionStatus = TelteNorConnectionStatus.Disconnected;
            }
        }

        /// <summary>
        /// A channel that failed may throw its failure again while it is aborted.
        /// </summary>
        private static void Abort(ICommunicationObject service)
        {
            try
            {
                service.Abort();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The session binding without security; the duplex contract needs a TCP transport.
        /// </summary>
        internal static Binding CreateBinding()
        {
            return new CustomBinding(new TextMessageEncodingBindingElement(), new TcpTransportBindingElement())
            {
                OpenTimeout = TimeSpan.FromSeconds(20),
                SendTimeout = TimeSpan.FromSeconds(20)
            };
        }

        /// <summary>
        /// Runs an operation of the contract; fails while the session is not connected.
        /// </summary>
        private T Call<T>(Func<ValbeZaMainService, T> operation)
        {
            var service = _service;
            if (service == null || ConnectionStatus != TelteNorConnectionStatus.Connected)
                throw new InvalidOperationException("The main service session is not connected (" + ConnectionStatus + ").");

            return operation(service);
        }

        private void CallAsync<T>(Func<ValbeZaMainService, T> operation, AsyncOperationResultHandler<T> handler)
        {
            Task.Run(() =>
            {
                AsyncOperationResult<T> result;
                try
                {
                    result = new AsyncOperationResult<T>(Call(operation));
                }
                catch (Exception e)
                {
                    result = new AsyncOperationResult<T>(e);
                }
                handler?.Invoke(result);
            });
        }

        #endregion

        #region Callback

        /// <summary>
        /// A message the service sends is kept in the message store; a new one is handed on as MessageCome.
        /// </summary>
        public void OnMessage(Event msg)
        {
            var message = msg as ValbeZaMessage;
            if (message == null || !MessagesStore.SaveMsg(message, out var status))
                return;

            var wrapper = new MessageWrapper(message, status);
            MessageCome?.Invoke(this, new EventArgs<IServerMessage>(wrapper));
            MessageStatusChanged?.Invoke(this, new EventArgs<IServerMessage>(wrapper));
            ShowNotification?.Invoke(this, new EventArgs<IServerMessage>(wrapper));
        }

        public IAsyncResult BeginOnMessage(Event msg, AsyncCallback callback, object asyncState)
        {
            OnMessage(msg);
            var result = Task.FromResult(0);
            callback?.Invoke(result);
            return result;
        }

        public void EndOnMessage(IAsyncResult result)
        {
        }

        #endregion

        #region Operations

        public void SentActivationMessage(string activationKey, string targetComputerId, string details)
        {
            Call(s => { s.SendActivationMessage2ActivationKey(activationKey, targetComputerId, details); return 0; });
        }

        /// <summary>
        /// The message is done in the store and waits there to be reported read while the service can't be reached.
        /// </summary>
        public void MarkMessageAsReaded(IServerMessage msg)
        {
            MessagesStore.MarkMessageAsPendingReaded(msg.Id);
            Call(s => { s.MarkMessagesAsReaded(new List<long> { msg.Id }); return 0; });
            MessagesStore.UnMarkMessage4PendingReaded(msg.Id);
        }

        #region Message handler (ICore.MessageHandler)

        public event EventHandler<EventArgs<IServerMessage>> ShowNotification;
        public event EventHandler<EventArgs<IServerMessage>> MessageDeleted;

        /// <summary>
        /// The kept messages but the deleted ones, newest first.
        /// </summary>
        IEnumerable<IServerMessage> IMessageHandler.GetMessages()
        {
            var deleted = new HashSet<long>(MessagesStore.GetPendingMessages4MarkAsDeleted());
            return GetLastMessages(DateTime.MinValue, 0).Where(m => !deleted.Contains(m.Id)).ToList();
        }

        /// <summary>
        /// While the service can't be told, the message waits in the store as pending read.
        /// </summary>
        void IMessageHandler.MarkMessageAsReaded(IServerMessage msg)
        {
            try
            {
                MarkMessageAsReaded(msg);
            }
            catch (InvalidOperationException)
            {
            }
            MessageStatusChanged?.Invoke(this, new EventArgs<IServerMessage>(new MessageWrapper(((MessageWrapper)msg).OrigMessage, MessageStatus.Closed)));
        }

        /// <summary>
        /// The store keeps the message flagged as deleted (the flag is its only mark of a deletion), and
        /// the service is told when it can be.
        /// </summary>
        void IMessageHandler.DeleteMessage(IServerMessage msg)
        {
            MessagesStore.MarkMessageAsPendingDelete(msg.Id);
            MessageDeleted?.Invoke(this, new EventArgs<IServerMessage>(msg));
            try
            {
                Call(s => { s.MarkMessagesAsDeleted(new List<long> { msg.Id }); return 0; });
            }
            catch (InvalidOperationException)
            {
            }
        }

        #endregion

        public void PostponeMessage(IServerMessage msg)
        {
            MessageStatusChanged?.Invoke(this, new EventArgs<IServerMessage>(msg));
        }

        /// <summary>
        /// The local store of the server's messages (in the data directory), made on first use.
        /// </summary>
        internal IMessagesStore MessagesStore
        {
            get
            {
                lock (_locker)
                {
                    if (_messagesStore == null)
                    {
                        var store = new MessagesStore(this, _core);
                        store.Init();
                        _messagesStore = store;
                    }
                    return _messagesStore;
                }
            }
        }

        /// <summary>
        /// The kept messages after startDt, newest first.
        /// </summary>
        public IEnumerable<IServerMessage> GetLastMessages(DateTime startDt, int maxCount)
        {
            return MessagesStore.GetLastMessages(startDt, maxCount).Select(m => new MessageWrapper(m.First, m.Second)).ToList();
        }

        public void GetMyProductsAsync(AsyncOperationResultHandler<IEnumerable<ILicensedProductDesc>> onLoaded)
        {
            CallAsync(s => s.GetMyProducts().OfType<ILicensedProductDesc>(), onLoaded);
        }

        public void CheckNewProductNameAsync(string productName, AsyncOperationResultHandler<bool> onCheck)
        {
            CallAsync(s => s.CheckNewProductName(productName), onCheck);
        }

        public void RequestTrialLicense(AsyncOperationResultHandler<bool> onFinish)
        {
            CallAsync(s => s.TrialTopLicense(), onFinish);
        }

        public void GetConfigurationAsync(string name, AsyncOperationResultHandler<string> onConfigurationLoaded)
        {
            CallAsync(s => s.GetConfigurationByName(name), onConfigurationLoaded);
        }

        public void SendMobileNotification(IMobileNotifierDesc target, ValbeZa.Server.DataModels.MobileNotificationBodyTemplate notification, DateTime? expiry = null, bool queueNotification = true, AsyncOperationResultHandler onComplete = null)
        {
            Fail(onComplete);
        }

        public Task<LogsCollectorState> GetLogCollectorStateAsync(CancellationToken cancellationToken)
        {
            return Unsupported<LogsCollectorState>();
        }

        public Task UploadLogCollectorData(LogsCollectorUploadData data, CancellationToken cancellationToken)
        {
            return Unsupported<int>();
        }

        public Task<IEnumerable<LogsCollectorIgnoreDesc>> GetLogCollectorIgnoredData(CancellationToken cancellationToken)
        {
            return Unsupported<IEnumerable<LogsCollectorIgnoreDesc>>();
        }

        public Task<CommissionCollectorState> GetCommissionCollectorStateAsync(IAccount account, CancellationToken cancellationToken)
        {
            return Unsupported<CommissionCollectorState>();
        }

        public Task UploadCommissionCollectorData(CommissionCollectorUploadData data, CancellationToken cancellationToken)
        {
            return Unsupported<int>();
        }

        /// <summary>
        /// The zip goes to the support-data service ("-p Web=" names its address) with the licence's
        /// activation key and this computer's id.
        /// </summary>
        public async Task UploadZipFileToSupportAsync(Stream data)
        {
            var binding = new BasicHttpBinding { TransferMode = TransferMode.Streamed, MaxReceivedMessageSize = int.MaxValue, SendTimeout = TimeSpan.FromMinutes(5) };
            var client = new ValbeZa.Core.Srv.SupportData.ValbeZaSupportDataServiceClient(binding,
                new EndpointAddress(_core.GetServerLocation(ValbeZaServerType.Web) ?? SupportDataLocation));
            try
            {
                await client.UploadSupportDataAsync(_activationKey, _core.Description, _computerId, ValbeZa.Core.Srv.SupportData.DataFormat.Zip, data).ConfigureAwait(false);
                client.Close();
            }
            catch (Exception)
            {
                Abort(client);
                throw;
            }
        }

        public Task<string> GetPrivateLabelAsync(string name, int type, CancellationToken cancellationToken)
        {
            return Unsupported<string>();
        }

        /// <summary>
        /// Raised when a login has been accepted.
        /// </summary>
        internal event EventHandler LogOn;

        /// <summary>
        /// The usage-statistics configuration (JSON) the service keeps for this statistic id.
        /// </summary>
        internal Task<string> DownloadConfigurationAsync(string statisticId)
        {
            return Task.Run(() => Call(s => s.GetConfigurationByName("UsageStatistics/" + statisticId)));
        }

        internal Task SendStatisticAsync(List<SendUsageStatisticsEntry> entries)
        {
            return Task.Run(() => Call(s => { s.SendUsageStatistics(new SendUsageStatisticsRequest { Entries = entries.ToArray() }); return 0; }));
        }

        public void UpdateInstalledPackages(List<string> packageKeys)
        {
            Call(s => { s.UpdateInstalledPackages(packageKeys); return 0; });
        }

        /// <summary>
        /// Operations whose data the built contract carries in other forms (Service.cs maps them):
        /// they fail with the session's state.
        /// </summary>
        private Task<T> Unsupported<T>()
        {
            return Task.Run(() => Call<T>(s => throw new NotSupportedException("The main service contract in the build has no such operation.")));
        }

        private void Fail(AsyncOperationResultHandler handler)
        {
            Unsupported<int>().ContinueWith(t => handler?.Invoke(new AsyncOperationResult(t.Exception?.InnerException)));
        }

        #endregion

        #region Econob

        void IAlroniaEconobService.Subscribe(IEnumerable<EconobSubscriptionAvgPeriod> avgPeriods, NewsClassificationFilter newsClassificationFilter, DateTime? lastSentiimentsStartTmRequest)
        {
            Unsupported<int>().Wait();
        }

        void IAlroniaEconobService.Unsubscribe()
        {
        }

        void IAlroniaEconobService.RequestSentimentsAvg(int requestId, IEnumerable<EconobSentimentsRequest> requests)
        {
            Unsupported<int>().Wait();
        }

        Task<IEnumerable<IEconobSentiment>> IAlroniaEconobService.GetSentimentsAsync(IDateTimeRange timestampsRange, IDoubleRange ignoreValuesRange, NewsClassificationFilter classificationFilter, IEnumerable<IInstrument> instruments)
        {
            return Unsupported<IEnumerable<IEconobSentiment>>();
        }

        Task<IEconobNewsClassificationsDesc> IAlroniaEconobService.GetClassificationsDescAsync()
        {
            return Unsupported<IEconobNewsClassificationsDesc>();
        }

        #endregion
    }
}
