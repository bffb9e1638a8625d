using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Instruments;
using ValbeZa.Plugins.Tasks;
using ValbeZa.RealtimeManager.ReplayData;

namespace ValbeZa.RealtimeManager
{
    /// <summary>
    /// The realtime manager main plug-in (ICore.RealtimeManager): connects the account connections'
    /// datafeeds, keeps the subscribers per instrument with their last quote, and hands the quotes of
    /// the connected datafeeds on to them. It also owns the replay data manager.
    /// </summary>
    public sealed class RealtimeManager : PluginBaseImpl, IRealtimeManager
    {
        internal static readonly Guid PluginId = new Guid("8D1F3A52-6C0E-4B7A-9E63-2F4B5D7C1A90");

        /// <summary>Instrument whose quotes the persistent log writes; null for all.</summary>
        internal static string DebugInstrumentStrippedName;

        internal bool EntryLogEnabled;
        internal bool ThreadedRequestMode;
        internal bool DebugMessages;
        internal bool DebugValuesPerMillisecond;
        internal bool PersistentLog;

        private readonly object _sync = new object();
        private readonly List<IDatafeed> _connected = new List<IDatafeed>();
        private readonly List<IDatafeed> _connecting = new List<IDatafeed>();
        private readonly RealTimeSubscribersPerInstrument _subscribers;
        private readonly HashSet<AccountConnection> _reconnecting = new HashSet<AccountConnection>();

        /// <summary>The realtime one-minute bars of each instrument (CloseBar), the last BarsKept of them.</summary>
        private readonly Dictionary<IInstrument, BarStore> _bars = new Dictionary<IInstrument, BarStore>();
        private const int BarsKept = 100;

        /// <summary>Time between two attempts to connect a datafeed that asked to be reconnected.</summary>
        private static readonly TimeSpan ReconnectInterval = TimeSpan.FromSeconds(5);
        private ReplayDataManager _replayDataManager;
        private RealtimeManagerGuiHandler _guiHandler;
        private RealtimeManagerMainWindow _gui;

        /// <summary>The loaded realtime manager, whose core the manager's log writes to.</summary>
        internal static RealtimeManager Current;

        internal readonly InfoLogLevel LOG_LEVEL_INFO = InfoLogLevel.Info;

        public RealtimeManager()
        {
            _subscribers = new RealTimeSubscribersPerInstrument();
        }

        public override Guid Id => PluginId;

        public override string Name => "Realtime Manager";

        public override void Init(ICore core)
        {
            base.Init(core);
            Current = this;
            _replayDataManager = new ReplayDataManager(this);
        }

        /// <summary>
        /// The handler that brings the connections' states to the main window's toolbar and logs them.
        /// </summary>
        internal RealtimeManagerGuiHandler GuiHandler
        {
            get { return _guiHandler ?? (_guiHandler = new RealtimeManagerGuiHandler(this)); }
        }

        /// <summary>
        /// The main window's items the handler touches.
        /// </summary>
        internal RealtimeManagerMainWindow Gui
        {
            get { return _gui ?? (_gui = new RealtimeManagerMainWindow(this)); }
        }

        /// <summary>
        /// Opens the record manager window on the replay data manager.
        /// </summary>
        public override IWorkspaceItem Restore(WorkspaceItemState state, IDictionary<int, IWorkspaceItem> states)
        {
            var recordManagerState = state as RecordingManagerGuiWorkspaceItemState;
            return recordManagerState != null ? new CtlRecordManager(_replayDataManager, recordManagerState) : base.Restore(state, states);
        }

        public override void Unload()
        {
            lock (_sync)
                _reconnecting.Clear();
            foreach (var datafeed in ConnectedConnections.ToList())
                DisconnectDatafeed(datafeed.AccountConnection, false);
            base.Unload();
        }

        #region Events

