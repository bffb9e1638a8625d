// Stand-in for the broker's TWS / IB Gateway API port (079 Interactive Brokers), which can't be had here. It
// listens on 127.0.0.1 and answers the line protocol of the IBApi stand-in (stubs/IBApi/EClientSocket.cs: one
// line a request or answer, fields separated by tabs) from a CSV file of bars the user gives it, one bar a
// row: Symbol,Time,Open,High,Low,Close,Volume (time as yyyy-MM-dd HH:mm[:ss]; a header row is skipped), read
// as the IQFeed stand-in reads it.
//  - "API <clientId>" answers "NEXTID 1" and "ACCOUNTS DU1000001" (a paper account); "TIME" the clock.
//  - "HIST <reqId> <symbol> … <end yyyyMMdd HH:mm:ss> <duration N S|D|W|M|Y> <bar size N secs|min(s)|hour(s)
//    |day|week|month> …" answers the file's bars of that span grouped to the bar size, "BAR <reqId> <time>
//    open high low close volume" (time "yyyyMMdd  HH:mm:ss", days and longer "yyyyMMdd"), then "HISTEND <reqId>
//    <start> <end>"; an unknown symbol gets "ERROR <reqId> 200 …", an unknown bar size "ERROR <reqId> 321 …".
//  - "MKT <reqId> <symbol> …": twice a second the symbol's next bar of the file (the last one once all are
//    read) as "PRICE <reqId> 1|2|4 <close>" (bid, ask, last) and "SIZE <reqId> 8 <day volume>"; "CANCELMKT".
//  - "CONTRACT <reqId> <symbol> …" answers "DETAILS <reqId> conId symbol secType exchange currency 0.01" and
//    "DETAILSEND <reqId>".
//  - The trading server is a plain stand-in: "ORDER <id> …" is taken ("STATUS <id> Submitted 0 <qty> 0 <permId>")
//    and never filled; "CANCEL <id>" cancels it. Account, position, open-order and execution requests get
//    their end message with no rows.
// Run: IBGatewayServer.exe <bars.csv> [port] (7497 by default, the paper-trading API port).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using IQFeedServer;

namespace IBGatewayServer
{
    public sealed class IBGatewayServer : LineServer
    {
        private static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;
        private readonly List<PriceBar> bars;
        private int nextPermId = 1000;

        public IBGatewayServer(string csvPath, int port = 0)
            : base(port)
        {
            bars = IQFeedServer.IQFeedServer.ReadBars(csvPath);
            Start();
        }

        private List<PriceBar> BarsOf(string symbol)
        {
            return bars.Where(b => string.Equals(b.Symbol, symbol, StringComparison.OrdinalIgnoreCase)).ToList();
        }

        protected override void Handle(LineSession session, string[] f)
        {
            switch (f[0])
            {
                case "API":
                    session.Send("NEXTID", 1);
                    session.Send("ACCOUNTS", "DU1000001");
                    break;
                case "TIME":
                    session.Send("TIME", DateTimeOffset.UtcNow.ToUnixTimeSeconds());
                    break;
                case "HIST":
                    AnswerHistory(session, int.Parse(f[1], Invariant), f[2], f[6], f[7], f[8]);
                    break;
                case "MKT":
                    StartQuotes(session, f[1], f[2]);
                    break;
                case "CANCELMKT":
                    session.Stop(f[1]);
                    break;
                case "CONTRACT":
                    if (BarsOf(f[2]).Count == 0)
                    {
                        session.Send("ERROR", f[1], 200, "No security definition has been found for the request");
                        break;
                    }
                    var conId = bars.Select(b => b.Symbol.ToUpperInvariant()).Distinct().ToList().IndexOf(f[2].ToUpperInvariant()) + 1;
                    session.Send("DETAILS", f[1], conId, f[2].ToUpperInvariant(), f[3], f[4], f[5], 0.01);
                    session.Send("DETAILSEND", f[1]);
                    break;
                case "ORDER":
                    session.Send("STATUS", f[1], "Submitted", 0, f[7], 0, Interlocked.Increment(ref nextPermId));
                    break;
                case "CANCEL":
                    session.Send("STATUS", f[1], "Cancelled", 0, 0, 0, 0);
                    break;
                case "reqAccountSummary":
                    session.Send("SUMMARYEND", f[1]);
                    break;
                case "reqPositions":
                    session.Send("POSEND");
                    break;
                case "reqAllOpenOrders":
                    session.Send("OPENEND");
                    break;
                case "reqExecutions":
                    session.Send("EXECEND", f[1]);
                    break;
            }
        }

