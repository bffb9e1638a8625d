using System;
using System.Collections.Generic;
using ValbeZa.Core.Srv;
using ValbeZa.Plugins;
using ValbeZa.UserFunctions;
using ValbeZa.Plugins.JobsScheduling;
using ValbeZa.Plugins.TelteNor;
using ValbeZa.Plugins.Utils;
using System.Threading;
using ValbeZa.Helper;
using System.Diagnostics;
using System.Collections;
using ValbeZa.Plugins.TelteNor.LogCollector;
using ValbeZa.Plugins.TelteNor.Econob;
using ValbeZa.Core.Srv.SupportData;
using System.Threading.Tasks;
using System.IO;
using System.IdentityModel.Selectors;
using System.IdentityModel.Tokens;
using ValbeZa.Plugins.TelteNor.CommissionCollector;
using System.ServiceModel;
using System.ServiceModel.Configuration;
using System.ServiceModel.Security;
using System.Security.Cryptography.X509Certificates;
using System.Linq;
using LogsCollectorState = ValbeZa.Plugins.TelteNor.LogsCollectorState;
using LogsCollectorUploadData = ValbeZa.Plugins.TelteNor.LogsCollectorUploadData;
using LogsCollectorIgnoreDesc = ValbeZa.Plugins.TelteNor.LogsCollectorIgnoreDesc;
using CommissionCollectorState = ValbeZa.Plugins.TelteNor.CommissionCollectorState;
using CommissionCollectorUploadData = ValbeZa.Plugins.TelteNor.CommissionCollectorUploadData;
using EconobSentimentsRequest = ValbeZa.Plugins.TelteNor.Econob.EconobSentimentsRequest;

namespace ValbeZa.Core.AlroniaMainService
{
    internal partial class Service : IAlroniaMainService, IAlroniaEconobService, ValbeZaMainServiceCallback
    {
        // Internal certificates

        private static readonly X509Certificate2 CertPartner = new X509Certificate2(
            System.Convert.FromBase64String(
                "MIIB+jCCAWegAwIBAgIQKAsv3T/8yI5DAdqshKlzlTAJBgUrDgMCHQUAMBgxFjAUBgNVBAMTDUFnZW5hVHJhZGVyQ0EwHhcNMTQwNTIyMTUyOTMxWhcNMzkxMjMxMjM1OTU5WjAYMRYwFAYDVQQDEw1BZ2VuYVRyYWRlckNBMIGfMA0GCSqGSIb3DQEBAQUAA4GNADCBiQKBgQDa/lB+xxKJ7mrB8pMkvlZ0Lwwau8H23yyfcD+3bm5L+LqqHnpQLSP0X8j9Cc2jHW4cO3+4LRtLrQ8aJNTmyV0e4DKSkXBhAyOfROTIPR9K0yhiuQc1/ectPUlok+mma+lKSmkMuZfBqAPM7Ar5l0v5dg2u34ZcuIvRibGy5m7b2QIDAQABo00wSzBJBgNVHQEEQjBAgBDeSxrzvfR5H4p66EbjezFZoRowGDEWMBQGA1UEAxMNQWdlbmFUcmFkZXJDQYIQKAsv3T/8yI5DAdqshKlzlTAJBgUrDgMCHQUAA4GBAJ7uT7eHKSo3MBuaKrY392diyrNN8EcK7tuW8F+HfJwIqV/G1WvsM3k5IEhN1MwKZjc7brZAGZNk+pcUBMit5Jn1Z8CN6O0nKsx1xf6u5dIUYGe7tmFlkGok7xo1gRN7zH1n/iCNdIOA4Vi4URY/roNS4Vi3q6A3R9kEOrELqw3u"
            ), string.Empty, X509KeyStorageFlags.Exportable);

        private static readonly X509Certificate2 CertUser = new X509Certificate2(
            System.Convert.FromBase64String("MIIGygIBAzCCBoYGCSqGSIb3DQEHAaCCBncEggZzMIIGbzCCA8AGCSqGSIb3DQEHAaCCA7EEggOtMIIDqTCCA6UGCyqGSIb3DQEMCgECoIICtjCCArIwHAYKKoZIhvcNAQwBAzAOBAi6nOEvPud7QAICB9AEggKQjXCDzaiXhhj7jzIUbKU1nW20FZkUrVvUY2Lp4oCvNkBvRdLhYAUeT7ITdlfkpAEz+uk2Lcy7gb1x0THaazQc8clF/gpl1seKeSYzU9GwoelRw4VBx6ehDTZtc8PabJdf+YLhWKM/5LOCmGuy7so0+XVfu6f7USfnnkebyAFjYKEpdHA9YKp182Y6SyOdLRi21i+b5QL8dvkh3uPq0d4RxWWzhZ3TdeNq+bYt2zdU8tkuK7G0wXQzWIaE00Qc8q5GSfWX02QjKfnL19CJt+mbvg6FmzyLKpoAKwPMCn0MpGGpOlZ6ukinmoML1meR4CURgZoINd752/wifccWMXf/bs0QVMYCwD6dHdgFLAnH6PN2CI2mSmOzSB4RvW6bg5nb1xn1/tVWQ9OUUXYqWUaR+HnXWymHh77MAlTEu4EXX/4LRgJG8y8qjsZHnQNbZI4bQor1dtmi0VTe+csvduSvI2I07w4K4vLovLm9duPeq0GoGdGTmz89/ymQaHsf1wO5oj+E0VjsYMyw9bPxlJlqxaUNwYki9rtkWBITgDMsOK7Yj/xiNoKAs9GhTmGyIpSwFT9BieCD7TmeZLB8PXNm1S8SQcYzK4e1egp1yvyRypVnflfDvIcQI8KkBWFN9DQxsO/g2uoJ+eXfBp87yR7PQZ6i2hebOwarqqqsF7E+MOx4gPXzLwwRvuGpwnH/gbz8ydqKu2hhyaump8qILdw9tZeTYdOGRZFcdgjIZdcXDsXnQVSHhZKvG321VwXWeLE4cOMkL0pw3psEN09K/f8lraQGQ+WURn6gAzmpFSDMEh/5x14ovHrMRNpSOwwO8CQ+y1HUO2s1W0H4goxuy8tyTe1/VFRuZTGF44UJ1OoA8FoxgdswEwYJKoZIhvcNAQkVMQYEBAEAAAAwXQYJKwYBBAGCNxEBMVAeTgBNAGkAYwByAG8AcwBvAGYAdAAgAFMAdAByAG8AbgBnACAAQwByAHkAcAB0AG8AZwByAGEAcABoAGkAYwAgAFAAcgBvAHYAaQBkAGUAcjBlBgkqhkiG9w0BCRQxWB5WAFAAdgBrAFQAbQBwADoAOABhADcAYgA0ADUAMQA5AC0AMwBjADAAMAAtADQAMQAwADEALQA5ADcAMAA3AC0AOQBkADAANgBkADYAZQAzADYAYwA2ADkwggKnBgkqhkiG9w0BBwagggKYMIIClAIBADCCAo0GCSqGSIb3DQEHATAcBgoqhkiG9w0BDAEGMA4ECHlgHjj5AfojAgIH0ICCAmC9vEBydJudsCA6OHvA3fFTLt12FnbHEA1AptPdvnTCONfDdA2nD2NIbgHYVKzXyjQ4usMCryX7QvW5v/LqtY7OQYkXiiEMrMMKTNxw8Wo9L1pzuRnU7OfOSq4w7Km/VFc+8zN5D3EZ8b/8N+g297nGa468kC7qMAuh3DfRLqaxGYVWdFDGevbO57AMT3biVNE/IaIcE6GF6kRllqsV8cb2CeB1bN0YxorqfRnRlfafcYZuVl2gdoRwrWucJw/js794UDnTm5BWeDh8Fl9rHOIU0nSjtO+8LdiIVLmSqOVlIUcfqmEKnj9FSjCHpeZSSuc6Py786rwO0e0mBhg3XJ8xRCfw4JRcfEVt0Exwcm3B7HCxYm05OnA9L3/xtmT8ozBkb5vG64DbMt581ifWbvkf4Il7LYrRrcHiwNBzvcqdOrgDcfWXCOLndd9yNvECdr4+NFVVNX59q72DEOCFmEuUA6TMn/0vnN9G2xze0bwLwTyw/d188BGvjst6ziMhKUtfZlBFkiLFfaKDmNLkR6KMtcOqMMb3nWzp1qhhmMD26WABcCOfKGK4JAlFJkiaxArSSGhnT15og/jjnW2qP9L9Flwzt3hKtRiZvDWftdD7ewAl9xKfe39utoT5KLY019+wdN4xlk8Cs43bTtIC9qdz2IJVx9S1iTzvK1VNvJJohv+loxCQ3DQFFX69aBha9hhDS2yvSyNqsz85xxQb4YnCLvIc24dCiPwuw94X1hOTc9/r9KKySHWw9tAsVCaAPCBi38XQK7o+GHuCJol3YxJHUn9tAsvo1IWV+6W0uIcE5DA7MB8wBwYFKw4DAhoEFP7LppiuLqDHLBhXGGBa+PvCxFNcBBRFDtuZpA1hcI8Z9hkWvE6HFeFAiwICB9A="),
            string.Empty, X509KeyStorageFlags.Exportable);

