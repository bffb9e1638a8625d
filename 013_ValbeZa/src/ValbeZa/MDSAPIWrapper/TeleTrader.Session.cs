using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using MdsApiHelper;
using MdsDateTimeToStruct;
using ValbeZa.Plugins;

namespace ValbeZa.MDSAPIWrapper
{
    /// <summary>
    /// The datafeed's session half: the MDS data component and its server hosts, the request queues and
    /// subscriptions, the processing thread, and the session's start and end.
    /// </summary>
    public sealed partial class TeleTrader
    {
        public const string ServerParameter = "TeleTraderServer";
        public const string PortParameter = "TeleTraderPort";

        private const int EmptyLoopThresholdMsec = 100;
        private const int CommonLoopThresholdMsec = 10;

        /// <summary>The object types the server streams continued bars and trades under.</summary>
        private static readonly DatafeedObjectInfo ContinuedBarObjectInfo = new DatafeedObjectInfo(MdsApi.ObjectType.ContinuedBar);
        private static readonly DatafeedObjectInfo ContinuedTradeObjectInfo = new DatafeedObjectInfo(MdsApi.ObjectType.ContinuedTrade);

        private readonly object _syncRoot = new object();
        private readonly MdsDataComponent _dataComponent = new MdsDataComponent();
        private readonly RequestQueue<HistoryBarRequests.HistoryBarsRequest> _requestHistoryQueue = new RequestQueue<HistoryBarRequests.HistoryBarsRequest>();
        private readonly RequestQueue<HistoryTickRequests.HistoryTicksRequest> _requestTicksHistoryQueue = new RequestQueue<HistoryTickRequests.HistoryTicksRequest>();
        private readonly DatafeedSubscription _datafeedSubscriptionLevel1;
        private readonly DatafeedSubscription _datafeedSubscriptionL2;
        private readonly DatafeedSubscription _datafeedSubscriptionTimeSales;
        private readonly ManualResetEvent _delayedActivationEvent = new ManualResetEvent(false);

        private int CurrentOperationId;
        private string InstanceId;
        private bool? _isConnected;
        private bool _isManualConnection;
        private volatile bool _isProcessThreadRunning;
        private bool _isInitialized;
        private bool _isActivationFromSettings = true;
        private bool _bIsRealTime;
        private int _emptyLoopsNumber;
        private string _lastHost;
        private Thread _processThread;

        public TeleTrader(IDatafeedManager manager, AccountConnection accountConnection)
            : base(manager, accountConnection)
        {
            Logger.Instance.Manager = manager as DatafeedManagerBase;
            _datafeedSubscriptionLevel1 = new DatafeedSubscription(this, MdsApi.ObjectType.Quote);
            _datafeedSubscriptionL2 = new DatafeedSubscription(this, MdsApi.ObjectType.Quote);
            _datafeedSubscriptionTimeSales = new DatafeedSubscription(this, MdsApi.ObjectType.ContinuedTrade);
            _dataComponent.StatusChanged += OnStatusChanged;
        }

        /// <summary>Raised when the datafeed's stored records change (a time and sales subscription ended).</summary>
        public event EventHandler<EventArgs> HasRecordsChanged;

        /// <summary>The hosts the session tries: the connection's own server, else the fixed server hosts.</summary>
        private string[] Hosts
        {
            get
            {
                string server = ConnectParameters?.GetAsString(ServerParameter);
                return string.IsNullOrWhiteSpace(server) ? TtWebHosts : new[] { server.Trim() };
            }
        }

        private ushort Port => ushort.TryParse(ConnectParameters?.GetAsString(PortParameter), out ushort port) ? port : MdsDataComponent.DefaultPort;