        public event EventHandler<AccountConnectionCancelEventArgs> DatafeedConnecting;
        public event EventHandler<DatafeedConnectedEventArgs> DatafeedConnected;
        public event EventHandler<DatafeedDisconnectedEventArgs> DatafeedDisconnecting;
        public event EventHandler<DatafeedDisconnectedEventArgs> DatafeedDisconnected;
        public event EventHandler<RealTimeManagerDatafeedConnectionStatusEventArgs> ConnectionStatusChanged;
        public event EventHandler<DayOHLCVEventArgs> DayOHLCVUpdate;
        public event EventHandler<DatafeedEventArgs> BarClosed;
        public event Level1SubscribeDelegate Level1RawData;
        public event TimeSalesSubscribeDelegate TimeSalesRawData;
        public event OptionUpdatesSubscribeDelegate OptionUpdatesRawData;
        public event EventHandler<SInstrumentEventArgs> Level1Subscribed;
        public event EventHandler<SInstrumentEventArgs> Level1Unsubscribed;
        public event EventHandler<SInstrumentEventArgs> Level2Subscribed;
        public event EventHandler<SInstrumentEventArgs> Level2Unsubscribed;
        public event EventHandler<SInstrumentEventArgs> TSSubscribed;
        public event EventHandler<SInstrumentEventArgs> TSUnsubscribed;
        public event EventHandler<SInstrumentEventArgs> OptionSubscribed;
        public event EventHandler<SInstrumentEventArgs> OptionUnsubscribed;

        #endregion

        #region Connections

        public IEnumerable<IDatafeed> ConnectedConnections
        {
            get { lock (_sync) return _connected.ToList(); }
        }

        public IEnumerable<IDatafeed> ConnectingConnections
        {
            get { lock (_sync) return _connecting.ToList(); }
        }

        public IDatafeed GetDatafeed(AccountConnection connection)
        {
            return ConnectedConnections.FirstOrDefault(d => ReferenceEquals(d.AccountConnection, connection));
        }

        /// <summary>
        /// The instrument's datafeed (Instrument.DefaultDatafeed asks here): the connected data provider
        /// the instrument is mapped to, else the first connected one.
        /// </summary>
        public IDatafeed GetDatafeed(IInstrument instrument)
        {
            var providers = ConnectedConnections.Where(d => d is IDatafeedLevel1 && d.DatafeedManager.IsDatafeedProvider).ToList();
            return providers.FirstOrDefault(d => DatafeedsHelper.IsKnownInstrument4Datafeed(d, instrument)) ?? providers.FirstOrDefault();
        }

        public bool IsAccountConnectionConnected(AccountConnection connection) => GetDatafeed(connection) != null;

        public bool IsDatafeedConnected(IInstrument instrument) => GetDatafeed(instrument) != null;

        public bool IsAnyConnectionExists() => ConnectedConnections.Any();

        public void ReloadConnected(ReloadReason? reason = null)
        {
            foreach (var datafeed in ConnectedConnections.ToList())
                DatafeedConnected?.Invoke(this, new DatafeedConnectedEventArgs(datafeed, _subscribers.GetLevel1SubscribedInstruments(), reason));
        }

        public DateTime Now(IInstrument instrument)
        {
            var timeDatafeed = GetDatafeed(instrument) as IDatafeedTime;
            return timeDatafeed != null && instrument is Instrument ? timeDatafeed.Now((Instrument)instrument) : DateTime.Now;
        }

        public T GetDatafeed4Instrument<T>(IInstrument instrument) where T : class
        {
            return GetDatafeed(instrument) as T ?? ConnectedConnections.OfType<T>().FirstOrDefault();
        }

        public InstrumentTypes GetDatafeedInstrumentTypes(IDatafeed datafeed)
        {
            var filter = datafeed?.AccountConnection?.DatafeedInstrumentsFilter;
            return filter == null ? default(InstrumentTypes) : filter.InstrumentTypes;
        }