        private sealed class X509CustomCertValidator : X509CertificateValidator
        {
            public override void Validate(X509Certificate2 cert)
            {
                using (var chain = new X509Chain())
                {
                    chain.ChainPolicy.RevocationMode = X509RevocationMode.NoCheck;
                    chain.ChainPolicy.VerificationFlags = X509VerificationFlags.AllowUnknownCertificateAuthority;
                    chain.ChainPolicy.ExtraStore.Add(CertPartner);

                    if (!chain.Build(cert) ||
                        !chain.ChainElements.Cast<X509ChainElement>().Any(x => x.Certificate.Thumbprint == CertPartner.Thumbprint))
                        throw new SecurityTokenValidationException("Server certificate is not issued by the trusted authority.");
                }
            }
        }

        private sealed class PendingSentimentsRequest
        {
            readonly TaskCompletionSource<IEnumerable<IEconobSentiment>> completionSource;
            readonly List<IEconobSentiment> sentiments = new List<IEconobSentiment>();

            public PendingSentimentsRequest(TaskCompletionSource<IEnumerable<IEconobSentiment>> completionSource)
            {
                this.completionSource = completionSource;
            }

            public TaskCompletionSource<IEnumerable<IEconobSentiment>> CompletionSource
            {
                get { return completionSource; }
            }

            public List<IEconobSentiment> Sentiments
            {
                get { return sentiments; }
            }
        }

        #region Service incapsulation

        readonly ICore core;

        readonly object locker = new object();
        readonly object recconectLocker = new object();

        volatile ValbeZaMainService service;
        volatile Timer pingTimer;

        static TimeSpan PingTimerDefaultInterval;

        #endregion

        #region Sync controls

        volatile AutoResetEvent connectionAre = new AutoResetEvent(false);
        volatile LoginFailurEvent loginFailureEvent;
        #endregion

        bool connectionObtained;
        readonly Queue<Event> eventsQueue;

        volatile bool eventsQueueProcessing;
        readonly OrderedDictionary<long, Action> scheduledCalls;
        long scheduledCallsLastKey;
        volatile bool scheduledCallsProcessing;
        int econobRequestId;

        readonly Dictionary<int, PendingSentimentsRequest> econobSentiments;

        readonly List<MessageWrapper> messages;
        bool messageStoreFillCompleted;
        TimeSpan messagesStoreFillTmOut;
        DateTime messagesStoreFillingProcessResumeTm;

        JobsScheduler jobsScheduler;

        int currentAttempt;

        IMessagesStore messagesStore;

        volatile bool scheduledCallsReplayRequested;

        /// <summary>
        /// Receive info about success or failure of connect to server.
        /// </summary>
        public event EventHandler<EventArgs<TelteNorConnectionStatus>> ConnectionStatusChanged;

        public bool IsSessionInfoSent { get { return true; } }

        TelteNorConnectionStatus connectionStatus = TelteNorConnectionStatus.Disconnected;
        /// <summary>
        /// Current connection status
        /// </summary>
        public TelteNorConnectionStatus ConnectionStatus
        {
            get
            {
                return connectionStatus;
            }
            private set
            {
                if (connectionStatus == value)
                    return;

                connectionStatus = value;

                if (ConnectionStatusChanged != null)
                    ConnectionStatusChanged(this, new EventArgs<TelteNorConnectionStatus>(value));
            }
        }

        void OnServiceFaulted(TelteNorConnectionStatus a)
        {
            CustomThread.Start(() =>
                {
                    if (ConnectionStatus != TelteNorConnectionStatus.Connected)
                        return;

                    ConnectionStatus = a;

                    if (!connectionObtained)
                        connectionAre.Set();
                }, "AlroniaSrv Faulted event");
        }

        void OnServiceClosed(TelteNorConnectionStatus a)
        {
            CustomThread.Start(() =>
                {
                    if (ConnectionStatus != TelteNorConnectionStatus.Connected)
                        return;

                    ConnectionStatus = a;

                    if (!connectionObtained)
                        connectionAre.Set();
                }, "AlroniaSrv Closed event");

        }

        /// <summary>
        /// Receive info about new system message.
        /// </summary>
        public event EventHandler<EventArgs<IActivationMessage>> ActivationMessageCome;
        /// <summary>
        /// Receive info about new message from server.
        /// </summary>
        public event EventHandler<EventArgs<IServerMessage>> MessageCome;
        /// <summary>
        /// Receive info about change state of any message.
        /// </summary>
        public event EventHandler<EventArgs<IServerMessage>> MessageStatusChanged;

        public IAlroniaEconobService EconobSubService { get { return this; } }

        IUserEx account;

        public IUserEx Account
        {
            get
            {
                return account;
            }
            private set
            {
                account = value;
            }
        }

        string activationKey;
        string computerId;
        internal string ActivationKey { get { return activationKey; } }
        internal string ComputerId { get { return computerId; } }

        internal Service(ICore core)
        {
            Debug.WriteLine("srv construct." + System.Threading.Thread.CurrentThread.ManagedThreadId);

            this.core = core;

            PingTimerDefaultInterval = core.SystemVariables.PingInterval;
            pingTimer = new Timer(OnPingTimer, null, Timeout.Infinite, Timeout.Infinite);

            scheduledCalls = new OrderedDictionary<long, Action>
            {
                {
                    1000,
                    () => service.SchedulePendingTasksRun()
                }
            };

            eventsQueue = new Queue<Event>(3000);

            econobSentiments = new Dictionary<int, PendingSentimentsRequest>();

            core.DatafeedManager.DatafeedConnectFailed += new EventHandler(DatafeedManager_DatafeedConnectFailed);
            core.DatafeedManager.DatafeedConnected += OnDatafeedConnectionObtained;

            messages = new List<MessageWrapper>();
        }

        #region timer

        void OnPingTimer(object state)
        {
            try
            {
                if (ConnectionStatus != TelteNorConnectionStatus.Connected)
                    return;

                JobsScheduler.QueueJob(new JobDescriptor
                {
                    Work = () => Ping(),
                    Description = "RPC Ping plugin (no params, void)",
                    EnableRegularPingTimer = true
                });

            }
            catch (Exception e)
            {
                TraceLog("srv pingstate", "catch in PingTimer" + e);
            }
        }

        #endregion

        void ApplyUpdatedMessage(ValbeZaMessage message)
        {
            if (core.DebugMode)
                TraceLog("msg obtained", message.ToString());

            switch (message.MessageType)
            {
                case ValbeZaMessageType.Chart:
                    ChartMessage cm = (ChartMessage)message ;
                    if (cm.InstrumentCount > 0)
						core.Instruments.DownloadAllAsync();
                    UpdateMessageStatus(cm, MessageStatus.Updated);
                    break;
                case ValbeZaMessageType.Watchlist:
                    WatchlistMessage wm = (WatchlistMessage)message;
                    if (wm.InstrumentCount > 0)
                        core.Instruments.DownloadAllAsync();
                    UpdateMessageStatus(wm, MessageStatus.Updated);
                    break;
                case ValbeZaMessageType.Portfolio:
                    PortfolioMessage prtm = (PortfolioMessage)message;
                    UpdateMessageStatus(prtm, MessageStatus.Updated);
                    break;
                case ValbeZaMessageType.Generic:
                    GenericMessage gm = (GenericMessage)message;
                    UpdateMessageStatus(gm, gm.Status);
                    break;
            }
        }

