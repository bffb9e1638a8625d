using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Level1Feed;
using Level2Feed;
using ServerConfig;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Tasks;

namespace ValbeZa.IQ
{
    /// <summary>
    /// The IQ datafeed: talks to the local client's ports (ServerInfo: the connection's host and
    /// ports) in the client's line protocol. Level 1 runs through the Level 1 channel
    /// (Level1FeedProvider), which selects the update fields, watches ("w") the subscribed
    /// symbols and turns the "Q" updates into quotes; Level 2 through the Level 2 channel
    /// (Level2FeedProvider) on the client's Level 2 port, opened at the first Level 2
    /// subscription. Each history request asks the lookup port for bars (HIT intervals, HDT days, HWX weeks, HMX
    /// months) and reads the rows up to "!ENDMSG!".
    /// </summary>
    internal sealed class IQDatafeed : DatafeedBase, IDatafeedHistory, IDatafeedLevel1, IDatafeedLevel2
    {
        private static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;
        private static readonly TimeSpan AnswerTimeout = TimeSpan.FromSeconds(10);
        private readonly object _sync = new object();
        private readonly Dictionary<string, Instrument> _subscribed = new Dictionary<string, Instrument>(StringComparer.OrdinalIgnoreCase);
        private readonly HashSet<int> _pendingHistory = new HashSet<int>();
        private ServerInfo _serverInfo;
        private Level1FeedProvider _level1;
        private Level2FeedProvider _level2;

        public IQDatafeed(IQDatafeedManager manager, AccountConnection accountConnection)
            : base(manager, accountConnection)
        {
        }

        public override string Name => "IQFeed";

        public override DatafeedConnectionStatus ConnectionStatus { get; protected set; } = DatafeedConnectionStatus.Disconnected;

        public override event EventHandler<EventArgs> ConnectionStatusChanged;
        public override event EventHandler<EventArgs> ReconnectRequested;
        public override event EventHandler<LimitsOverflowEventArgs> LimitsOverflow;
        public event EventHandler<Level1QuoteEventArgs> NewQuote;
        public event EventHandler<DayOHLCVEventArgs> DayOHLCVChanged;
        public event EventHandler<DayOHLCVPartChangedEventArgs> DayOHLCVPartChanged;
        public event EventHandler<DatafeedLevel2UpdateEventArgs> NewLevel2Update;

        public override void Initialize(DatafeedConnectParameters connectParams)
        {
            ConnectParameters = connectParams ?? new DatafeedConnectParameters();
            _serverInfo = new ServerInfo(ConnectParameters);
        }

        /// <summary>
        /// Opens the Level 1 port and selects the update fields; throws when the client can't be
        /// reached or doesn't answer the selection.
        /// </summary>
        public override void Connect(AlroniaCancellationToken cancellationToken, bool isManualConnection)
        {
            SetConnectionStatus(DatafeedConnectionStatus.Connecting);
            var level1 = new Level1FeedProvider { Host = _serverInfo.GetHostName(), Port = _serverInfo.Level1Port };
            var selected = new ManualResetEventSlim();
            string error = null;
            level1.ConnectionStateChanged += (s, e) => selected.Set();
            level1.AddErrorOccurred((s, e) => { LogError("IQFeed: {0}", error = e.GetMessage()); selected.Set(); });
            level1.Level1QuoteReceived += (s, e) => NewQuote?.Invoke(this, e);
            level1.AddConnectionStatusChanged(OnLevel1ConnectionStatusChanged);
            lock (_sync)
                foreach (var instrument in _subscribed.Values)
                    level1.SubscribeInstrument(instrument.Symbol, instrument);
            level1.Start(cancellationToken ?? new AlroniaCancellationToken());
            if (!selected.Wait(AnswerTimeout) || !level1.IsConnected)
            {
                level1.Disconnect();
                SetConnectionStatus(DatafeedConnectionStatus.Disconnected);
                throw new IOException("IQFeed: the client on port " + _serverInfo.Level1Port + " did not answer" + (error == null ? "" : ": " + error));
            }
            _level1 = level1;
            SetConnectionStatus(DatafeedConnectionStatus.Connected);
        }

        public override void Disconnect(bool isManualDisconnect)
        {
            _level1?.Disconnect();
            _level2?.Disconnect();
            _level2 = null;
            lock (_sync)
                _pendingHistory.Clear();
            SetConnectionStatus(DatafeedConnectionStatus.Disconnected);
        }

        private void SetConnectionStatus(DatafeedConnectionStatus status)
        {
            ConnectionStatus = status;
            ConnectionStatusChanged?.Invoke(this, EventArgs.Empty);
        }

        #region Level 1

        public void Subscribe(Instrument instrument)
        {
            lock (_sync)
                _subscribed[instrument.Symbol] = instrument;
            _level1?.SubscribeInstrument(instrument.Symbol, instrument);
        }

        public SubscribeType UnSubscribe(Instrument instrument)
        {
            lock (_sync)
                _subscribed.Remove(instrument.Symbol);
            _level1?.UnsubscribeInstrument(instrument.Symbol, instrument);
            return SubscribeType.Level1;
        }

        /// <summary>The Level 1 channel's socket closed without a disconnect: the connection is lost.</summary>
        private void OnLevel1ConnectionStatusChanged(object sender, DatafeedConnectionStatusEventArgs e)
        {
            if (sender != _level1 || ConnectionStatus != DatafeedConnectionStatus.Connected)
                return;
            SetConnectionStatus(DatafeedConnectionStatus.ConnectionLost);
            ReconnectRequested?.Invoke(this, EventArgs.Empty);
        }