        /// <summary>
        /// Creates the connection's datafeed through its manager, initializes and connects it, and
        /// subscribes it to the instruments that already have Level 1 subscribers.
        /// </summary>
        public Task ConnectDatafeedAsync(AccountConnection ac, bool isManualConnection, bool isValidate)
        {
            // A datafeed that lost its connection is let go, so that connecting again starts a new one.
            if (GetDatafeed(ac)?.ConnectionStatus == DatafeedConnectionStatus.ConnectionLost)
                DisconnectDatafeed(ac, false);
            var connecting = new AccountConnectionCancelEventArgs(ac);
            DatafeedConnecting?.Invoke(this, connecting);
            if (connecting.Cancel || IsAccountConnectionConnected(ac))
                return Task.FromResult(0);

            var datafeed = ac.DatafeedManager.CreateDatafeed(ac);
            if (datafeed == null)
                return Task.FromException(new InvalidOperationException("No datafeed for connection " + ac.ConnectionName));
            if (datafeed.Id == null)
                datafeed.Id = Core?.GeneratePluginResourceUniqueId() ?? Guid.NewGuid().ToString("N");

            lock (_sync)
                _connecting.Add(datafeed);
            RaiseConnectionStatus(datafeed, DatafeedConnectionStatus.Connecting);

            return Task.Run(() =>
            {
                try
                {
                    datafeed.Initialize(ac.DatafeedParameters);
                    datafeed.Connect(new AlroniaCancellationToken(), isManualConnection);
                }
                catch
                {
                    lock (_sync)
                        _connecting.Remove(datafeed);
                    RaiseConnectionStatus(datafeed, DatafeedConnectionStatus.Disconnected);
                    throw;
                }
                // A datafeed that reports itself disconnected or in error when its connect returns was refused (it
                // logged why).
                if (datafeed.ConnectionStatus == DatafeedConnectionStatus.Disconnected || datafeed.ConnectionStatus == DatafeedConnectionStatus.Error)
                {
                    lock (_sync)
                        _connecting.Remove(datafeed);
                    RaiseConnectionStatus(datafeed, datafeed.ConnectionStatus);
                    return;
                }

                var level1 = datafeed as IDatafeedLevel1;
                if (level1 != null)
                {
                    level1.NewQuote += OnNewQuote;
                    level1.DayOHLCVChanged += OnDayOHLCVChanged;
                }
                HookUpdates(datafeed, true);

                lock (_sync)
                {
                    _connecting.Remove(datafeed);
                    _connected.Add(datafeed);
                }
                ac.IsConnectedAsDatafeed = ac.DatafeedManager.IsDatafeedProvider;
                ac.IsConnectedAsBroker = ac.DatafeedManager.IsBroker;
                RaiseConnectionStatus(datafeed, DatafeedConnectionStatus.Connected);

                var instruments = _subscribers.GetLevel1SubscribedInstruments();
                if (level1 != null && ac.DatafeedManager.IsDatafeedProvider)
                {
                    foreach (var instrument in instruments.OfType<Instrument>())
                        if (ReferenceEquals(GetDatafeed(instrument), datafeed))
                            level1.Subscribe(instrument);
                }

                DatafeedConnected?.Invoke(this, new DatafeedConnectedEventArgs(datafeed, instruments));
            });
        }

        public void DisconnectDatafeed(AccountConnection ac, bool isManualDisconnect)
        {
            if (isManualDisconnect)
                lock (_sync)
                    _reconnecting.Remove(ac);
            var datafeed = GetDatafeed(ac);
            if (datafeed != null)
                DisconnectDatafeed(datafeed, isManualDisconnect, true);
        }

        /// <summary>
        /// Takes the datafeed off the connected ones; disconnect also disconnects the datafeed itself (a datafeed that
        /// reported itself disconnected or in error keeps its status).
        /// </summary>
        private void DisconnectDatafeed(IDatafeed datafeed, bool isManualDisconnect, bool disconnect)
        {
            var ac = datafeed.AccountConnection;
            var instruments = _subscribers.GetLevel1SubscribedInstruments();
            var disconnected = new DatafeedDisconnectedEventArgs(datafeed, instruments, isManualDisconnect, true);
            DatafeedDisconnecting?.Invoke(this, disconnected);
            if (disconnect)
                RaiseConnectionStatus(datafeed, DatafeedConnectionStatus.Disconnecting);

            var level1 = datafeed as IDatafeedLevel1;
            if (level1 != null)
            {
                level1.NewQuote -= OnNewQuote;
                level1.DayOHLCVChanged -= OnDayOHLCVChanged;
            }
            HookUpdates(datafeed, false);
            lock (_sync)
                _connected.Remove(datafeed);

            if (disconnect)
                datafeed.Disconnect(isManualDisconnect);
            ac.IsConnectedAsDatafeed = false;
            ac.IsConnectedAsBroker = false;

            if (disconnect)
                RaiseConnectionStatus(datafeed, DatafeedConnectionStatus.Disconnected);
            DatafeedDisconnected?.Invoke(this, disconnected);
        }