        void ApplyRemovedMessage(ValbeZaMessage message)
        {
            switch (message.MessageType)
            {
                case ValbeZaMessageType.Activation:
                    ActivationMessage am = (ActivationMessage)message;
                    RemoveActivation(am);
                    break;
#if !RDP
                case ValbeZaMessageType.Chart:
                    ChartMessage cm = (ChartMessage)message ;
                    if (cm.InstrumentCount > 0)
						core.Instruments.DownloadAllAsync();
                    UpdateMessageStatus(cm, MessageStatus.Removed);
                    break;
                case ValbeZaMessageType.Watchlist:
                    WatchlistMessage wm = (WatchlistMessage)message;
                    if (wm.InstrumentCount > 0)
                        core.Instruments.DownloadAllAsync();
                    UpdateMessageStatus(wm, MessageStatus.Removed);
                    break;
                case ValbeZaMessageType.Portfolio:
                    PortfolioMessage prtm = (PortfolioMessage)message;
                    UpdateMessageStatus(prtm, MessageStatus.Removed);
                    break;
#endif
                case ValbeZaMessageType.Generic:
                    GenericMessage gm = (GenericMessage)message;
                    UpdateMessageStatus(gm, gm.Status);
                    break;
            }
        }

        bool ProcessMessage(ValbeZaMessage message)
        {
            switch (message.MessageType)
            {
                case ValbeZaMessageType.Activation:
                    ActivationMessage am = (ActivationMessage)message;
                    ApplyActivationMessage(am);
                    return true;
#if !RDP
                case ValbeZaMessageType.Watchlist:
                    WatchlistMessage wm = (WatchlistMessage)message;
                    wm.SyncData(core);
                    ApplyInstruments(wm);
                    ApplyWatchlist(wm);
                    UpdateMessageStatus(wm, MessageStatus.Readed);
                    return true;
                case ValbeZaMessageType.Generic:
                    GenericMessage gm = (GenericMessage)message;
                    if(gm.GenericType==GenericMessageType.Event &&
                        string.Compare(gm.Source,GetServerEventSource(), StringComparison.OrdinalIgnoreCase)==0)
                        HandleServerEvent(gm);
                    return true;
                case ValbeZaMessageType.Portfolio:
                    PortfolioMessage pm = (PortfolioMessage)message;
                    pm.SyncData(core);
                    ApplyPortfolio(pm);
                    ApplyInstruments(pm);
                    UpdateMessageStatus(pm, MessageStatus.Readed);
                    return true;
                case ValbeZaMessageType.Chart:
                    ChartMessage cm = (ChartMessage)message;
                    cm.SyncData(core);
                    UpdateMessageStatus(cm, MessageStatus.Readed);
                    return true;
#endif
            }
            return false;
        }

        internal void Connect(string activationKey, string computerId)
        {
            if ((activationKey == null || activationKey.Length == 0) &&
                (IsActivationKeyRequired))
                return;

            JobsScheduler.LaunchScheduler();

            this.activationKey = activationKey;
            this.computerId = computerId;

            Trace.WriteLine(DateTime.Now + ": " +  "Connect start", " connect");
            lock (locker)
            {
                if (this.connectionStatus == TelteNorConnectionStatus.Connected &&
                    this.service != null)
                {
                    this.ConnectionStatus = TelteNorConnectionStatus.Connected;
                }
                else
                {
                    if (connectionStatus == TelteNorConnectionStatus.Connected ||
                                            connectionStatus == TelteNorConnectionStatus.InvalidServerCertificate ||
                                            connectionStatus == TelteNorConnectionStatus.ClientConnectionError ||
                                            connectionStatus == TelteNorConnectionStatus.Connecting ||
                                            connectionStatus == TelteNorConnectionStatus.Disconnecting ||
                                            connectionStatus == TelteNorConnectionStatus.LicenseExpired ||
                                            connectionStatus == TelteNorConnectionStatus.UserLicenseDeprecated ||
                                            connectionStatus == TelteNorConnectionStatus.UserLicenseExpired ||
                                            connectionStatus == TelteNorConnectionStatus.UserNotFound)
                    {
                        Disconnect();
                    }

                    Trace.WriteLine(DateTime.Now + ": " +  string.Format("Connect threadid {0}", Thread.CurrentThread.ManagedThreadId), " connect");
                    TraceLog("srv connect", string.Format("Connect threadid {0}", Thread.CurrentThread.ManagedThreadId));

                    connectionObtained = false;
                    loginFailureEvent = null;
                    currentAttempt = 0;

                    try
                    {
                        service = CreateServiceClient();
                        messagesStore = CreateMessagesStore();

                        scheduledCallsReplayRequested = false;
                        messageStoreFillCompleted = false;
                        messagesStoreFillTmOut = TimeSpan.FromMilliseconds(Timeout.Infinite);

                        service.Connect(CreateConnectRequest(activationKey, computerId, CertUser));
                    }
                    catch (FaultException<Srv.ServiceErrorInfo> e) when (e.Detail != null && e.Detail.ErrType == Srv.ServiceErrorInfoType.ActivationKeyDoesNotExists)
                    {
                        // The service knows no licence for the key: the login is refused, not faulted.
                        ReportError("srv connect", e);
                        ConnectionStatus = TelteNorConnectionStatus.UserNotFound;
                    }
                    catch (Exception e)
                    {
                        ReportError("srv connect", e);
                        ConnectionStatus = TelteNorConnectionStatus.Faulted;
                    }

                    if (ConnectionStatus != TelteNorConnectionStatus.Connected)
                        connectionAre.Reset();
                }
            }

            #region синхронизация соединния на старте
            connectionAre.WaitOne(TimeSpan.FromSeconds(20));

            if (connectionStatus == TelteNorConnectionStatus.Connected &&
                service != null)
            {
                pingTimer.Change(TimeSpan.FromSeconds(10), PingTimerDefaultInterval);
            }
            else
            {
                Action<object> cb = OnReconnectTimer;

                pingTimer.Change(PingTimerDefaultInterval, PingTimerDefaultInterval);
                SetScheduledCall(CallScheduler.HighPriority, TimeSpan.FromMinutes(PingTimerDefaultInterval.TotalMinutes), cb);
                return;
            }

            Thread.Sleep(300);

            #endregion

            if (connectionStatus != TelteNorConnectionStatus.Connected)
                return;

            Trace.WriteLine(DateTime.Now + ": " +  "Conn end", " connect");
        }

        internal void Disconnect()
        {
            Debug.WriteLine("thread mngr disconnecting. " + System.Threading.Thread.CurrentThread.ManagedThreadId);

            lock (locker)
            {
                pingTimer.Change(Timeout.Infinite, Timeout.Infinite);

                if (service != null)
                {
                    try
                    {
                        service.Shutdown(CancellationToken.None).Wait();
                        service.UnsubscribeEconomicSentimentEvents();
                        Trace.WriteLine("===DIS CON LEC 1==");
                    }
                    catch (Exception e)
                    {
                        Trace.WriteLine("strungone 1 === " + e);
                    }
                }

                try
                {
                    if (service != null)
                    {
                        switch (service.State)
                        {
                            case CommunicationState.Faulted:
                                service.Abort();
                                Trace.WriteLine("===DIS CON LEC 2==");
                                ResetConnection();
                                break;

                            default:
                                Trace.WriteLine("===DIS CON LEC 3==");
                                CloseConnection();
                                break;
                        }
                    }
                }
                catch (Exception e)
                {
                    Trace.WriteLine("strungone 2 === " + e);
                }
                finally
                {
                    service = null;
                }

                pingTimer.Change(Timeout.Infinite, Timeout.Infinite);
            }
        }

        #region bellow it is from listen thread

        void ResumeScheduledCalls()
        {
            if (!scheduledCallsReplayRequested)
                return;

            scheduledCallsReplayRequested = false;
            scheduledCallsLastKey = scheduledCalls.Last().Key;
            Dictionary<long, Action> cloneOScheduledCalls = scheduledCalls.ToDictionary(kv => kv.Key, kv => kv.Value);
            scheduledCalls.Clear();
            scheduledCalls.Add(++scheduledCallsLastKey, () => service.SchedulePendingTasksRun());

            RunScheduledCalls(cloneOScheduledCalls);
            Thread.Sleep(1000);
            ProcessEventsQueue();
        }

        void HandleErrorEvent(Event e)
        {
            messageStoreFillCompleted = false;
            messagesStoreFillTmOut = TimeSpan.FromMinutes(-1);
            messagesStoreFillingProcessResumeTm = DateTime.Now;


            eventsQueue.Enqueue(e);

            scheduledCallsProcessing = true;
            scheduledCalls.Add(CallScheduler.RealtimePriority, () =>
            {
                SetScheduledCall(CallScheduler.LowestPriority, TimeSpan.MaxValue, o =>
                {
                    lock (locker)
                        CloseConnection();
                });
            });

            eventsQueue.Enqueue(new DisconnectEvent { Reason = DisconnectReason.RecoverableError, Details = "Due heavy message sending" });
        }