        #endregion

        #region Level 2

        public void SubscribeLevel2(Instrument instrument)
        {
            lock (_sync)
            {
                if (_level2 == null)
                {
                    _level2 = new Level2FeedProvider { Host = _serverInfo.GetHostName(), Port = _serverInfo.Level2Port };
                    _level2.AddErrorOccurred((s, e) => LogError("IQFeed: {0}", e.GetMessage()));
                    _level2.Level2Updated += (s, e) => NewLevel2Update?.Invoke(this, e);
                    _level2.Start(new AlroniaCancellationToken());
                }
            }
            _level2.SubscribeInstrument(instrument.Symbol, instrument);
        }

        public SubscribeType UnsubscribeLevel2(Instrument instrument)
        {
            _level2?.UnsubscribeInstrument(instrument.Symbol, instrument);
            return SubscribeType.Level2;
        }

        #endregion

        #region History

        public OpenPriceStrategy OpenPriceStrategy => OpenPriceStrategy.NewTick;

        public DatafeedLimits GetDatafeedLimits()
        {
            return null;
        }

        public DatafeedHistoryRequest ConvertToSupportedRequest(DatafeedHistoryRequest request)
        {
            return request;
        }

        /// <summary>The lookup command of a request: its bars' timeframe and dates.</summary>
        private static string GetCommand(int requestId, DatafeedHistoryRequest request)
        {
            var symbol = request.Instrument.Symbol;
            var timeFrame = request.TimeFrame;
            switch (timeFrame.RootTimeFrame.Periodicity)
            {
                case DatafeedHistoryPeriodicity.Second:
                case DatafeedHistoryPeriodicity.Minute:
                case DatafeedHistoryPeriodicity.Hour:
                    var seconds = timeFrame.GetSeconds();
                    return string.Format(Invariant, "HIT,{0},{1},{2:yyyyMMdd HHmmss},{3:yyyyMMdd HHmmss},,,,1,{4},,s", symbol, seconds,
                        request.FromDate, request.ToDate.TimeOfDay == TimeSpan.Zero ? request.ToDate.AddDays(1).AddSeconds(-1) : request.ToDate, requestId);
                case DatafeedHistoryPeriodicity.Week:
                    return string.Format(Invariant, "HWX,{0},{1},1,{2}", symbol, (int)Math.Ceiling((DateTime.Today - request.FromDate.Date).TotalDays / 7) + 1, requestId);
                case DatafeedHistoryPeriodicity.Month:
                    return string.Format(Invariant, "HMX,{0},{1},1,{2}", symbol, (DateTime.Today.Year - request.FromDate.Year) * 12 + DateTime.Today.Month - request.FromDate.Month + 1, requestId);
                default:
                    return string.Format(Invariant, "HDT,{0},{1:yyyyMMdd},{2:yyyyMMdd},,1,{3}", symbol, request.FromDate, request.ToDate, requestId);
            }
        }

        public void AsyncGetHistory(int requestId, DatafeedHistoryRequest request, DatafeedHistoryBarsCallback callback)
        {
            lock (_sync)
                _pendingHistory.Add(requestId);
            Task.Run(() =>
            {
                var store = new BarStore(request.Instrument, request.TimeFrame);
                try
                {
                    foreach (var bar in RequestBars(requestId, request))
                        if (bar.Timestamp >= request.FromDate.Date && bar.Timestamp <= request.ToDate.Date.AddDays(1).AddTicks(-1))
                            store.Add(bar);
                }
                catch (Exception e)
                {
                    LogWarning("History request {0} failed: {1}", request, e.Message);
                }
                lock (_sync)
                    if (!_pendingHistory.Remove(requestId))
                        return;
                callback(this, requestId, request, store);
            });
        }

        /// <summary>
        /// Rows "&lt;id&gt;,&lt;time&gt;,High,Low,Open,Close,&lt;volume&gt;…" up to "&lt;id&gt;,!ENDMSG!,";
        /// interval rows carry the total volume before the period's, day rows the period's. An
        /// "&lt;id&gt;,E,&lt;message&gt;" row is the client's error.
        /// </summary>
        private List<Bar> RequestBars(int requestId, DatafeedHistoryRequest request)
        {
            var bars = new List<Bar>();
            var intraday = request.TimeFrame.IsIntraDay;
            using (var lookup = new TcpClient(_serverInfo.GetHostName(), _serverInfo.LookupPort))
            {
                lookup.ReceiveTimeout = (int)AnswerTimeout.TotalMilliseconds;
                var stream = lookup.GetStream();
                var writer = new StreamWriter(stream, Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true };
                var reader = new StreamReader(stream, Encoding.ASCII);
                writer.WriteLine(GetCommand(requestId, request));
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    var fields = line.Split(',');
                    if (fields.Length < 2 || fields[0] != requestId.ToString(Invariant))
                        continue;
                    if (fields[1] == "!ENDMSG!")
                        break;
                    if (fields[1] == "E")
                    {
                        LogWarning("History request {0}: {1}", request, fields.ElementAtOrDefault(2));
                        continue;
                    }
                    bars.Add(new Bar(DateTime.Parse(fields[1], Invariant), double.Parse(fields[4], Invariant), double.Parse(fields[2], Invariant),
                        double.Parse(fields[3], Invariant), double.Parse(fields[5], Invariant), long.Parse(fields[intraday ? 7 : 6], Invariant)));
                }
            }
            return bars;
        }

        public void StopAsyncGet(int requestId)
        {
            lock (_sync)
                _pendingHistory.Remove(requestId);
        }

        #endregion
    }
}