        public IEnumerable<AccountConnection> EnumerateStartupConnections()
        {
            return Enumerable.Empty<AccountConnection>();
        }

        private void RaiseConnectionStatus(IDatafeed datafeed, DatafeedConnectionStatus status)
        {
            GuiHandler.UpdateConnectionStatus(datafeed, status);
            if (status == DatafeedConnectionStatus.ConnectionLost)
                GuiHandler.ShowDatafeedConnectionLostWarning(datafeed);
            if (datafeed.AccountConnection != null)
                GuiHandler.DisableDisconnect(datafeed.AccountConnection);
            ConnectionStatusChanged?.Invoke(this, new RealTimeManagerDatafeedConnectionStatusEventArgs(datafeed, status));
        }

        #endregion

        #region Realtime data

        private void OnNewQuote(object sender, Level1QuoteEventArgs e)
        {
            // During a replay the replayed instruments' prices come from the replay alone.
            if (!(sender is IReplayDatafeed) && _replayDataManager.IsReplayed(e.TickData.Instrument))
                return;
            if (e.TickData.FeedName == null)
                e.TickData.FeedName = ((IDatafeed)sender).Name ?? string.Empty;
            ProcessLevel1Quote(e.TickData);
            CloseBar((IDatafeed)sender, e.TickData);
        }

        /// <summary>
        /// Builds each instrument's one-minute bars of its last prices, the forming bar last: a price of a later minute
        /// closes it, and BarClosed hands on the closed bars. Prices of an earlier minute are left.
        /// </summary>
        private void CloseBar(IDatafeed datafeed, Level1Quote quote)
        {
            var price = quote?.LastPrice ?? 0;
            if (quote?.Instrument == null || price <= 0)
                return;
            var time = TimeFrame.Minute1.Truncate(quote.Timestamp, quote.Instrument);
            BarStore closed = null;
            lock (_sync)
            {
                BarStore bars;
                if (!_bars.TryGetValue(quote.Instrument, out bars))
                    _bars.Add(quote.Instrument, bars = new BarStore(quote.Instrument, TimeFrame.Minute1));
                var forming = bars.Count == 0 ? null : bars[bars.Count - 1];
                if (forming != null && time <= forming.Timestamp)
                {
                    if (time == forming.Timestamp)
                    {
                        forming.High = Math.Max(forming.High, price);
                        forming.Low = Math.Min(forming.Low, price);
                        forming.Close = price;
                        forming.Volume += quote.VolumeLast;
                    }
                    return;
                }
                // The closed bars are copied for BarClosed only when something listens.
                if (forming != null && BarClosed != null)
                    closed = (BarStore)bars.Clone();
                bars.Add(new Bar(time, price, price, price, price, quote.VolumeLast));
                if (bars.Count > BarsKept)
                    bars.RemoveFromStart(bars.Count - BarsKept);
            }
            if (closed != null)
                BarClosed?.Invoke(this, new DatafeedBarClosedEventArgs(datafeed, closed));
        }

        private void OnDayOHLCVChanged(object sender, DayOHLCVEventArgs e)
        {
            if (e.DayOHLCV?.Instrument != null)
                lock (_sync)
                    _subscribers.GetRealTimeSubscribers(e.DayOHLCV.Instrument, true).DayOHLCV = e.DayOHLCV;
            DayOHLCVUpdate?.Invoke(this, e);
        }