        void HandleStoreFullEvent(Event e)
        {
            messageStoreFillCompleted = false;
            messagesStoreFillTmOut = TimeSpan.FromMinutes(-1);
            messagesStoreFillingProcessResumeTm = DateTime.Now;

            scheduledCallsProcessing = true;
            scheduledCalls.Add(CallScheduler.LowestPriority, () =>
                {
                    eventsQueue.Enqueue(e);
                });
        }

        void HandleActivationMessage(ValbeZaMessage raisedMessage)
        {
            ActivationMessage am = raisedMessage as ActivationMessage;
            if (am == null)
                return;

            if (am.Action == ActivationMessageType.Unlisted &&
                account != null)
            {
                account = null;
                if (User != null)
                    User.Accounts.Clear();

                var handler = ActivatedAccountsCleared;
                if (handler != null)
                    core.Dispatcher.DoInvoke(handler, this, new EventArgs());
            }

            ApplyActivationMessage(am);
        }

        void OnServerMessage(ValbeZaMessage raisedMessage)
        {
            ServerMessage sm = raisedMessage as ServerMessage;
            if (sm == null)
                return;

            if (sm is ChartMessage)
            {
                ChartMessage cm = (ChartMessage)sm;

                if (cm.IsServerInstrument)
                {
                    if (!core.Instruments.Any(i => i.IsMarketDepthInstrument && i.Id == cm.InstrumentId && cm.InstrumentId!=0))
                    {
                        // exit when instrument is not loaded locally (prevent to create new -- causes load of entire server instruments DB)
                        return;
                    }
                }
            }

            ApplyUpdatedMessage(raisedMessage);
            sm.AttachTimeZone(core);
            ApplyRemovedMessage(sm);
            InvokeWhenConnected(() => SendMessageStatus(sm));

            var handler = MessageCome;
            if (handler != null)
                handler(this, new EventArgs<IServerMessage>(sm));
        }

        void OnMessageStatusChanged(ValbeZaMessage raisedMessage)
        {
            if (raisedMessage == null)
                return;

            lock (messages)
            {
                MessageWrapper m = FindMessage(raisedMessage);
                if (m != null)
                    messages[messages.IndexOf(m)] = new MessageWrapper(this, raisedMessage, raisedMessage.Status);
            }

            if (messagesStore != null)
                messagesStore.UpdateMessageState(raisedMessage);

            InvokeWhenConnected(() => SendMessageStatus(raisedMessage));

            var handler = MessageStatusChanged;
            if (handler != null)
                handler(this, new EventArgs<IServerMessage>((IServerMessage)raisedMessage));
        }

        void ForwardActivationMessage(IServerMessage message)
        {
            if (User != null)
            {
                if (ActivatedAccounts == null ||
                    ActivatedAccounts.Count() == 0)
                    return;

                Account firstAccount = ActivatedAccounts.First();
                if (firstAccount.Connection == null)
                    return;

                ActivationMessage am = message as ActivationMessage;
                if (am != null)
                {
                    foreach (ValbeZa.Plugins.TelteNor.IAccountConnection accConn in firstAccount.Connection)
                    {
                        BrokerEnvironment env = core.BrokerEnvironments.FirstOrDefault(a => string.Compare(a.DisplayName, accConn.MasterBroker, StringComparison.CurrentCultureIgnoreCase) == 0);
                        // if this account is disabled for older clients we don't report 
                        if (env != null && ((env.Options & (int) BrokerEnvironmentOptions.DontSendActivationMessages) > 0)) continue;
                        core.SendServerMessage(am.AccountKey, accConn.MasterBroker, am.MessageValue, am.Details);
                    }
                }
            }
        }

        void CompleteMessage(IServerMessage message)
        {
            TraceLog("fulfill pstmsg", "Msg id=" + message.UniqueId);

            if (service != null)
            {
                try
                {
                    ConfirmMessageDelivery(message.UniqueId);
                }
                catch (Exception e)
                {
                    TraceLog("fulfill pstmsg", "upts fail id=" + message.UniqueId + ", :" + e);

                    string srv = "Application.Service.FulfillUpdateMessageStatusToScheduled:failed";
                    Debug.WriteLine("thread" + System.Threading.Thread.CurrentThread.ManagedThreadId);
                    ErrorLog.ReportNonWindowsError(srv, core.ErrorLogPath, core.UserName, core.ValbeZaBuild, e);
                }
            }

            MessageWrapper message1 = messages.FirstOrDefault(m => m.AlroniaMessage.UniqueId == message.UniqueId);
            if (message1 != null)
            {
                messages.Remove(message1);
                if (messagesStore != null)
                    messagesStore.RemoveMessageState(message1.DbId);
            }
        }

        void InvokeWhenConnected(Action method, long? key = null)
        {
            if (ConnectionStatus == TelteNorConnectionStatus.Connected &&
                service != null)
            {
                method();
            }
            else
            {
                SetScheduledCall(key, method);
            }
        }

#region ~Access to defered messages~

        void CheckMessagesStoreFill()
        {
            if (!messageStoreFillCompleted &&
                DateTime.Now.Subtract(messagesStoreFillingProcessResumeTm).TotalSeconds > 30)
            {
                lock (locker)
                {
                    CloseConnection();
                }
            }

            Action<object> callback = o =>
            {
                RequestMissedMessages();
            };

            SetScheduledCall(CallScheduler.HighPriority, TimeSpan.FromSeconds(10), callback);
        }

        void DeliverNewMessages()
        {
            if (!messageStoreFillCompleted)
            {
                TimeSpan waitUntilMissedMessagesAreReturned = DateTime.Now - messagesStoreFillingProcessResumeTm;
                if (waitUntilMissedMessagesAreReturned.TotalSeconds > 120)
                    messageStoreFillCompleted = true;
            }
            if (!messageStoreFillCompleted)
            {
                SetScheduledCall(CallScheduler.HighPriority, TimeSpan.FromSeconds(5),
                    o => DeliverNewMessages());
                return;
            }

            IEnumerable<MessageWrapper> msgWrappers;

            lock (messages)
            {
                msgWrappers = messages.Where(m => m.Status == MessageStatus.New).ToArray();
            }

            var transformedMsgWrappers = new List<MessageWrapper>();
            var ar = core.ActivatedAccounts;
            foreach (var msg in msgWrappers.ToArray())
            {
                var groupingId = (msg.AlroniaMessage as ActivationMessage)?.GroupingId;
                if (groupingId == null)
                {
                    continue;
                }

                transformedMsgWrappers.AddRange(ar.Where(c => c.AccountKey == groupingId && c.Connection.Any(x => core.CheckIfDefaultBroker(x.MasterBroker))).Select(y => new MessageWrapper(
                    this
                    , new ActivationMessage(
                        DateTime.FromFileTimeUtc(msg.AlroniaMessage.CreationTime.ToFileTimeUtc()).ToLocalTime()
                        , msg.AlroniaMessage.Source
                        , msg.AlroniaMessage.MessageValue
                        , y.Connection.FirstOrDefault().MasterBroker
                        , msg.AlroniaMessage.Details
                        , ((ActivationMessage)msg.AlroniaMessage).Action)
                    , msg.Status
                    , msg.Source)));

                msgWrappers = msgWrappers.Except(new List<MessageWrapper> { msg }).Union(transformedMsgWrappers);
            }

            foreach (MessageWrapper wrMsg in msgWrappers)
            {
                ValbeZaMessage agMsg = wrMsg.AlroniaMessage;
                IServerMessage svrMsg;
                if (agMsg is ChartMessage)
                {
                    var cmsg = (ChartMessage)agMsg;
                    if (cmsg.InstrumentCount > 0)
						core.Instruments.DownloadAllAsync();
                    if (cmsg.IsServerInstrument)
                    {
                        if (!core.Instruments.Any(i => i.IsMarketDepthInstrument && i.Id == cmsg.InstrumentId && cmsg.InstrumentId != 0))
                        {
                            // don't raise event when instrument is not loaded locally (prevent to create new and respond on event for new instrument -- causes load of entire server instruments DB)
                            continue;
                        }
                    }

                    svrMsg = (IServerMessage)cmsg;
                }
                else if (agMsg is WatchlistMessage)
                {
                    var wlmsg = (WatchlistMessage)agMsg;
                    if (wlmsg.InstrumentCount > 0)
                        core.Instruments.DownloadAllAsync();

                    svrMsg = (IServerMessage)wlmsg;
                }
                else if (agMsg is PortfolioMessage)
                {
                    var prtmsg = (PortfolioMessage)agMsg;

                    svrMsg = (IServerMessage)prtmsg;
                }
                else if (agMsg is GenericMessage)
                {
                    var gmsg = (GenericMessage)agMsg;

                    switch (gmsg.GenericType)
                    {
                        case GenericMessageType.Event:
                            if (gmsg.Status == MessageStatus.New)
                            {
                                if (string.Compare(gmsg.Source, GetServerEventSource(), StringComparison.OrdinalIgnoreCase) == 0)
                                    HandleServerEvent(gmsg);
                            }
                            break;
                    }
                    svrMsg = (IServerMessage)gmsg;
                }
                else if (agMsg is ActivationMessage)
                {
                    svrMsg = (IServerMessage)agMsg;

                    if (core.ActivatedAccounts.All(a => a.AccountKey != ((ActivationMessage)agMsg).GroupingId))
                    {
                        ((ActivationMessage)agMsg).Action = ActivationMessageType.Unlisted;
                    }

                    if (wrMsg.Source == MessageWrapper.ClearanceSource.ServerBatchMessage)
                        RefreshActivatedAccounts();
                }
                else
                {
                    svrMsg = (IServerMessage)agMsg;
                }

                if (agMsg is GenericMessage &&
                    ((GenericMessage)agMsg).GenericType == GenericMessageType.UnacknowledgeableEvent)
                {
                    GenericMessage genericMessage = (GenericMessage)agMsg;
                    CompleteMessage(genericMessage);
                }
                else
                {
                    if (wrMsg.Source == MessageWrapper.ClearanceSource.ServerBatchMessage)
                        ForwardActivationMessage(svrMsg);
                    if (wrMsg.Source == MessageWrapper.ClearanceSource.ServerMessage)
                        ApplyServerMessage(svrMsg);
                }

                ActivationMessagesCache.RemoveActivationMessage(wrMsg);

                var handler = MessageCome;
                if (handler != null)
                    core.Dispatcher.DoInvoke(handler, this, new EventArgs<IServerMessage>(svrMsg));
            }
        }

