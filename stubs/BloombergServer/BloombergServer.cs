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
using System.Linq;
using System.Threading;
using IBGatewayServer;
using IQFeedServer;

namespace BloombergServer
{
    public sealed class BloombergServer : LineServer
    {
        private static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;
        private readonly List<PriceBar> bars;

        public BloombergServer(string csvPath, int port = 0)
            : base(port)
        {
            bars = IQFeedServer.IQFeedServer.ReadBars(csvPath);
            Start();
        }

        private List<PriceBar> BarsOf(string security)
        {
            var symbol = security.Split(' ')[0];
            return bars.Where(b => string.Equals(b.Symbol, symbol, StringComparison.OrdinalIgnoreCase)).ToList();
        }

        /// <summary>An answer: "MSG", the event type, the correlation id, the message type and its name=value pairs.</summary>
        private static void Send(LineSession session, string eventType, object correlationId, string messageType, params object[] values)
        {
            session.Send(new object[] { "MSG", eventType, correlationId, messageType }.Concat(values).ToArray());
        }

        protected override void Handle(LineSession session, string[] f)
        {
            switch (f[0])
            {
                case "HELLO":
                    Send(session, "SESSION_STATUS", 0, "SessionStarted");
                    break;
                case "OPEN":
                    Send(session, "SERVICE_STATUS", 0, f[1] == "//blp/refdata" || f[1] == "//blp/mktdata" ? "ServiceOpened" : "ServiceOpenFailure", "serviceName=" + f[1]);
                    break;
                case "REQ":
                    var values = f.Skip(3).Select(v => v.Split(new[] { '=' }, 2)).Where(v => v.Length == 2).ToLookup(v => v[0], v => v[1]);
                    AnswerHistory(session, f[1], f[2], values);
                    break;
                case "SUB":
                    Subscribe(session, f[1], f[2]);
                    break;
                case "UNSUB":
                    session.Stop(f[1]);
                    break;
            }
        }

        private void AnswerHistory(LineSession session, string id, string operation, ILookup<string, string> values)
        {
            var intraday = operation == "IntradayBarRequest";
            var security = intraday ? values["security"].FirstOrDefault() : values["securities"].FirstOrDefault();
            var responseType = intraday ? "IntradayBarResponse" : "HistoricalDataResponse";
            var own = BarsOf(security ?? string.Empty);
            if (own.Count == 0)
            {
                Send(session, "RESPONSE", id, responseType, "securityError=Unknown/Invalid security " + security);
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
                    Send(session, "PARTIAL_RESPONSE", id, responseType, "time=" + group.Key.ToString("yyyy-MM-ddTHH:mm:ss", Invariant),
                        "open=" + open.ToString(Invariant), "high=" + high.ToString(Invariant), "low=" + low.ToString(Invariant), "close=" + close.ToString(Invariant), "volume=" + volume);
                else
                    Send(session, "PARTIAL_RESPONSE", id, responseType, "security=" + security, "date=" + group.Key.ToString("yyyy-MM-dd", Invariant),
                        "PX_OPEN=" + open.ToString(Invariant), "PX_HIGH=" + high.ToString(Invariant), "PX_LOW=" + low.ToString(Invariant), "PX_LAST=" + close.ToString(Invariant), "VOLUME=" + volume);
            }
            Send(session, "RESPONSE", id, responseType);
        }

        private void Subscribe(LineSession session, string id, string security)
        {
            var own = BarsOf(security);
            if (own.Count == 0)
            {
                Send(session, "SUBSCRIPTION_STATUS", id, "SubscriptionFailure", "reason=Unknown/Invalid security " + security);
                return;
            }
            Send(session, "SUBSCRIPTION_STATUS", id, "SubscriptionStarted");
            var next = 0;
            session.Repeat(id, () =>
            {
                var bar = own[Math.Min(next++, own.Count - 1)];
                var dayVolume = own.Where(b => b.Time.Date == bar.Time.Date && b.Time <= bar.Time).Sum(b => b.Volume);
                var close = bar.Close.ToString(Invariant);
                Send(session, "SUBSCRIPTION_DATA", id, "MarketDataEvents", "LAST_PRICE=" + close, "BID=" + close, "ASK=" + close, "VOLUME=" + dayVolume);
            });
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
