// Stand-in for the market-data vendor's API server (131 Bloomberg), which can't be had here. It listens on
// 127.0.0.1 and answers the line protocol of the Blpapi stand-in (stubs/Blpapi/Blpapi.cs) from a CSV file of
// bars the user gives it (Symbol,Time,Open,High,Low,Close,Volume, read as the IQFeed stand-in reads it). A
// security is a symbol with its yellow key ("AAPL US Equity"): the first word is the file's symbol.
//  - "HELLO" answers SessionStarted; "OPEN //blp/refdata" or "//blp/mktdata" ServiceOpened, another service
//    ServiceOpenFailure.
//  - "REQ <id> HistoricalDataRequest securities=… startDate=yyyyMMdd endDate=yyyyMMdd periodicitySelection=DAILY
//    |WEEKLY|MONTHLY" answers a PARTIAL_RESPONSE per bar (date, PX_OPEN, PX_HIGH, PX_LOW, PX_LAST, VOLUME) and an
//    empty RESPONSE; "IntradayBarRequest security=… interval=<minutes> startDateTime=… endDateTime=…" the same
//    with time, open, high, low, close, volume. An unknown security gets a RESPONSE with securityError.
//  - "SUB <id> <security> <fields>": twice a second the symbol's next bar (the last one once all are read) as
//    SUBSCRIPTION_DATA MarketDataEvents with LAST_PRICE, BID, ASK (the close) and VOLUME (the day's so far); an
//    unknown security gets SUBSCRIPTION_STATUS SubscriptionFailure. "UNSUB <id>" stops it.
// Run: BloombergServer.exe <bars.csv> [port] (8194 by default, the desktop API's own).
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

namespace BloombergServer
{
    public sealed class BloombergServer : IDisposable
    {
        private static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;
        private readonly List<PriceBar> bars;
        private readonly TcpListener listener;

        public BloombergServer(string csvPath, int port = 0)
        {
            bars = IQFeedServer.IQFeedServer.ReadBars(csvPath);
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            new Thread(Accept) { IsBackground = true }.Start();
        }

        public int Port => ((IPEndPoint)listener.LocalEndpoint).Port;

        private List<PriceBar> BarsOf(string security)
        {
            var symbol = security.Split(' ')[0];
            return bars.Where(b => string.Equals(b.Symbol, symbol, StringComparison.OrdinalIgnoreCase)).ToList();
        }