        #endregion

        protected virtual IMessagesStore CreateMessagesStore()
        {
            if (messagesStore != null)
                return messagesStore;

            var store = new MessagesStore(this, core);
            store.Init();
            return store;
        }

        protected virtual ValbeZaMainService CreateService() { return null; }

        private ValbeZa.Core.Srv.SupportData.ValbeZaSupportDataServiceClient CreateSupportDataClient()
        {
            var srv = new ValbeZa.Core.Srv.SupportData.ValbeZaSupportDataServiceClient(new BasicHttpBinding { TransferMode = TransferMode.Streamed, MaxReceivedMessageSize = int.MaxValue, SendTimeout = TimeSpan.FromMinutes(5) },
                new EndpointAddress(core.GetServerLocation(ValbeZaServerType.Web) ?? SupportDataLocation));
            return srv;
        }

        // dynamic service endpoints

        ValbeZaMainServiceClient CreateServiceClient()
        {

            ValbeZaMainServiceClient svrc;

            svrc = new ValbeZaMainServiceClient(new InstanceContext(this), CreateBinding(),
                           new EndpointAddress(core.GetServerLocation(ValbeZaServerType.App) ?? DefaultLocation));

			if (svrc.Endpoint.Behaviors.Find<System.ServiceModel.Description.ClientCredentials>() != null)
			svrc.Endpoint.Behaviors.Remove(svrc.Endpoint.Behaviors.Find<System.ServiceModel.Description.ClientCredentials>());
			
			svrc.Endpoint.Behaviors.Add(new ValbeZa.Helper.RDD6hzXFdZ2xEaQO1j());

            if (svrc.ClientCredentials.ClientCertificate != null)
                svrc.ClientCredentials.ClientCertificate.Certificate = CertUser;

            if (svrc.ClientCredentials.ServiceCertificate != null)
            {
                svrc.ClientCredentials.ServiceCertificate.Authentication.CustomCertificateValidator =
                    new X509CustomCertValidator();
                svrc.ClientCredentials.ServiceCertificate.Authentication.CertificateValidationMode =
                    X509CertificateValidationMode.Custom;
                svrc.ClientCredentials.ServiceCertificate.DefaultCertificate = CertPartner;
            }

            return svrc;
        }

        #endregion

        #region ValbeZaMainServiceCallback Members

        object ValbeZaServicesHelper.ICallerServiceProvider.Locker
        {
            get { return locker; }
        }

        object ValbeZaServicesHelper.ICallerServiceProvider.Service
        {
            get { return service; }
        }

        bool ValbeZaServicesHelper.ICallerServiceProvider.IsActive
        {
            get { return true; }
        }

        bool ValbeZaServicesHelper.ICallerServiceProvider.IsNotActive
        {
            get { return true; }
        }

        void ValbeZaServicesHelper.ICallerServiceProvider.Reconnect()
        {
            lock (locker)
            {
                lock (recconectLocker)
                {
                    CloseConnection();
                }

                Thread.Sleep(1500);
                Connect(activationKey, computerId);
            }
        }

        void ValbeZaMainServiceCallback.OnMessage(Event newMsg)
        {
            HandleEvent(newMsg);
        }

        bool FilterEvent(Event e)
        {
            if (this.HandleServiceEvent(e) ||
                this.HandleEconobEvent(e))
                return false;

            switch (e.Type)
            {
                case Event.Types.Invalid:
                    this.HandleInvalidEvent(((InvalidEvent)e));
                    return false;

                case Event.Types.Disconnect:
                    OnDisconnectEvent((DisconnectEvent)e);
                    break;

                case Event.Types.LoginFailed:
                    OnLoginFailed((LoginFailurEvent)e);
                    break;
            }
            return true;
        }

        void OnDisconnectEvent(DisconnectEvent e)
        {
            Disconnect();

            lock (recconectLocker)
            {
                Action func = () => RestartConnection();
                Task.Factory.StartNew(func);
            }
        }

        void OnLoginFailed(LoginFailurEvent e)
        {
            // server send this event back if client connected as duplicate. So we have to dissconnect client instance of this one
            Action func = () => RestartConnection();
            Task.Factory.StartNew(func);


            
            if (connectionObtained)
            {
                OnServiceFaulted(TelteNorConnectionStatus.LoginFailure);
                return;
            }

            loginFailureEvent = e;
        }

        static string GetDisconnectReasonText(DisconnectReason a)
        {
            switch (a)
            {
                case DisconnectReason.AlreadyConnected:
                    return "On server already connected another instance of this license pack";

                case DisconnectReason.AuthenticationProblem:
                    return "Client certificate is not suitable";

                case DisconnectReason.Unknown:
                    return "Connectivity protocol mistake";

                case DisconnectReason.IdleTimeout:
                    return "Idle termination. Communitaion has stopped by client waiting timeout";

                case DisconnectReason.InvalidAddressesConfiguration:
                    return "Invalid Addresses configuration";

                case DisconnectReason.InternalServerError:
                    return "Internal server error";

                case DisconnectReason.RecoverableError: 
                    return "Recoverable error";

                case DisconnectReason.ProtectedApplicationNotFoundAsParent:
                    return "Protected ValbeZa is not launched";

            }

            return a.ToString();
        }

        void DatafeedManager_DatafeedConnectFailed(object sender, EventArgs z)
        {
            RestartConnection();
        }

        void OnDatafeedConnectionObtained(object sender, DatafeedEventArgs args)
        {
            if (this.service == null)
                return;

            SentDatafeedUsageInfo(args.Datafeed, args.BrokerAccountType, args.AccountNumber ?? string.Empty,
                args.MasterBroker ?? string.Empty);
        }

        void OnCurrentAccountChanged(object sender, EventArgs e)
        {
            if (this.service == null)
                return;

            var account = this.core.BrokerAccounts.CurrentAccount;
            if (account == null)
                return;

            SentDatafeedUsageInfo(account.Datafeed, account.BrokerAccountType, account.AccountNumber,
                account.MasterBroker);
        }

        void ReopenMessageWindows()
        {
            if (core.RemoteControl == null)
                return;

            var chartWindows = core.ChartWindows.ToArray();
            var finishedCharts = new List<int>();

            foreach (var chartWindow in chartWindows)
            {
                if (chartWindow.IsClosed)
                {
                    chartWindow.OpenChartWindow();
                }
                else
                {
                    chartWindow.BringToFront();
                }

                var idRemoved = chartWindow.RemoveNewGenericMessages();
                if (idRemoved != null)
                {
                    finishedCharts.Add(idRemoved.Value);
                }
            }

            var watchlists = core.WatchLists.ToArray();

            foreach (var watchListManager in watchlists)
            {
                if (watchListManager.IsClosed)
                {
                    watchListManager.OpenWatchListWindow();
                }

                watchListManager.ConnectToMessages();

                var idRemoved = watchListManager.RemoveNewGenericMessages();
                if (idRemoved != null)
                {
                    finishedCharts.Add(idRemoved.Value);

                    watchListManager.DisconnectMessages();
                }
            }
        }