        /// <summary>
        /// Listens to (or stops listening to) the datafeed's Level 2, time and sales and option updates.
        /// </summary>
        private void HookUpdates(IDatafeed datafeed, bool hook)
        {
            var level2 = datafeed as IDatafeedLevel2;
            var timeSales = datafeed as IDatafeedTimeSales;
            var options = datafeed as IDatafeedOptionInstruments;
            if (hook)
            {
                if (level2 != null) level2.NewLevel2Update += OnLevel2Update;
                if (timeSales != null) timeSales.NewTimeSalesItem += OnTimeSales;
                if (options != null) options.NewOptionsUpdate += OnOptionUpdate;
                datafeed.ConnectionStatusChanged += OnDatafeedConnectionStatusChanged;
                datafeed.ReconnectRequested += OnDatafeedReconnectRequested;
                datafeed.LimitsOverflow += OnDatafeedLimitsOverflow;
            }
            else
            {
                if (level2 != null) level2.NewLevel2Update -= OnLevel2Update;
                if (timeSales != null) timeSales.NewTimeSalesItem -= OnTimeSales;
                if (options != null) options.NewOptionsUpdate -= OnOptionUpdate;
                datafeed.ConnectionStatusChanged -= OnDatafeedConnectionStatusChanged;
                datafeed.ReconnectRequested -= OnDatafeedReconnectRequested;
                datafeed.LimitsOverflow -= OnDatafeedLimitsOverflow;
            }
        }

        /// <summary>A connected datafeed that went past its limits has it logged as a warning.</summary>
        private void OnDatafeedLimitsOverflow(object sender, LimitsOverflowEventArgs e)
        {
            GuiHandler.ShowLimitsOverflow((IDatafeed)sender, e.Limits, e.Details ?? string.Empty);
        }

        /// <summary>
        /// A connected datafeed's own change of status (such as its connection lost) is told on; one that became
        /// disconnected or in error (a login refused after its connect returned) leaves the connected datafeeds, so
        /// Connect tries again.
        /// </summary>
        private void OnDatafeedConnectionStatusChanged(object sender, EventArgs e)
        {
            var datafeed = (IDatafeed)sender;
            RaiseConnectionStatus(datafeed, datafeed.ConnectionStatus);
            if (datafeed.ConnectionStatus == DatafeedConnectionStatus.Disconnected || datafeed.ConnectionStatus == DatafeedConnectionStatus.Error)
                DisconnectDatafeed(datafeed, false, false);
        }

        /// <summary>
        /// A datafeed that lost its connection asks to be reconnected: its connection is connected anew (a new datafeed,
        /// subscribed again to the instruments with Level 1 subscribers), every ReconnectInterval until that succeeds,
        /// the connection is disconnected by hand or the manager unloads.
        /// </summary>
        private void OnDatafeedReconnectRequested(object sender, EventArgs e)
        {
            var ac = ((IDatafeed)sender).AccountConnection;
            lock (_sync)
                if (ac == null || !_reconnecting.Add(ac))
                    return;
            Task.Run(async () =>
            {
                while (true)
                {
                    lock (_sync)
                        if (!_reconnecting.Contains(ac))
                            return;
                    ac.DatafeedManager.LogInfo("Reconnecting to datafeed {0}", ac.ConnectionName);
                    try
                    {
                        await ConnectDatafeedAsync(ac, false, false);
                    }
                    catch (Exception ex)
                    {
                        ac.DatafeedManager.LogWarning("Reconnecting {0} failed: {1}", ac.ConnectionName, ex.GetBaseException().Message);
                    }
                    if (IsAccountConnectionConnected(ac))
                        break;
                    await Task.Delay(ReconnectInterval);
                }
                lock (_sync)
                    _reconnecting.Remove(ac);
            });
        }

        private void OnLevel2Update(object sender, DatafeedLevel2UpdateEventArgs e)
        {
            var update = e.DatafeedLevel2Update;
            List<Level2SubscribeDelegate> subscribers;
            lock (_sync)
                subscribers = _subscribers.GetSubscribers(update.Instrument)?.L2Subscribers?.ToList();
            if (subscribers != null)
                foreach (var subscriber in subscribers)
                    subscriber(update);
        }

        private void OnTimeSales(object sender, DatafeedTimeSalesInfoEventArgs e)
        {
            var timeSales = e.DatafeedTimeSalesInfo;
            List<TimeSalesSubscribeDelegate> subscribers;
            lock (_sync)
                subscribers = _subscribers.GetSubscribers(timeSales.Instrument)?.TSSubscribers?.ToList();
            TimeSalesRawData?.Invoke(timeSales);
            if (subscribers != null)
                foreach (var subscriber in subscribers)
                    subscriber(timeSales);
        }