        private void Accept()
        {
            try
            {
                while (true)
                {
                    var client = listener.AcceptTcpClient();
                    new Thread(() => Serve(client)) { IsBackground = true }.Start();
                }
            }
            catch (SocketException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
        }

        private sealed class Session
        {
            public StreamWriter Writer;
            public readonly Dictionary<string, Timer> Subscriptions = new Dictionary<string, Timer>();

            public void Send(string eventType, object correlationId, string messageType, params object[] values)
            {
                var line = string.Join("\t", new object[] { "MSG", eventType, correlationId, messageType }.Concat(values).Select(v => Convert.ToString(v, Invariant)));
                lock (Writer)
                    Writer.WriteLine(line);
            }
        }

        private void Serve(TcpClient client)
        {
            var session = new Session();
            try
            {
                using (client)
                {
                    var stream = client.GetStream();
                    var reader = new StreamReader(stream, Encoding.UTF8);
                    session.Writer = new StreamWriter(stream, new UTF8Encoding(false)) { NewLine = "\n", AutoFlush = true };
                    string line;
                    while ((line = reader.ReadLine()) != null)
                        Handle(session, line.Split('\t'));
                }
            }
            catch (IOException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
            lock (session.Subscriptions)
                foreach (var timer in session.Subscriptions.Values)
                    timer.Dispose();
        }

        private void Handle(Session session, string[] f)
        {
            switch (f[0])
            {
                case "HELLO":
                    session.Send("SESSION_STATUS", 0, "SessionStarted");
                    break;
                case "OPEN":
                    session.Send("SERVICE_STATUS", 0, f[1] == "//blp/refdata" || f[1] == "//blp/mktdata" ? "ServiceOpened" : "ServiceOpenFailure", "serviceName=" + f[1]);
                    break;
                case "REQ":
                    var values = f.Skip(3).Select(v => v.Split(new[] { '=' }, 2)).Where(v => v.Length == 2).ToLookup(v => v[0], v => v[1]);
                    AnswerHistory(session, f[1], f[2], values);
                    break;
                case "SUB":
                    Subscribe(session, f[1], f[2]);
                    break;
                case "UNSUB":
                    lock (session.Subscriptions)
                    {
                        Timer timer;
                        if (session.Subscriptions.TryGetValue(f[1], out timer))
                            timer.Dispose();
                        session.Subscriptions.Remove(f[1]);
                    }
                    break;
            }
        }

        private void AnswerHistory(Session session, string id, string operation, ILookup<string, string> values)
        {
            var intraday = operation == "IntradayBarRequest";
            var security = intraday ? values["security"].FirstOrDefault() : values["securities"].FirstOrDefault();
            var responseType = intraday ? "IntradayBarResponse" : "HistoricalDataResponse";
            var own = BarsOf(security ?? string.Empty);
            if (own.Count == 0)
            {
                session.Send("RESPONSE", id, responseType, "securityError=Unknown/Invalid security " + security);
                return;
            }
            DateTime start, end;
            string barSize;
            if (intraday)
            {
                start = DateTime.Parse(values["startDateTime"].First(), Invariant);
                end = DateTime.Parse(values["endDateTime"].First(), Invariant);
                barSize = values["interval"].First() + " mins";
            }
            else
            {
                start = DateTime.ParseExact(values["startDate"].First(), "yyyyMMdd", Invariant);
                end = DateTime.ParseExact(values["endDate"].First(), "yyyyMMdd", Invariant).AddDays(1);
                var periodicity = values["periodicitySelection"].FirstOrDefault();
                barSize = periodicity == "WEEKLY" ? "1 week" : periodicity == "MONTHLY" ? "1 month" : "1 day";
            }
            var bucket = IBGatewayServer.IBGatewayServer.GetBucket(barSize);
            foreach (var group in own.Where(b => b.Time >= start && b.Time < end).GroupBy(b => bucket(b.Time)))
            {
                var open = group.First().Open;
                var high = group.Max(b => b.High);
                var low = group.Min(b => b.Low);
                var close = group.Last().Close;
                var volume = group.Sum(b => b.Volume);
                if (intraday)
                    session.Send("PARTIAL_RESPONSE", id, responseType, "time=" + group.Key.ToString("yyyy-MM-ddTHH:mm:ss", Invariant),
                        "open=" + open.ToString(Invariant), "high=" + high.ToString(Invariant), "low=" + low.ToString(Invariant), "close=" + close.ToString(Invariant), "volume=" + volume);
                else
                    session.Send("PARTIAL_RESPONSE", id, responseType, "security=" + security, "date=" + group.Key.ToString("yyyy-MM-dd", Invariant),
                        "PX_OPEN=" + open.ToString(Invariant), "PX_HIGH=" + high.ToString(Invariant), "PX_LOW=" + low.ToString(Invariant), "PX_LAST=" + close.ToString(Invariant), "VOLUME=" + volume);
            }
            session.Send("RESPONSE", id, responseType);
        }

        private void Subscribe(Session session, string id, string security)
        {
            var own = BarsOf(security);
            if (own.Count == 0)
            {
                session.Send("SUBSCRIPTION_STATUS", id, "SubscriptionFailure", "reason=Unknown/Invalid security " + security);
                return;
            }
            session.Send("SUBSCRIPTION_STATUS", id, "SubscriptionStarted");
            var next = 0;
            var timer = new Timer(state =>
            {
                var bar = own[Math.Min(next++, own.Count - 1)];
                var dayVolume = own.Where(b => b.Time.Date == bar.Time.Date && b.Time <= bar.Time).Sum(b => b.Volume);
                var close = bar.Close.ToString(Invariant);
                try
                {
                    session.Send("SUBSCRIPTION_DATA", id, "MarketDataEvents", "LAST_PRICE=" + close, "BID=" + close, "ASK=" + close, "VOLUME=" + dayVolume);
                }
                catch (IOException)
                {
                }
                catch (ObjectDisposedException)
                {
                }
            }, null, 0, 500);
            lock (session.Subscriptions)
                session.Subscriptions[id] = timer;
        }

        public void Dispose()
        {
            listener.Stop();
        }

        public static void Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: BloombergServer.exe <bars.csv> [port]");
                Environment.Exit(2);
            }
            var port = args.Length > 1 ? int.Parse(args[1], Invariant) : 8194;
            using (var server = new BloombergServer(args[0], port))
            {
                Console.WriteLine("API server stand-in on 127.0.0.1:{0}, bars from {1}", server.Port, args[0]);
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