        /// <summary>The span back from the end: "N S", "N D", "N W", "N M" or "N Y".</summary>
        private static DateTime GetStart(DateTime end, string duration)
        {
            var parts = duration.Split(' ');
            var count = int.Parse(parts[0], Invariant);
            switch (parts[1])
            {
                case "S": return end.AddSeconds(-count);
                case "W": return end.AddDays(-7 * count);
                case "M": return end.AddMonths(-count);
                case "Y": return end.AddYears(-count);
                default: return end.AddDays(-count);
            }
        }

        /// <summary>The start of the bar a time falls in; null for a bar size the API doesn't know.</summary>
        public static Func<DateTime, DateTime> GetBucket(string barSize)
        {
            var parts = barSize.Split(' ');
            int count;
            if (parts.Length != 2 || !int.TryParse(parts[0], NumberStyles.Integer, Invariant, out count) || count <= 0)
                return null;
            Func<long, Func<DateTime, DateTime>> seconds = s => t => new DateTime(t.Ticks - t.Ticks % (s * TimeSpan.TicksPerSecond));
            switch (parts[1])
            {
                case "secs": return seconds(count);
                case "min":
                case "mins": return seconds(count * 60L);
                case "hour":
                case "hours": return seconds(count * 3600L);
                case "day": return t => t.Date;
                case "week": return t => t.Date.AddDays(-(((int)t.DayOfWeek + 6) % 7));
                case "month": return t => new DateTime(t.Year, t.Month, 1);
                default: return null;
            }
        }

        private void AnswerHistory(LineSession session, int reqId, string symbol, string endText, string duration, string barSize)
        {
            var own = BarsOf(symbol);
            if (own.Count == 0)
            {
                session.Send("ERROR", reqId, 200, "No security definition has been found for the request");
                return;
            }
            var bucket = GetBucket(barSize);
            if (bucket == null)
            {
                session.Send("ERROR", reqId, 321, "Error validating request: invalid bar size " + barSize);
                return;
            }
            var end = DateTime.ParseExact(endText, "yyyyMMdd HH:mm:ss", Invariant);
            var start = GetStart(end, duration);
            var daily = barSize.EndsWith("day") || barSize.EndsWith("week") || barSize.EndsWith("month");
            foreach (var group in own.Where(b => b.Time >= start && b.Time < end).GroupBy(b => bucket(b.Time)))
            {
                var time = group.Key.ToString(daily ? "yyyyMMdd" : "yyyyMMdd  HH:mm:ss", Invariant);
                session.Send("BAR", reqId, time, group.First().Open, group.Max(b => b.High), group.Min(b => b.Low), group.Last().Close, group.Sum(b => b.Volume));
            }
            session.Send("HISTEND", reqId, start.ToString("yyyyMMdd HH:mm:ss", Invariant), endText);
        }

        private void StartQuotes(LineSession session, string reqId, string symbol)
        {
            var own = BarsOf(symbol);
            if (own.Count == 0)
            {
                session.Send("ERROR", reqId, 200, "No security definition has been found for the request");
                return;
            }
            var next = 0;
            session.Repeat(reqId, () =>
            {
                var bar = own[Math.Min(next++, own.Count - 1)];
                var dayVolume = own.Where(b => b.Time.Date == bar.Time.Date && b.Time <= bar.Time).Sum(b => b.Volume);
                session.Send("PRICE", reqId, 1, bar.Close);
                session.Send("PRICE", reqId, 2, bar.Close);
                session.Send("SIZE", reqId, 8, dayVolume);
                session.Send("PRICE", reqId, 4, bar.Close);
            });
        }

        public static void Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: IBGatewayServer.exe <bars.csv> [port]");
                Environment.Exit(2);
            }
            var port = args.Length > 1 ? int.Parse(args[1], Invariant) : 7497;
            using (var server = new IBGatewayServer(args[0], port))
            {
                Console.WriteLine("Gateway stand-in on 127.0.0.1:{0}, bars from {1}", server.Port, args[0]);
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