        bool HandleGenericEvent(Event a)
        {
            switch (a.Type)
            {
                default: return false;
                case Event.Types.Generic: ProcessMessage(CreateMessage(a)); break;
            }
            return true;
        }

        bool HandleErrorEvents(Event a)
        {
            switch (a.Type)
            {
                default: return false;
                case Event.Types.LicenseError: HandleErrorEvent(a); break;
                case Event.Types.UserError: HandleErrorEvent(a); break;
                case Event.Types.PackageError: HandleErrorEvent(a); break;
                case Event.Types.InvalidCall: HandleErrorEvent(a); break;
                case Event.Types.TimestampException: HandleErrorEvent(a); break;
                case Event.Types.Exception: HandleErrorEvent(a); break;
                case Event.Types.InvalidMessageException: HandleErrorEvent(a); break;
                case Event.Types.MessageStoreFillingProcessResumeRequired: HandleErrorEvent(a); break;
                case Event.Types.MessageStoreFull: HandleStoreFullEvent(a); break;
            }
            return true;
        }

        static ValbeZaMessage CreateMessage(Event a)
        {
            switch (a.Type)
            {
                case Event.Types.Chart: return new ChartMessage((ChartEvent)a);
                case Event.Types.Watchlist: return new WatchlistMessage((WatchlistEvent)a);
                case Event.Types.Portfolio: return new PortfolioMessage((PortfolioEvent)a);
                case Event.Types.Generic: return new GenericMessage((GenericEvent)a);
                case Event.Types.Activation: return new ActivationMessage((ActivationEvent)a);
                case Event.Types.Invalid: return new InvalidMessage(((InvalidEvent)a));
            }
            return null;
        }

        void StoreMessage(ValbeZaMessage a)
        {
            MessageWrapper b;

            lock (messages)
            {
                b = messages
                    .FirstOrDefault(m => string.Compare(m.AlroniaMessage.Source, a.Source, StringComparison.Ordinal) == 0);
                if (b != null)
                {
                    if (messagesStore != null)
                        messagesStore.SetMessageStatus(b.DbId, MessageStatus.Expired);
                    int index = messages.IndexOf(b);
                    b = new MessageWrapper(this, a, a.Status);
                    messages[index] = b;
                    if (messagesStore != null)
                        messagesStore.Append(b.AlroniaMessage, b.DbId);
                    return;
                }

                b = new MessageWrapper(this, a, a.Status);
                messages.Add(b);
            }

            if (messagesStore != null)
                messagesStore.Append(b.AlroniaMessage, b.DbId);
        }

        void RaiseMessageCome(MessageWrapper b)
        {
            EventHandler<EventArgs<IServerMessage>> handler = MessageCome;
            if (handler != null)
                core.Dispatcher.DoInvoke(handler, this, new EventArgs<IServerMessage>((IServerMessage)b.AlroniaMessage));
        }

        void OnScheduledCallsCompleted(long a)
        {
            if (!scheduledCallsProcessing) ResumeScheduledCalls();
        }

        void OnParentLaunchFailed(long a)
        {
            // server send bellow status to signal about problem on parent app lanch step
            // disconnect here will force to reconnect. On service side there will be attempt to terminate and start parent process
            if (!connectionObtained)
                return;

            Disconnect();
        }

        bool AcceptMessageIds(IEnumerable<Guid> a)
        {
            return true;
        }

        bool IsMessageOutdated(MessageWrapper a, out DateTime b)
        {
            bool c = core.StartPageLayout.ShowOnStartup;
            b = a.AlroniaMessage.CreationTime.ToValbeZaTimeZone(core.SystemVariables.ValbeZaTimeZone)
                    .ToLocalTime();
            return (core.IsExitPending ||
                    c && core.StartPageLayout.ShowOnlyNewNotifications && b < core.LastExecutionTime);
        }

        bool IsDeliverableMessage(MessageWrapper a)
        {
            return (a.Status != MessageStatus.Expired &&
                    (a.AlroniaMessage is ServerMessage || a.AlroniaMessage is InvalidMessage));
        }

        bool IsInstrumentLoaded(MessageWrapper a)
        {
            ValbeZaMessage sm = a.AlroniaMessage;
            if (sm is ChartMessage)
            {
                ChartMessage c = (ChartMessage)sm;
                if (c.IsServerInstrument)
                {
                    if (!core.Instruments.Any(i => i.IsMarketDepthInstrument && i.Id == c.InstrumentId && c.InstrumentId!=0))
                    {
                        // exit when instrument is not loaded locally (prevent to create new -- causes load of entire server instruments DB)
                        return false;
                    }
                }
            }
            return true;
        }

        bool IsAcceptedMessage(MessageWrapper a)
        {
            return true;
        }

        void ScheduleJob(IJobDescriptor a)
        {
            if (ConnectionStatus == TelteNorConnectionStatus.Connected &&
                service != null)
            {
                JobTriggerDescriptor trigger =
                    new JobTriggerDescriptor()
                    {
                        ActiveFrom = a.ActiveFrom.ToUniversalTime(),
                        BarInterval = a.BarInterval,
                        CurrentTime = DateTime.Now.ToUniversalTime(),
                        WorkTime = a.WorkTime.ToUniversalTime(),
                        ActiveTo =
                            a.ActiveTo.HasValue && a.ActiveTo.Value != DateTime.MaxValue
                                ? a.ActiveTo.Value.ToUniversalTime()
                                : default(DateTime?),
                        PackageMethods = a.Package.Methods.Select(i => new PackageMethod
                        {
                            Code = i.Code,
                            Created = i.Created,
                            Name = i.Name,
                            Path = i.Path
                        }).ToList(),
                        TriggerInOpenTradingTime =
                            a.MarketSegment == AlroniaMarketSegment.OnlyOpenTradingTime ? true : default(bool?),
                        TriggerInNotOpenTradingTime =
                            a.MarketSegment == AlroniaMarketSegment.OnlyNotOpenTradingTime ? true : default(bool?)
                    };

                service.ScheduleJob(
                    a.Key,
                    core.SystemVariables.PeriodSerial,
                    trigger,
                    a.EnableRegularPingTimer == true ? TimeSpan.FromMilliseconds(500) : core.SystemVariables.PingInterval,
                    a.Context);
            }
            else
            {
                SetScheduledCall(null, () => ScheduleJob(a));
            }
        }

        void ReportError(string title, Exception exc)
        {
            TraceLog(DateTime.Now + ": SYSTEM : " + title, exc.ToString());
            core.NotifyInvalidCallByPlugin(String.Format("{0}: {1}", title, exc.ToString()));

            ErrorLog.FormatError(String.Format("{0}: {1}", title, exc.ToString()));
        }

        #endregion

        #region Econom

        public event EventHandler<EventArgs<IEconobSentiments>> SentimensCome;

        void OnSentimentsCome(IEconobSentiments msg)
        {
            EventHandler<EventArgs<IEconobSentiments>> handler = SentimensCome;
            if (handler != null)
                handler(this, new EventArgs<IEconobSentiments>(msg));
        }

        public event EventHandler<EventArgs<IEconobSentimentsAvg>> SentimensAvgCome;

        void OnSentimentsAvgCome(IEconobSentimentsAvg msg)
        {
            EventHandler<EventArgs<IEconobSentimentsAvg>> handler = SentimensAvgCome;
            if (handler != null)
                handler(this, new EventArgs<IEconobSentimentsAvg>(msg));
        }

        bool HandleSentimentsResponse(Event a)
        {
            EconobSentimentsResponse p = a as EconobSentimentsResponse;
            if (p == null)
                return false;

            ProcessSentimentsResponse(p);
            return true;
        }

        void RequestPendingSentiments()
        {
            if (econobSentiments.Count == 0)
                return;

            InvokeWhenConnected(() => RepeatSentimentsRequests());
        }

