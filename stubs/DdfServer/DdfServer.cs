// Stand-in for the DDF streaming and historical servers that 005's client library (velroria) connects to,
// which can't be reached here. It answers from a CSV file of bars (Symbol,Time,Open,High,Low,Close,Volume,
// read through IQFeedServer's reader) for the one user it is started with.
//  - Stream (TCP, 127.0.0.1): a greeting line on connect; "login <user>:<password> version=<v>" answers
//    "+ Successful login version=<v>" or "- Login failed" (and closes). "stream listen <symbols>" (comma-separated,
//    option suffixes "=…" and "!"/"@" prefixes ignored) sends each known symbol's refresh, then twice a second
//    the next bar of each symbol as a trade with the day's volume and the close as bid and ask, and the
//    clock. Messages use the library's framing: SOH record symbol ',' subrecord STX basecode exchange delay
//    fields… day session ETX LF; prices in hundredths (base code '2').
//  - History (HTTP, http://127.0.0.1:<port>/historical/…): querylatestminutes.ashx (the bars, grouped by
//    "interval" minutes, as "symbol,yyyy-MM-dd HH:mm,open,high,low,close,volume"), querydaterange.ashx and
//    queryeoddaterange.ashx ("symbol,first bar,last bar"), queryevents.ashx (no events in the file: empty);
//    "start"/"end" (yyyyMMddHHmm) bound the bars; another user or password gets "ERROR: invalid login".
// Run: DdfServer.exe <bars.csv> <user> <password> [stream port, 8005] [history port, 8006]
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using IQFeedServer;

namespace DdfServer
{
    public sealed class DdfServer : IDisposable
    {
        private static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;
        private readonly List<PriceBar> _bars;
        private readonly string _user, _password;
        private readonly TcpListener _stream;
        private readonly HttpListener _history;
        private volatile bool _stopped;

        public DdfServer(string csvPath, string user, string password, int streamPort = 0, int historyPort = 0)
        {
            _bars = IQFeedServer.IQFeedServer.ReadBars(csvPath);
            _user = user;
            _password = password;
            _stream = new TcpListener(IPAddress.Loopback, streamPort);
            _stream.Start();
            if (historyPort == 0)
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                historyPort = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            HistoryPort = historyPort;
            _history = new HttpListener();
            _history.Prefixes.Add("http://127.0.0.1:" + historyPort + "/");
            _history.Start();
            new Thread(AcceptStream) { IsBackground = true }.Start();
            new Thread(AcceptHistory) { IsBackground = true }.Start();
        }

        public int StreamPort => ((IPEndPoint)_stream.LocalEndpoint).Port;

        public int HistoryPort { get; }

        private List<PriceBar> BarsOf(string symbol) =>
            _bars.Where(b => string.Equals(b.Symbol, symbol, StringComparison.OrdinalIgnoreCase)).ToList();

        private void AcceptStream()
        {
            while (!_stopped)
            {
                try
                {
                    var client = _stream.AcceptTcpClient();
                    new Thread(() => ServeStream(client)) { IsBackground = true }.Start();
                }
                catch (Exception) { return; }
            }
        }

