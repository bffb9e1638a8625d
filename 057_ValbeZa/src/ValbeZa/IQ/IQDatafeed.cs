using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using ServerConfig;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Tasks;

namespace ValbeZa.IQ
{
    /// <summary>
    /// The IQ datafeed: talks to the local client's ports (ServerInfo: the connection's host and
    /// ports) in the client's line protocol. Level 1 keeps one connection open: it selects the
    /// update fields, watches ("w") the subscribed symbols and turns the "Q" updates into quotes.
    /// Each history request asks the lookup port for bars (HIT intervals, HDT days, HWX weeks, HMX
    /// months) and reads the rows up to "!ENDMSG!".
    /// </summary>
    internal sealed class IQDatafeed : DatafeedBase, IDatafeedHistory, IDatafeedLevel1
    {
        private static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;
        private static readonly string[] UpdateFields = { "Most Recent Trade", "Most Recent Trade Size", "Most Recent Trade Time", "Bid", "Ask", "Total Volume" };
        private static readonly TimeSpan AnswerTimeout = TimeSpan.FromSeconds(10);
        private readonly object _sync = new object();
        private readonly Dictionary<string, Instrument> _subscribed = new Dictionary<string, Instrument>(StringComparer.OrdinalIgnoreCase);
        private readonly HashSet<int> _pendingHistory = new HashSet<int>();
        private ServerInfo _serverInfo;
        private TcpClient _level1;
        private StreamWriter _level1Writer;
        private string[] _fieldNames = new string[0];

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
            try
            {
                _level1 = new TcpClient(_serverInfo.GetHostName(), _serverInfo.Level1Port);
                var reader = new StreamReader(_level1.GetStream(), Encoding.ASCII);
                _level1Writer = new StreamWriter(_level1.GetStream(), Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true };
                var selected = new ManualResetEventSlim();
                new Thread(() => ReadLevel1(reader, selected)) { IsBackground = true, Name = "IQ Level 1" }.Start();
                Send("S,SELECT UPDATE FIELDS," + string.Join(",", UpdateFields));
                if (!selected.Wait(AnswerTimeout))
                    throw new IOException("IQFeed: the client on port " + _serverInfo.Level1Port + " did not answer");
            }
            catch (Exception)
            {
                _level1?.Close();
                SetConnectionStatus(DatafeedConnectionStatus.Disconnected);
                throw;
            }
            SetConnectionStatus(DatafeedConnectionStatus.Connected);
            lock (_sync)
                foreach (var symbol in _subscribed.Keys)
                    Send("w" + symbol);
        }

        public override void Disconnect(bool isManualDisconnect)
        {
            _level1?.Close();
            lock (_sync)
                _pendingHistory.Clear();
            SetConnectionStatus(DatafeedConnectionStatus.Disconnected);
        }

        private void SetConnectionStatus(DatafeedConnectionStatus status)
        {
            ConnectionStatus = status;
            ConnectionStatusChanged?.Invoke(this, EventArgs.Empty);
        }

        private void Send(string line)
        {
            lock (_level1Writer)
                _level1Writer.WriteLine(line);
        }

        #region Level 1

        public void Subscribe(Instrument instrument)
        {
            lock (_sync)
                _subscribed[instrument.Symbol] = instrument;
            if (ConnectionStatus == DatafeedConnectionStatus.Connected)
                Send("w" + instrument.Symbol);
        }

        public SubscribeType UnSubscribe(Instrument instrument)
        {
            lock (_sync)
                _subscribed.Remove(instrument.Symbol);
            if (ConnectionStatus == DatafeedConnectionStatus.Connected)
                Send("r" + instrument.Symbol);
            return SubscribeType.Level1;
        }

        private void ReadLevel1(StreamReader reader, ManualResetEventSlim selected)
        {
            try
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    var fields = line.Split(',');
                    switch (fields[0])
                    {
                        case "S":
                            if (fields.Length > 1 && fields[1] == "CURRENT UPDATE FIELDNAMES")
                            {
                                _fieldNames = fields.Skip(2).ToArray();
                                selected.Set();
                            }
                            break;
                        case "Q":
                        case "P":
                            HandleQuoteMessage(fields);
                            break;
                        case "n":
                            LogWarning("IQFeed: symbol {0} not found", fields.ElementAtOrDefault(1));
                            break;
                        case "E":
                            LogError("IQFeed: {0}", line);
                            break;
                    }
                }
            }
            catch (IOException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
            if (ConnectionStatus == DatafeedConnectionStatus.Connected)
            {
                SetConnectionStatus(DatafeedConnectionStatus.ConnectionLost);
                ReconnectRequested?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// "Q,&lt;symbol&gt;,&lt;the selected fields&gt;": the trade, its size and time, bid, ask and
        /// the day's volume.
        /// </summary>
        private void HandleQuoteMessage(string[] fields)
        {
            Instrument instrument;
            lock (_sync)
                if (fields.Length < 2 || !_subscribed.TryGetValue(fields[1], out instrument))
                    return;
            Func<string, string> field = name =>
            {
                var index = Array.IndexOf(_fieldNames, name);
                return index >= 0 && index + 1 < fields.Length ? fields[index + 1] : null;
            };
            double last, bid, ask;
            long volume;
            double.TryParse(field("Most Recent Trade"), NumberStyles.Float, Invariant, out last);
            double.TryParse(field("Bid"), NumberStyles.Float, Invariant, out bid);
            double.TryParse(field("Ask"), NumberStyles.Float, Invariant, out ask);
            long.TryParse(field("Total Volume"), NumberStyles.Integer, Invariant, out volume);
            TimeSpan time;
            var timestamp = TimeSpan.TryParse(field("Most Recent Trade Time"), Invariant, out time) ? DateTime.Today + time : DateTime.Now;
            var quote = new PersistentLevel1Quote(instrument, ask, bid, last, 0, 0, volume, timestamp);
            NewQuote?.Invoke(this, new Level1QuoteEventArgs(quote));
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