        void IAlroniaEconobService.Subscribe(IEnumerable<ValbeZa.Plugins.TelteNor.Econob.EconobSubscriptionAvgPeriod> avgPeriods, NewsClassificationFilter newsClassificationFilter, DateTime? lastSentiimentsStartTmRequest)
        {
            JobsScheduler.QueueJob(new JobDescriptor
            {
                Work = () => service.ConnectToEconobSentiments(
                    avgPeriods.Select(
                        p => new Srv.EconobSubscriptionAvgPeriod { TicksOffset = p.TicksOffset }
                    ),
                    newsClassificationFilter == null ? null :
                        new EconobNewsClassificationFilter
                        {
                            IsByEvent = newsClassificationFilter.IsByEvent ? (bool?)true : null,
                            IsByEventActual = newsClassificationFilter.IsByEventActual ? (bool?)true : null,
                            IsByQoqChange = newsClassificationFilter.IsByQoqChange ? (bool?)true : null,
                            IsByQoqChangeActual = newsClassificationFilter.IsByQoqChangeActual ? (bool?)true : null,
                            IsByRating = newsClassificationFilter.IsByRating ? (bool?)true : null,
                            IsByRatingActual = newsClassificationFilter.IsByRatingActual ? (bool?)true : null,
                            IsByRevision = newsClassificationFilter.IsByRevision ? (bool?)true : null,
                            IsByRevisionActual = newsClassificationFilter.IsByRevisionActual ? (bool?)true : null,
                            IsByYoyChange = newsClassificationFilter.IsByYoyChange ? (bool?)true : null,
                            IsByYoyChangeActual = newsClassificationFilter.IsByYoyChangeActual ? (bool?)true : null
                        },
                    lastSentiimentsStartTmRequest),
                Description = "Econob Subscribe"
            });
        }

        void IAlroniaEconobService.Unsubscribe()
        {
            JobsScheduler.QueueJob(new JobDescriptor
            {
                Work = () => service.UnsubscribeEconomicSentimentEvents(),
                Description = "Econob Unsubscribe"
            });
        }

        void IAlroniaEconobService.RequestSentimentsAvg(int requestId, IEnumerable<EconobSentimentsRequest> requests)
        {
            JobsScheduler.QueueJob(new JobDescriptor
            {
                Work = () => service.RequestEconomicSentiments
                    (
                        requestId,
                        requests.Select(r => new EconobSentimentsAvgRequestEntry
                        {
                            Instruments = r.Instruments.ToArray(),
                            YrsBack = r.YrsBack,
                            WeeksDelta = r.WeeksDelta,
                            WeeksRange = r.WeeksRange
                        }).ToArray()
                    ),
                Description = "Econob Request sentiments"
            });
        }

        Task<IEnumerable<IEconobSentiment>> IAlroniaEconobService.GetSentimentsAsync(IDateTimeRange timestampsRange, IDoubleRange ignoreValuesRange, NewsClassificationFilter classificationFilter, IEnumerable<IInstrument> instruments)
        {
            TaskCompletionSource<IEnumerable<IEconobSentiment>> r = new TaskCompletionSource<IEnumerable<IEconobSentiment>>();
            InvokeWhenConnected(() =>
                {
                    int i;
                    lock (econobSentiments)
                    {
                        i = econobRequestId++;
                        econobSentiments.Add(i, new PendingSentimentsRequest(r));
                    }
                    try
                    {
                        service.RequestEconomicSentimentsEx2(
                            i,
                            new Pair<DateTime>(timestampsRange.Begin.ToUniversalTime(), timestampsRange.End.ToUniversalTime()),
                            new Pair<double?>(ignoreValuesRange.Begin, ignoreValuesRange.End),
                            classificationFilter == null ?
                                null :
                                new EconobNewsClassificationFilter
                                {
                                    IsByEvent = classificationFilter.IsByEvent ? (bool?)true : null,
                                    IsByEventActual = classificationFilter.IsByEventActual ? (bool?)true : null,
                                    IsByQoqChange = classificationFilter.IsByQoqChange ? (bool?)true : null,
                                    IsByQoqChangeActual = classificationFilter.IsByQoqChangeActual ? (bool?)true : null,
                                    IsByRating = classificationFilter.IsByRating ? (bool?)true : null,
                                    IsByRatingActual = classificationFilter.IsByRatingActual ? (bool?)true : null,
                                    IsByRevision = classificationFilter.IsByRevision ? (bool?)true : null,
                                    IsByRevisionActual = classificationFilter.IsByRevisionActual ? (bool?)true : null,
                                    IsByYoyChange = classificationFilter.IsByYoyChange ? (bool?)true : null,
                                    IsByYoyChangeActual = classificationFilter.IsByYoyChangeActual ? (bool?)true : null
                                },
                            instruments == null ? null : instruments.Select(ix => ix.Symbol).ToArray()
                            );
                    }
                    catch (Exception ex)
                    {
                        r.TrySetException(ex);
                    }
                });
            return r.Task;
        }

        void ProcessSentimentsResponse(EconobSentimentsResponse p)
        {
            lock (econobSentiments)
            {
                PendingSentimentsRequest pp;
                if (!econobSentiments.TryGetValue(p.RequestId, out pp))
                    return;

                if (p.IsFull)
                {
                    pp.Sentiments.AddRange(p.Sentiments.SelectMany(s =>
                    {
                        var ix = core.InstrumentNodes.FirstOrDefault(i => i.Code.Equals(s.InstrumentCode));
                        if (ix == null)
                            return new EconobSentimentImpl[0];
                        return new EconobSentimentImpl[] { new EconobSentimentImpl(s, ix.Id, core.DatafeedManager) };
                    }));
                    ThreadPool.QueueUserWorkItem(o =>
                    {
                        lock (econobSentiments)
                        {
                            econobSentiments.Remove(p.RequestId);
                        }
                        pp.CompletionSource.SetResult(pp.Sentiments);
                    });
                }
                else
                {
                    pp.Sentiments.AddRange(p.Sentiments.SelectMany(s =>
                    {
                        var ix = core.InstrumentNodes.FirstOrDefault(i => i.Code.Equals(s.InstrumentCode));
                        if (ix == null)
                            return new EconobSentimentImpl[0];
                        return new EconobSentimentImpl[] { new EconobSentimentImpl(s, ix.Id, core.DatafeedManager) };
                    }));
                }
            }
        }

        void RepeatSentimentsRequests()
        {
            try
            {
                service.RequestEconomicSentimentsEx3(econobSentiments.Keys.ToArray());
            }
            catch (Exception)
            {
            }
        }

        public Task<IEconobNewsClassificationsDesc> GetClassificationsDescAsync()
        {
            return Task.Factory.StartNew(LoadClassificationsDesc);
        }

        #endregion

#region Commissions collector
        public async Task<CommissionCollectorState> GetCommissionCollectorStateAsync(IAccount account, CancellationToken cancellationToken)
        {
            using (cancellationToken.Register(() => { service.Abort(); }))
            {
                return await service.GetCommissionCollectorStateAsync(new CommissionCollectorBrokerPair
                {
                    AccountNumber = account.AccountNumber,
                    BrokerName = account.Datafeed.Name
                });
            }
        }

        public async Task UploadCommissionCollectorData(CommissionCollectorUploadData data, CancellationToken cancellationToken)
        {
            using (cancellationToken.Register(() => { service.Abort(); }))
            {
                await service.UploadCommissionCollectorDataAsync(new CommissionCollectorUploadData
                {
                    Attachment = data.Attachment,
                    BrokerName = data.BrokerName,
                    AccountNumber = data.AccountNumber,
                    Timestamp = data.Timestamp,
                    Description = data.Description,
                    Info = data.Info
                });
            }
        }
#endregion

        public void SentActivationMessage(string activationKey, string targetComputerId, string details)
        {
            InvokeWhenConnected(() =>
            {
                this.service.SendActivationMessage(activationKey, targetComputerId, details);
            });
        }
        
        internal void SentDatafeedUsageInfo(IDatafeed datafeed, BrokerAccountType brokAccType, string accountNumber, string masterBroker)
        {
            if (this.service == null)
                return;

            var info = new DatafeedUsageInfo()
            {
                MasterBroker = masterBroker,
                Feed = datafeed.Name,
                BrokerAccType = brokAccType == BrokerAccountType.Demo ? Srv.BrokerAccType.DEMO : Srv.BrokerAccType.REAL,
                AccountNumber = accountNumber
            };

            InvokeWhenConnected(() =>
            {
                this.service.ConnectToDatafeed(info);
            });
        }

        internal void SendUsageStatistics(List<SendUsageStatisticsEntry> entries)
        {
            JobsScheduler.QueueJob(new JobDescriptor()
            {
                Work = () =>
                {
                    this.service.SendUsageStatistics(entries);
                }
            });
        }