        private void ServeStream(TcpClient client)
        {
            using (client)
            {
                var net = client.GetStream();
                var reader = new StreamReader(net, Encoding.ASCII);
                object sendLock = new object();
                Action<string> send = text =>
                {
                    var data = Encoding.ASCII.GetBytes(text);
                    lock (sendLock) net.Write(data, 0, data.Length);
                };
                var watched = new Dictionary<string, Feed>(StringComparer.OrdinalIgnoreCase);
                Timer timer = null;
                try
                {
                    send("DDF stand-in ready\n");
                    string line;
                    bool loggedIn = false;
                    while ((line = reader.ReadLine()) != null)
                    {
                        line = line.Trim();
                        if (line.StartsWith("login ", StringComparison.OrdinalIgnoreCase))
                        {
                            var words = line.Substring(6).Split(' ');
                            var credentials = words[0].Split(new[] { ':' }, 2);
                            var version = words.Skip(1).FirstOrDefault(w => w.StartsWith("version=")) ?? "version=4";
                            if (credentials.Length == 2 && credentials[0] == _user && credentials[1] == _password)
                            {
                                loggedIn = true;
                                send("+ Successful login " + version + "\n");
                            }
                            else
                            {
                                send("- Login failed\n");
                                return;
                            }
                        }
                        else if (loggedIn && line.StartsWith("stream listen", StringComparison.OrdinalIgnoreCase))
                        {
                            foreach (var entry in line.Substring(13).Split(','))
                            {
                                var symbol = entry.Split('=')[0].Trim().TrimStart('!', '@').ToUpperInvariant();
                                var bars = BarsOf(symbol);
                                if (symbol.Length == 0 || bars.Count == 0 || watched.ContainsKey(symbol))
                                    continue;
                                lock (watched) watched[symbol] = new Feed { Symbol = symbol, Bars = bars };
                                send(Refresh(symbol, bars[0]));
                            }
                            if (timer == null)
                                timer = new Timer(_ => Tick(watched, send), null, 500, 500);
                        }
                    }
                }
                catch (Exception) { }
                finally
                {
                    timer?.Dispose();
                }
            }
        }

        private sealed class Feed
        {
            public string Symbol;
            public List<PriceBar> Bars;
            public int Next;
            public long DayVolume;
        }

        private void Tick(Dictionary<string, Feed> watched, Action<string> send)
        {
            try
            {
                DateTime clock = DateTime.MinValue;
                lock (watched)
                {
                    foreach (var feed in watched.Values)
                    {
                        var bar = feed.Bars[Math.Min(feed.Next, feed.Bars.Count - 1)];
                        if (feed.Next > 0 && feed.Next < feed.Bars.Count && bar.Time.Date != feed.Bars[feed.Next - 1].Time.Date)
                            feed.DayVolume = 0;
                        if (feed.Next < feed.Bars.Count)
                        {
                            feed.DayVolume += bar.Volume;
                            feed.Next++;
                        }
                        send(Record('2', feed.Symbol, 'A', bar.Time,
                            Units(bar.Close), bar.Volume.ToString(Invariant), feed.DayVolume.ToString(Invariant),
                            Units(bar.Close), "1", Units(bar.Close), "1"));
                        if (bar.Time > clock)
                            clock = bar.Time;
                    }
                }
                if (clock != DateTime.MinValue)
                    send("\x01#" + clock.ToString("yyyyMMddHHmmss", Invariant) + "\x03\n");
            }
            catch (Exception) { }
        }

        private static string Units(double price) => ((long)Math.Round(price * 100)).ToString(Invariant);

        private static char DayCode(DateTime time)
        {
            int day = time.Day;
            return day <= 9 ? (char)('0' + day) : day == 10 ? '0' : (char)('A' + day - 11);
        }

        /// <summary>SOH record symbol ',' subrecord STX '2' 'Q' delay "00" fields (each ending ',') day session ETX LF.</summary>
        private static string Record(char record, string symbol, char subrecord, DateTime time, params string[] fields) =>
            "\x01" + record + symbol + "," + subrecord + "\x02" + "2Q" + "00" + string.Concat(fields.Select(f => f + ",")) +
            DayCode(time) + "0" + "\x03\n";

        private static string Refresh(string symbol, PriceBar bar) =>
            "%<QUOTE symbol=\"" + symbol + "\" basecode=\"2\" exchange=\"Q\" day=\"" + DayCode(bar.Time) + "\" permission=\"R\"" +
            " timestamp=\"" + bar.Time.ToString("yyyyMMddHHmmss", Invariant) + "\" bid=\"" + Units(bar.Open) + "\" bidsize=\"1\"" +
            " ask=\"" + Units(bar.Open) + "\" asksize=\"1\" flags=\" \"><SESSION id=\"combined\" day=\"" + DayCode(bar.Time) +
            "\" session=\"0\" timestamp=\"" + bar.Time.ToString("yyyyMMddHHmmss", Invariant) + "\" open=\"" + Units(bar.Open) +
            "\" high=\"" + Units(bar.Open) + "\" low=\"" + Units(bar.Open) + "\" last=\"" + Units(bar.Open) + "\" volume=\"0\"/>" +
            "<SESSION id=\"previous\" day=\"" + DayCode(bar.Time.AddDays(-1)) + "\" session=\"0\" last=\"" + Units(bar.Open) + "\"/></QUOTE>\n";