        private void SetConnectionStatus(DatafeedConnectionStatus status)
        {
            ConnectionStatus = status;
            ConnectionStatusChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Opens the session: connects the data component to the first host that answers. A refused connect is
        /// logged and leaves the datafeed disconnected; a connected session starts the processing thread.
        /// </summary>
        private void ConnectSession()
        {
            ConnectParameters = ConnectParameters ?? AccountConnection?.DatafeedParameters;
            SetConnectionStatus(DatafeedConnectionStatus.Connecting);
            if (_dataComponent.Connect(Hosts, Port) != MdsApi.OperationStatus.Connected)
            {
                _isConnected = false;
                Logger.Instance.Error("Teletrader failed to connect to {0}: {1}", _dataComponent.Host, _dataComponent.LastError);
                SetConnectionStatus(DatafeedConnectionStatus.Disconnected);
                return;
            }

            _isConnected = true;
            _isInitialized = true;
            _bIsRealTime = IsRealTime;
            _isProcessThreadRunning = true;
            _processThread = new Thread(ProcessThreadFunc) { IsBackground = true, Name = "TeleTrader" };
            _processThread.Start();
            SetConnectionStatus(DatafeedConnectionStatus.Connected);
        }

        /// <summary>Logs when a (re)connect goes to another host than the last one.</summary>
        private void CheckHostChanges()
        {
            if (_lastHost != null && _lastHost != _dataComponent.Host)
                Logger.Instance.Info("Teletrader host changed from {0} to {1}", _lastHost, _dataComponent.Host);
            _lastHost = _dataComponent.Host;
        }

        private void UnInitialize()
        {
            _isInitialized = false;
            _isConnected = false;
            _datafeedSubscriptionLevel1.StopAllOperations();
            _datafeedSubscriptionL2.StopAllOperations();
            _datafeedSubscriptionTimeSales.StopAllOperations();
        }

        private void TerminateAndJoinThreads()
        {
            _isProcessThreadRunning = false;
            var thread = _processThread;
            if (thread != null && thread != Thread.CurrentThread)
                thread.Join();
            _processThread = null;
        }

        /// <summary>The account information is held by the session only; nothing is subscribed for it apart.</summary>
        private void UnSubscribeAccountInfo()
        {
            _isActivationFromSettings = true;
        }

        /// <summary>Ends the session after a manual disconnect.</summary>
        private void Disconnect2()
        {
            _dataComponent.Disconnect();
            SetConnectionStatus(DatafeedConnectionStatus.Disconnected);
        }

        private static double GetDefaultTickSize(IInstrument instrument, out bool isStable)
        {
            isStable = false;
            return instrument.TickSize > 0 ? instrument.TickSize : 0.01;
        }

        private static MdsApi.DatafeedInstrumentType GetDatafeedInstrumentType(IInstrument instrument)
        {
            return MdsApi.DatafeedInstrumentType.Trade;
        }

        /// <summary>The depth rule for a request given in bars; null (removed from the rules) for a date range.</summary>
        private static MdsApi.Rule GetMaximumHistoricalDepth(DatafeedHistoryRequest request)
        {
            return request.BarsCount > 0 ? new MaximumHistoricalDepthRule(MdsApi.ParameterType.UInt32, (uint)request.BarsCount) : null;
        }

        private static MdsApi.DateTimeStruct ConvertToServerTime(DateTime dateTime)
        {
            return dateTime.ToMdsStructUtc();
        }

        /// <summary>An error response is logged and rejected; any other response is accepted.</summary>
        private bool ProcessResponse(SafeMessage response, HistoryBarRequests.HistoryBarsRequest request, int index)
        {
            if (GetObjectType(response) != (int)MdsApi.ObjectType.Error)
                return true;
            Logger.Instance.Error("Teletrader rejected the history request {0} for {1}", request.RequestId, request.Request.Instrument?.Symbol);
            return false;
        }

        private bool ProcessTicksResponse(SafeMessage response, HistoryTickRequests.HistoryTicksRequest request, int index)
        {
            if (GetObjectType(response) != (int)MdsApi.ObjectType.Error)
                return true;
            Logger.Instance.Error("Teletrader rejected the ticks request {0} for {1}", request.RequestId, request.Instrument?.Symbol);
            return false;
        }

        private void RaiseHasRecordsChanged()
        {
            HasRecordsChanged?.Invoke(this, EventArgs.Empty);
        }

        private sealed class DatafeedObjectInfo
        {
            public DatafeedObjectInfo(MdsApi.ObjectType type)
            {
                ProcessDatafeedObjectType = type;
            }

            public MdsApi.ObjectType ProcessDatafeedObjectType { get; }
        }

        /// <summary>A queue of requests that the processing thread walks by index.</summary>
        private sealed class RequestQueue<T> : List<T>
        {
            public void Enqueue(T request)
            {
                Add(request);
            }
        }

        /// <summary>
        /// The instruments subscribed for one kind of data; Process sends the subscription request of each
        /// instrument not yet subscribed, while the session is connected.
        /// </summary>
        private sealed class DatafeedSubscription
        {
            private readonly TeleTrader _owner;
            private readonly MdsApi.ObjectType _objectType;
            private readonly Dictionary<Instrument, bool> _instruments = new Dictionary<Instrument, bool>();

            public DatafeedSubscription(TeleTrader owner, MdsApi.ObjectType objectType)
            {
                _owner = owner;
                _objectType = objectType;
            }

            public event EventHandler<EventArgs> SubscribeTerminated;

            public bool IsArchiveDataRecovering => false;

            public void Subscribe(Instrument instrument, bool force)
            {
                lock (_instruments)
                    if (force || !_instruments.ContainsKey(instrument))
                        _instruments[instrument] = false;
            }

            public void UnSubscribe(Instrument instrument)
            {
                lock (_instruments)
                    _instruments.Remove(instrument);
            }

            public void StopAllOperations()
            {
                bool any;
                lock (_instruments)
                {
                    any = _instruments.Count > 0;
                    _instruments.Clear();
                }
                if (any)
                    SubscribeTerminated?.Invoke(this, EventArgs.Empty);
            }

            /// <summary>Returns the number of subscription requests sent in this pass.</summary>
            public int Process()
            {
                List<Instrument> pending;
                lock (_instruments)
                    pending = _instruments.Where(p => !p.Value).Select(p => p.Key).ToList();
                foreach (var instrument in pending)
                {
                    int operationId = _owner.GetNextOperationId();
                    var request = new MdsApi.Request();
                    request.MakeMessage(MdsApi.MessageType.Request, _objectType, new MdsApi.Rule[] { new ConstIDRule(operationId), new SymbolRule(instrument.Symbol) });
                    using (SafeMessage response = _owner._dataComponent.SendSyncRequest(request))
                        if (response != null && response.IsValid && GetObjectType(response) != (int)MdsApi.ObjectType.Error)
                            lock (_instruments)
                                if (_instruments.ContainsKey(instrument))
                                    _instruments[instrument] = true;
                }
                return pending.Count;
            }
        }
    }
}