        public async Task UploadZipFileToSupportAsync(Stream data)
        {
            ValbeZaSupportDataServiceClient srv = this.CreateSupportDataClient();
            var u = await srv.UploadZipFileToSupportAsync(new UploadSupportDataRequest() {ZipFile = data});
        }

#region Logs collector
        public async Task<LogsCollectorState> GetLogCollectorStateAsync(CancellationToken cancellationToken)
        {
            using (cancellationToken.Register(() => { service.Abort(); }))
            { 
                return await service.GetLogCollectorStateAsync();
            }
        }

        public async Task UploadLogCollectorData(LogsCollectorUploadData data, CancellationToken cancellationToken)
        {
            using (cancellationToken.Register(() => { service.Abort(); }))
            { 
                await service.UploadLogCollectorDataAsync(new LogsCollectorUploadData
                {
                    Attachment = data.Attachment,
                    Timestamp = data.Timestamp,
                    Description = data.Description,
                    OsVersion = data.OsVersion,
                    ValbeZaVersion = data.ValbeZaVersion,
                    BrokerName = data.BrokerName,
                    Info = data.Info
                });
            }
        }

        public async Task<IEnumerable<LogsCollectorIgnoreDesc>> GetLogCollectorIgnoredData(CancellationToken cancellationToken)
        {
            var items = new List<LogsCollectorIgnoreDesc>();
            int? maxid = null;
            while (true)
            {
                LogsCollectorIgnoreList r;
                using (cancellationToken.Register(() => { service.Abort(); }))
                    r = await service.GetLogCollectorListAsync(new PagingPageDescriptor
                    {
                        MaxId = maxid,
                        PageSize = 100,
                        TotalCount = null
                    });

                if (r.Entries == null || r.Entries.Length == 0)
                    break;
                items.AddRange(r.Entries.Select(LogsCollectorIgnoreListEntryToIgnoreDesc).ToArray());
                maxid = r.MaxId;
                long pagesize = r.PageSize, total = r.TotalCount;
                if (pagesize*(maxid??0) >= total)
                    break;
            }


            return items;
        }

        internal static LogsCollectorIgnoreDesc LogsCollectorIgnoreListEntryToIgnoreDesc(LogsCollectorIgnoreListEntry i)
        {
            return new LogsCollectorIgnoreDesc
            {
                BrokerName = i.BrokerName,
                AccountNumber = i.AccountNumber,
                Source = i.Source,
                DeviceType = i.DeviceType,
                ExId = i.ExId,
                FileSize = i.FileSize,
                MasterBroker = i.MasterBroker,
                UploadTime = i.UploadTime
            };
        }
        #endregion

        public void UpdateInstalledPackages(List<string> packageKeys)
        {
            try
            {
                service.UpdateInstalledPackages(packageKeys.ToArray());

            }catch(Exception)
            { }
            
        }

        public async Task<string> GetPrivateLabelAsync(string name, int type, CancellationToken cancellationToken)
        {
            using (cancellationToken.Register(() => { service.Abort(); }))
            {
                return await service.GetPrivateLabelAsync(new PrivateLabelDescriptor { type = type, name = name });

            }
        }

        public void SendMobileNotification(IMobileNotifierDesc target,
            ValbeZa.Server.DataModels.MobileNotificationBodyTemplate notification,
            DateTime? expiry = null, bool queueNotification = true, AsyncOperationResultHandler onComplete = null)
        {
            DateTime exTm;
            if (expiry != null)
                exTm = expiry.Value;
            else
            {
                exTm = DateTime.Now;
                const int waitIntervalHours =
#if DEBUG
                    24;
#else
                    4
                    ;
#endif

                exTm = exTm.AddHours(waitIntervalHours);
            }

            SendMobileNotificationParams parameters = CreateMobileNotificationParams(target, notification, exTm);
            if (onComplete != null)
                parameters.onComplete = result =>
                    {
                        core.Dispatcher.DoInvoke(
                            () =>
                                {
                                    try
                                    {
                                        ValbeZaServicesHelper.EvaluateAndThrowFault(result, "SendMobileNotification");
                                        onComplete(result);
                                    }
                                    catch (Exception ex)
                                    {
                                        onComplete(new FaultedOperationResult(ex));
                                    }
                                });
                    };

            InvokeWhenConnected(() => service.SendMobileNotificationAsync(parameters));
        }

        static SendMobileNotificationParams CreateMobileNotificationParams(IMobileNotifierDesc target, ValbeZa.Server.DataModels.MobileNotificationBodyTemplate notification, DateTime expiry)
        {
            return new SendMobileNotificationParams
            {
                ApplicationId = target.GetApplicationId(),
                ApplicationKey = target.GetApplicationKey(),
                notification = notification,
                expiry = expiry,
                onComplete = result =>
                {
                }
            };
        }

        public void GetMyProductsAsync(AsyncOperationResultHandler<IEnumerable<ILicensedProductDesc>> onLoaded)
        {
            InvokeWhenConnected(() =>
                service.GetMyProductsAsync(result =>
                {
                    core.Dispatcher.DoInvoke(
                        () =>
                        {
                            try
                            {
                                ValbeZaServicesHelper.EvaluateAndThrowFault(result, "GetMyProductsAsync");
                                onLoaded(result);
                            }
                            catch (Exception ex)
                            {
                                onLoaded(new FaultedOperationResult(ex)
                                {
                                    MessageValue = ex.ToString()
                                });
                            }
                        });
                }));
        }

        public void CheckNewProductNameAsync(string productName, AsyncOperationResultHandler<bool> onCheck)
        {
            InvokeWhenConnected(() =>
                service.CheckNewProductNameAsync(productName, result =>
                {
                    core.Dispatcher.DoInvoke(
                        () =>
                        {
                            try
                            {
                                ValbeZaServicesHelper.EvaluateAndThrowFault(result, "CheckNewProductNameAsync");
                                onCheck(result);
                            }
                            catch (Exception ex)
                            {
                                onCheck(new FaultedOperationResult(ex)
                                {
                                    MessageValue = ex.ToString()
                                });
                            }
                        });
                }));
        }

        public void RequestTrialLicense(AsyncOperationResultHandler<bool> onFinish)
        {
            InvokeWhenConnected(() =>
                service.RequestTrialLicenseAsync(result =>
                {
                    core.Dispatcher.DoInvoke(
                        () =>
                        {
                            try
                            {
                                ValbeZaServicesHelper.EvaluateAndThrowFault(result, "RequestTrialLicenseAsync");
                                onFinish(result);
                            }
                            catch (Exception ex)
                            {
                                onFinish(new FaultedOperationResult(ex)
                                {
                                    MessageValue = ex.ToString()
                                });
                            }
                        });
                }));

        }

        public void GetConfigurationAsync(string name, AsyncOperationResultHandler<string> onConfigurationLoaded)
        {
            InvokeWhenConnected(() =>
            {
                string fallback = name.Replace("Framework/", "");
                service.GetConfigurationAsync(name, result =>
                {
                    core.Dispatcher.DoInvoke(
                        () =>
                        {
                            try
                            {
                                if (result is FaultException) // fallback for compatability with "Core.config"
                                {
                                    service.GetConfigurationAsync(fallback, r2 =>
                                    {
                                        core.Dispatcher.DoInvoke(
                                        () =>
                                        {
                                            try
                                            {
                                                ValbeZaServicesHelper.EvaluateAndThrowFault(r2, "GetConfigurationAsync " + fallback);
                                                onConfigurationLoaded(r2);
                                            }
                                            catch (Exception ex2)
                                            {
                                                onConfigurationLoaded(new FaultedOperationResult(ex2)
                                                {
                                                    MessageValue = ex2.ToString()
                                                });
                                            }
                                        });
                                    });

                                } else
                                {
                                    ValbeZaServicesHelper.EvaluateAndThrowFault(result, "GetConfigurationAsync " + name);
                                    onConfigurationLoaded(result);
                                }
                            }
                            catch (Exception ex)
                            {
                                onConfigurationLoaded(new FaultedOperationResult(ex)
                                {
                                    MessageValue = ex.ToString()
                                });
                            }
                        });
                });
            });
        }

        private ValbeZa.Plugins.TelteNor.Econob.IEconobNewsClassificationsDesc LoadClassificationsDesc()
        {
            try
            {
                var result = service.GetEconomicSentimentClassificationDescriptors();
                ValbeZaServicesHelper.EvaluateAndThrowFault("GetClassificationsDescAsync");
                return new EconobNewsClassificationsDesc(result);
            }
            catch (Exception ex)
            {
                return new FaultedEconobNewsClassificationsDesc(ex);
            }
        }
    }
}