        private void AcceptHistory()
        {
            while (!_stopped)
            {
                HttpListenerContext context;
                try { context = _history.GetContext(); }
                catch (Exception) { return; }
                try
                {
                    var text = AnswerHistory(context.Request.Url);
                    var data = Encoding.ASCII.GetBytes(text);
                    context.Response.ContentType = "text/plain";
                    context.Response.ContentLength64 = data.Length;
                    context.Response.OutputStream.Write(data, 0, data.Length);
                }
                catch (Exception) { context.Response.StatusCode = 500; }
                finally { context.Response.Close(); }
            }
        }

        private string AnswerHistory(Uri url)
        {
            var query = url.Query.TrimStart('?').Split('&').Where(p => p.Length > 0)
                .Select(p => p.Split(new[] { '=' }, 2))
                .ToDictionary(p => p[0].ToLowerInvariant(), p => p.Length > 1 ? Uri.UnescapeDataString(p[1]) : "");
            string Get(string key) => query.TryGetValue(key, out var value) ? value : "";
            if (Get("username") != _user || Get("password") != _password)
                return "ERROR: invalid login\n";
            DateTime start = DateTime.MinValue, end = DateTime.MaxValue;
            if (Get("start").Length > 0) start = DateTime.ParseExact(Get("start"), "yyyyMMddHHmm", Invariant);
            if (Get("end").Length > 0) end = DateTime.ParseExact(Get("end"), "yyyyMMddHHmm", Invariant);
            var page = url.AbsolutePath.Substring(url.AbsolutePath.LastIndexOf('/') + 1).ToLowerInvariant();
            var answer = new StringBuilder();
            foreach (var symbol in Get("symbols").Split(',').Where(s => s.Length > 0))
            {
                var bars = BarsOf(symbol).Where(b => b.Time >= start && b.Time <= end).ToList();
                if (page == "querylatestminutes.ashx")
                {
                    int interval = Math.Max(1, Get("interval").Length > 0 ? int.Parse(Get("interval"), Invariant) : 1);
                    foreach (var group in bars.GroupBy(b => b.Time.Date.AddMinutes((int)(b.Time.TimeOfDay.TotalMinutes / interval) * interval)))
                    {
                        var g = group.ToList();
                        answer.AppendFormat(Invariant, "{0},{1:yyyy-MM-dd HH:mm},{2},{3},{4},{5},{6}\n", symbol.ToUpperInvariant(), group.Key,
                            g[0].Open, g.Max(b => b.High), g.Min(b => b.Low), g[g.Count - 1].Close, g.Sum(b => b.Volume));
                    }
                }
                else if ((page == "querydaterange.ashx" || page == "queryeoddaterange.ashx") && bars.Count > 0)
                    answer.AppendFormat(Invariant, "{0},{1:yyyy-MM-dd HH:mm},{2:yyyy-MM-dd HH:mm}\n", symbol.ToUpperInvariant(), bars[0].Time, bars[bars.Count - 1].Time);
                else if (page != "queryevents.ashx" && page != "querydaterange.ashx" && page != "queryeoddaterange.ashx")
                    return "ERROR: unknown query " + page + "\n";
            }
            return answer.ToString();
        }

        public void Dispose()
        {
            _stopped = true;
            _stream.Stop();
            _history.Close();
        }

        public static void Main(string[] args)
        {
            if (args.Length < 3)
            {
                Console.Error.WriteLine("Usage: DdfServer.exe <bars.csv> <user> <password> [stream port] [history port]");
                return;
            }
            int streamPort = args.Length > 3 ? int.Parse(args[3]) : 8005;
            int historyPort = args.Length > 4 ? int.Parse(args[4]) : 8006;
            using (var server = new DdfServer(args[0], args[1], args[2], streamPort, historyPort))
            {
                Console.WriteLine("DDF stand-in: stream on 127.0.0.1:{0}, history on http://127.0.0.1:{1}/", server.StreamPort, server.HistoryPort);
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