        /// <summary>
        /// Merges the option update into the option's realtime cache and hands it to the option's
        /// subscribers.
        /// </summary>
        private void OnOptionUpdate(object sender, OptionUpdateArgs e)
        {
            var update = e.OptionUpdate;
            List<OptionUpdatesSubscribeDelegate> subscribers;
            lock (_sync)
            {
                if (_subscribers.GetCummulativeOptionUpdate(update.Instrument, update) != null)
                    _subscribers.CacheOptionUpdate(update);
                subscribers = _subscribers.GetSubscribers(update.Instrument)?.OptionSubscribers?.ToList();
            }
            OptionUpdatesRawData?.Invoke(update);
            if (subscribers != null)
                foreach (var subscriber in subscribers)
                    subscriber(update);
        }

        /// <summary>
        /// Keeps the quote as the instrument's last one and hands it to the instrument's subscribers.
        /// </summary>
        internal void ProcessLevel1Quote(Level1Quote quote)
        {
            if (quote?.Instrument == null)
                return;

            List<Level1SubscribeDelegate> subscribers;
            lock (_sync)
            {
                var holder = _subscribers.GetRealTimeSubscribers(quote.Instrument, true);
                holder.LastQuote = quote;
                subscribers = holder.L1Subscribers?.ToList();
            }

            Level1RawData?.Invoke(quote);
            if (subscribers != null)
                foreach (var subscriber in subscribers)
                    subscriber(quote);
        }

        public void SubscribeLevel1(IInstrument instrument, Level1SubscribeDelegate subscriber)
        {
            bool first;
            Level1Quote lastQuote;
            lock (_sync)
            {
                first = _subscribers.AddLevel1Subscriber(instrument, subscriber);
                lastQuote = _subscribers.GetLastQuote(instrument);
            }

            if (first)
            {
                (GetDatafeed(instrument) as IDatafeedLevel1)?.Subscribe((Instrument)instrument);
                Level1Subscribed?.Invoke(this, new SInstrumentEventArgs(instrument));
            }

            // A new subscriber gets the last known quote at once.
            if (lastQuote != null)
                subscriber(lastQuote);
        }

        public bool UnsubscribeLevel1(IInstrument instrument, Level1SubscribeDelegate subscriber)
        {
            bool exists;
            List<Level1SubscribeDelegate> left;
            lock (_sync)
                left = _subscribers.RemoveLevel1Subscriber(instrument, subscriber, out exists);

            if (exists && left == null)
            {
                (GetDatafeed(instrument) as IDatafeedLevel1)?.UnSubscribe((Instrument)instrument);
                Level1Unsubscribed?.Invoke(this, new SInstrumentEventArgs(instrument));
            }
            return exists;
        }

        public bool UnsubscribeLevel1IfOnlySubscriber(IInstrument instrument, Level1SubscribeDelegate callback)
        {
            var subscribers = _subscribers.GetSubscribers(instrument)?.L1Subscribers;
            if (subscribers == null || subscribers.Count != 1 || !subscribers.Contains(callback))
                return false;
            return UnsubscribeLevel1(instrument, callback);
        }

        public void SubscribeLevel2(IInstrument instrument, Level2SubscribeDelegate subscriber)
        {
            bool first;
            lock (_sync)
                first = _subscribers.AddLevel2Subscriber(instrument, subscriber);
            if (first)
            {
                GetDatafeed4Instrument<IDatafeedLevel2>(instrument)?.SubscribeLevel2((Instrument)instrument);
                Level2Subscribed?.Invoke(this, new SInstrumentEventArgs(instrument));
            }
        }

        public bool UnsubscribeLevel2(IInstrument instrument, Level2SubscribeDelegate subscriber)
        {
            bool exists, last;
            lock (_sync)
                last = _subscribers.RemoveLevel2Subscriber(instrument, subscriber, out exists);
            if (last)
            {
                GetDatafeed4Instrument<IDatafeedLevel2>(instrument)?.UnsubscribeLevel2((Instrument)instrument);
                Level2Unsubscribed?.Invoke(this, new SInstrumentEventArgs(instrument));
            }
            return exists;
        }

        public void SubscribeTimeSales(IInstrument instrument, TimeSalesSubscribeDelegate subscriber)
        {
            bool first;
            lock (_sync)
                first = _subscribers.AddTimeSalesSubscriber(instrument, subscriber);
            if (first)
            {
                GetDatafeed4Instrument<IDatafeedTimeSales>(instrument)?.SubscribeTimeSales((Instrument)instrument);
                TSSubscribed?.Invoke(this, new SInstrumentEventArgs(instrument));
            }
        }

        public bool UnsubscribeTimeSales(IInstrument instrument, TimeSalesSubscribeDelegate subscriber)
        {
            bool exists, last;
            lock (_sync)
                last = _subscribers.RemoveTimeSalesSubscriber(instrument, subscriber, out exists);
            if (last)
            {
                GetDatafeed4Instrument<IDatafeedTimeSales>(instrument)?.UnsubscribeTimeSales((Instrument)instrument);
                TSUnsubscribed?.Invoke(this, new SInstrumentEventArgs(instrument));
            }
            return exists;
        }

        public void SubscribePriceHistogram(IInstrument instrument, PriceHistogramParams parameters, PriceHistogramSubscribeDelegate subscriber)
        {
            RealTimeSubscribers.PriceHistogramSubscribersHolder holder;
            lock (_sync)
                _subscribers.AddPriceHistogramSubscriber(instrument, parameters, subscriber, out holder);
        }

        public bool UnsubscribePriceHistogram(IInstrument instrument, PriceHistogramParams parameters, PriceHistogramSubscribeDelegate subscriber)
        {
            RealTimeSubscribers.PriceHistogramSubscribersHolder holder;
            bool exists;
            lock (_sync)
                _subscribers.RemovePriceHistogramSubscriber(instrument, parameters, subscriber, out holder, out exists);
            return exists;
        }

        public void SubscribeOptionUpdates(IInstrument option, OptionUpdatesSubscribeDelegate subscriber)
        {
            bool first;
            lock (_sync)
                first = _subscribers.AddOptionSubscriber(option, subscriber);
            if (first)
            {
                GetDatafeed4Instrument<IDatafeedOptionInstruments>(option)?.SubscribeOptionsUpdates(option);
                OptionSubscribed?.Invoke(this, new SInstrumentEventArgs(option));
            }
        }

        public void SubscribeOptionUpdates(ICallPutOptionPair pair, OptionUpdatesSubscribeDelegate action)
        {
            SubscribeOptionUpdates(pair.CallOption, action);
            SubscribeOptionUpdates(pair.PutOption, action);
        }

        public void SubscribeOptionUpdates(IEnumerable<ICallPutOptionPair> toSubscribe, OptionUpdatesSubscribeDelegate action)
        {
            foreach (var pair in toSubscribe)
                SubscribeOptionUpdates(pair, action);
        }

        public bool UnsubscribeOptionUpdates(IInstrument option, OptionUpdatesSubscribeDelegate subscriber)
        {
            bool exists, last;
            lock (_sync)
                last = _subscribers.RemoveOptionSubscriber(option, subscriber, out exists);
            if (last)
            {
                GetDatafeed4Instrument<IDatafeedOptionInstruments>(option)?.UnSubscribeOptions(option);
                OptionUnsubscribed?.Invoke(this, new SInstrumentEventArgs(option));
            }
            return exists;
        }

        public void UnsubscribeOptionUpdates(ICallPutOptionPair pair, OptionUpdatesSubscribeDelegate action)
        {
            UnsubscribeOptionUpdates(pair.CallOption, action);
            UnsubscribeOptionUpdates(pair.PutOption, action);
        }

        public void UnsubscribeOptionUpdates(IEnumerable<ICallPutOptionPair> toUnsubscribe, OptionUpdatesSubscribeDelegate action)
        {
            foreach (var pair in toUnsubscribe)
                UnsubscribeOptionUpdates(pair, action);
        }

        public Level1Quote GetLastQuote(IInstrument instrument)
        {
            lock (_sync)
                return _subscribers.GetLastQuote(instrument);
        }

        public OptionUpdate GetCummulativeOptionUpdate(IInstrument instrument, OptionUpdate update = null)
        {
            lock (_sync)
                return _subscribers.GetCummulativeOptionUpdate(instrument, update ?? new OptionUpdate(DateTime.Now, instrument));
        }

        public MarketMakers GetMarketMakers(IInstrument instrument)
        {
            lock (_sync)
                return _subscribers.GetMarketMakers(instrument);
        }

        public void GetMarketMakers(IInstrument instrument, Action<MarketMakers> copyCallback)
        {
            _subscribers.GetMarketMakers(instrument, copyCallback);
        }

        public PriceHistogram GetPriceHistogram(IInstrument instrument, PriceHistogramParams parameters)
        {
            lock (_sync)
                return _subscribers.GetPriceHistogram(instrument, parameters);
        }

        public List<OptionUpdate> GetLastOptionUpdates(IInstrument instrument)
        {
            lock (_sync)
                return _subscribers.GetLastOptionUpdates(instrument);
        }

        /// <summary>
        /// The option's last price, else the middle of bid and ask; NaN without an update.
        /// </summary>
        public double GetOptionPrice(OptionUpdate optionUpdate)
        {
            if (optionUpdate == null)
                return double.NaN;
            if (optionUpdate.LastPrice > 0)
                return optionUpdate.LastPrice;
            return optionUpdate.AskPrice > 0 && optionUpdate.BidPrice > 0 ? (optionUpdate.AskPrice + optionUpdate.BidPrice) / 2 : double.NaN;
        }

        public DayOHLCV GetDayOHLCV(IInstrument instrument)
        {
            lock (_sync)
                return _subscribers.GetDayOHLCV(instrument);
        }

        public int GetLevel1SubscribedInstrumentsCount() => _subscribers.GetLevel1SubscribedInstrumentsCount();

        public IList<IInstrument> GetLevel1SubscribedInstruments() => _subscribers.GetLevel1SubscribedInstruments();

        public int GetLevel2SubscribedInstrumentsCount() => _subscribers.GetLevel2SubscribedInstrumentsCount();

        public int GetTSSubscribedInstrumentsCount() => _subscribers.GetTSSubscribedInstrumentsCount();

        public int GetDatafeedSubscribtionsCount(IDatafeed datafeed) => CountFor(datafeed, s => s.L1Subscribers != null || s.L2Subscribers != null || s.TSSubscribers != null || s.OptionSubscribers != null);

        public int GetDatafeedL1SubscriptionsCount(IDatafeed datafeed) => CountFor(datafeed, s => s.L1Subscribers != null);

        public int GetDatafeedL2SubscriptionsCount(IDatafeed datafeed) => CountFor(datafeed, s => s.L2Subscribers != null);

        public int GetDatafeedTSSubscriptionsCount(IDatafeed datafeed) => CountFor(datafeed, s => s.TSSubscribers != null);

        public int GetDatafeedOptionSubscriptionsCount(IDatafeed datafeed) => CountFor(datafeed, s => s.OptionSubscribers != null);

        private int CountFor(IDatafeed datafeed, Func<RealTimeSubscribers, bool> kind)
        {
            lock (_sync)
                return _subscribers.Count(s => kind(s) && ReferenceEquals(GetDatafeed(s.Instrument), datafeed));
        }

        public int TotalSubscribedInstrumentsCount => GetDatafeedCount(_subscribers);

        internal static int TotalSubscribedInstrumentCount(RealTimeSubscribersPerInstrument subscribers) => GetDatafeedCount(subscribers);

        private static int GetDatafeedCount(RealTimeSubscribersPerInstrument subscribers)
        {
            return subscribers.Count(s => s.L1Subscribers != null || s.L2Subscribers != null || s.TSSubscribers != null || s.OptionSubscribers != null);
        }

        #endregion

        #region Replay

        public IReplayDataManager ReplayDataManager => _replayDataManager;

        public IReplayDatafeed ReplayDatafeed => _replayDataManager?.ReplayDatafeedManager.GetDatafeed();

        public bool IsInReplayMode => _replayDataManager?.Replaying ?? false;

        public bool IsInRecordingMode => _replayDataManager?.IsRecordingMode ?? false;

        public bool CanStartReplay => !IsInReplayMode && !IsInRecordingMode;

        #endregion

        /// <summary>
        /// The master instrument's last price, around which its at-the-money options lie; NaN without
        /// a quote.
        /// </summary>
        public double GetAtmPrice(IInstrument masterInstrument)
        {
            var quote = GetLastQuote(masterInstrument);
            return quote == null ? double.NaN : quote.LastPrice;
        }
    }
}
