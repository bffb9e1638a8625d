// Stand-in for the local market-data client's ports (057 IQFeed), which can't be had here. It listens on
// 127.0.0.1 on a Level 1 port and a history lookup port and answers the client's line protocol (lines end
// with CR LF) from a CSV file of bars the user gives it, one bar a row: Symbol,Time,Open,High,Low,Close,
// Volume (time as yyyy-MM-dd HH:mm[:ss]; a header row is skipped).
//  - Level 1: "S,SERVER CONNECTED" on connect. "S,SELECT UPDATE FIELDS,<name>,…" answers
//    "S,CURRENT UPDATE FIELDNAMES,Symbol,<name>,…". "w<symbol>" watches a symbol ("n,<symbol>" when the file
//    has none of it); twice a second each watched symbol gets its next bar of the file (the last one once
//    all are read) as "Q,<symbol>,<fields>": Most Recent Trade, Bid and Ask are the close, Most Recent Trade
//    Size the bar's volume, Total Volume the day's volume so far, Open/High/Low/Close the day's. "r<symbol>"
//    stops it.
//  - Lookup: "HIT,<symbol>,<seconds>,<yyyyMMdd HHmmss>,<yyyyMMdd HHmmss>,…,<id>,…" answers the bars grouped
//    into intervals of that many seconds, "<id>,<yyyy-MM-dd HH:mm:ss>,High,Low,Open,Close,TotalVolume,
//    PeriodVolume,0,"; "HDT,<symbol>,<yyyyMMdd>,<yyyyMMdd>,,,<id>" the days, "<id>,<yyyy-MM-dd>
//    00:00:00,High,Low,Open,Close,Volume,0,"; "HWX"/"HMX,<symbol>,<count>,,<id>" the last count weeks or
//    months in the same form. Each answer ends with "<id>,!ENDMSG!,"; an unknown symbol gets
//    "<id>,E,Invalid symbol.," first.
//  - Level 2: "w<symbol>" watches a symbol's book ("n,<symbol>" when the file has none of it); twice a second it
//    gets its next bar as one market maker's "Z,<symbol>,MD01,<bid>,<ask>,<bid size>,<ask size>,<time>,": bid
//    and ask the close, both sizes the bar's volume. "r<symbol>" stops it.
// Run: IQFeedServer.exe <bars.csv> [level1 port] [lookup port] [level2 port] (5009, 9100 and 9200 by default, the
// client's own).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace IQFeedServer
{
    public sealed class PriceBar
    {
        public string Symbol;
        public DateTime Time;
        public double Open, High, Low, Close;
        public long Volume;
    }

    public sealed class IQFeedServer : IDisposable
    {
        private static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;
        private readonly List<PriceBar> _bars;
        private readonly TcpListener _level1;
        private readonly TcpListener _lookup;
        private readonly TcpListener _level2;

        public IQFeedServer(string csvPath, int level1Port = 0, int lookupPort = 0, int level2Port = 0)
        {
            _bars = ReadBars(csvPath);
            _level1 = new TcpListener(IPAddress.Loopback, level1Port);
            _lookup = new TcpListener(IPAddress.Loopback, lookupPort);
            _level1.Start();
            _lookup.Start();
            _level2 = new TcpListener(IPAddress.Loopback, level2Port);
            _level2.Start();
            new Thread(() => Accept(_level2, ServeLevel2)) { IsBackground = true }.Start();
            new Thread(() => Accept(_level1, ServeLevel1)) { IsBackground = true }.Start();
            new Thread(() => Accept(_lookup, ServeLookup)) { IsBackground = true }.Start();
        }

        public int Level1Port => ((IPEndPoint)_level1.LocalEndpoint).Port;

        public int LookupPort => ((IPEndPoint)_lookup.LocalEndpoint).Port;

        public int Level2Port => ((IPEndPoint)_level2.LocalEndpoint).Port;

        public static List<PriceBar> ReadBars(string csvPath)
        {
            var bars = new List<PriceBar>();
            foreach (var line in File.ReadAllLines(csvPath))
            {
                var f = line.Split(',').Select(s => s.Trim()).ToArray();
                DateTime time;
                if (f.Length < 7 || !DateTime.TryParse(f[1], Invariant, DateTimeStyles.None, out time))
                    continue;
                bars.Add(new PriceBar
                {
                    Symbol = f[0], Time = time,
                    Open = double.Parse(f[2], Invariant), High = double.Parse(f[3], Invariant),
                    Low = double.Parse(f[4], Invariant), Close = double.Parse(f[5], Invariant),
                    Volume = long.Parse(f[6], Invariant),
                });
            }
            return bars.OrderBy(b => b.Time).ToList();
        }

        private List<PriceBar> BarsOf(string symbol)
        {
            return _bars.Where(b => string.Equals(b.Symbol, symbol, StringComparison.OrdinalIgnoreCase)).ToList();
        }

        private static void Accept(TcpListener listener, Action<TcpClient> serve)
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = listener.AcceptTcpClient();
                }
                catch (Exception)
                {
                    return;
                }
                new Thread(() =>
                {
                    try
                    {
                        using (client)
                            serve(client);
                    }
                    catch (IOException)
                    {
                    }
                    catch (ObjectDisposedException)
                    {
                    }
                }) { IsBackground = true }.Start();
            }
        }

        private void ServeLevel1(TcpClient client)
        {
            var stream = client.GetStream();
            var writer = new StreamWriter(stream, Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true };
            var reader = new StreamReader(stream, Encoding.ASCII);
            var fields = new[] { "Most Recent Trade", "Most Recent Trade Size", "Most Recent Trade Time", "Bid", "Ask", "Total Volume" };
            var watched = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
            writer.WriteLine("S,SERVER CONNECTED");
            var timer = new Timer(_ =>
            {
                lock (writer)
                    foreach (var symbol in watched.Keys.ToList())
                        writer.WriteLine(QuoteLine(symbol, watched[symbol]++, fields));
            }, null, 500, 500);
            using (timer)
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    lock (writer)
                    {
                        if (line.StartsWith("S,SELECT UPDATE FIELDS,", StringComparison.Ordinal))
                        {
                            fields = line.Substring("S,SELECT UPDATE FIELDS,".Length).Split(',');
                            writer.WriteLine("S,CURRENT UPDATE FIELDNAMES,Symbol," + string.Join(",", fields));
                        }
                        else if (line.StartsWith("w", StringComparison.Ordinal))
                        {
                            var symbol = line.Substring(1).Trim();
                            if (BarsOf(symbol).Count == 0)
                                writer.WriteLine("n," + symbol);
                            else if (!watched.ContainsKey(symbol))
                                watched[symbol] = 0;
                        }
                        else if (line.StartsWith("r", StringComparison.Ordinal))
                            watched.Remove(line.Substring(1).Trim());
                        else
                            writer.WriteLine("E,!SYNTAX_ERROR!,");
                    }
                }
            }
        }

        private void ServeLevel2(TcpClient client)
        {
            var stream = client.GetStream();
            var writer = new StreamWriter(stream, Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true };
            var reader = new StreamReader(stream, Encoding.ASCII);
            var watched = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
            var timer = new Timer(_ =>
            {
                lock (writer)
                    foreach (var symbol in watched.Keys.ToList())
                    {
                        var bars = BarsOf(symbol);
                        var bar = bars[Math.Min(watched[symbol]++, bars.Count - 1)];
                        writer.WriteLine(string.Format(Invariant, "Z,{0},MD01,{1},{1},{2},{2},{3:HH:mm:ss},", bar.Symbol, bar.Close, bar.Volume, bar.Time));
                    }
            }, null, 500, 500);
            using (timer)
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                    lock (writer)
                    {
                        var symbol = line.Substring(Math.Min(1, line.Length)).Trim();
                        if (line.StartsWith("w", StringComparison.Ordinal) && BarsOf(symbol).Count == 0)
                            writer.WriteLine("n," + symbol);
                        else if (line.StartsWith("w", StringComparison.Ordinal))
                            watched[symbol] = watched.ContainsKey(symbol) ? watched[symbol] : 0;
                        else if (line.StartsWith("r", StringComparison.Ordinal))
                            watched.Remove(symbol);
                        else
                            writer.WriteLine("E,!SYNTAX_ERROR!,");
                    }
            }
        }

        /// <summary>The symbol's next bar as a Q message with the selected fields.</summary>
        private string QuoteLine(string symbol, int index, IEnumerable<string> fields)
        {
            var bars = BarsOf(symbol);
            var bar = bars[Math.Min(index, bars.Count - 1)];
            var day = bars.Take(Math.Min(index, bars.Count - 1) + 1).Where(b => b.Time.Date == bar.Time.Date).ToList();
            var values = fields.Select(name =>
            {
                switch (name)
                {
                    case "Most Recent Trade": case "Bid": case "Ask": case "Close": return bar.Close.ToString(Invariant);
                    case "Most Recent Trade Size": return bar.Volume.ToString(Invariant);
                    case "Most Recent Trade Time": return bar.Time.ToString("HH:mm:ss.ffffff", Invariant);
                    case "Most Recent Trade Date": return bar.Time.ToString("MM/dd/yyyy", Invariant);
                    case "Total Volume": return day.Sum(b => b.Volume).ToString(Invariant);
                    case "Open": return day[0].Open.ToString(Invariant);
                    case "High": return day.Max(b => b.High).ToString(Invariant);
                    case "Low": return day.Min(b => b.Low).ToString(Invariant);
                    default: return "";
                }
            });
            return "Q," + bar.Symbol + "," + string.Join(",", values) + ",";
        }

        private void ServeLookup(TcpClient client)
        {
            var stream = client.GetStream();
            var writer = new StreamWriter(stream, Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true };
            var reader = new StreamReader(stream, Encoding.ASCII);
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                var f = line.Split(',');
                string id;
                IEnumerable<PriceBar> bars;
                switch (f[0])
                {
                    case "HIT":
                        id = f[9];
                        var seconds = int.Parse(f[2], Invariant);
                        var begin = DateTime.ParseExact(f[3], "yyyyMMdd HHmmss", Invariant);
                        var end = DateTime.ParseExact(f[4], "yyyyMMdd HHmmss", Invariant);
                        bars = Group(BarsOf(f[1]).Where(b => b.Time >= begin && b.Time <= end),
                            t => t.Date.AddSeconds(Math.Floor(t.TimeOfDay.TotalSeconds / seconds) * seconds));
                        break;
                    case "HDT":
                        id = f[6];
                        var from = DateTime.ParseExact(f[2], "yyyyMMdd", Invariant);
                        var to = DateTime.ParseExact(f[3], "yyyyMMdd", Invariant);
                        bars = Group(BarsOf(f[1]).Where(b => b.Time.Date >= from && b.Time.Date <= to), t => t.Date);
                        break;
                    case "HWX":
                    case "HMX":
                        id = f[4];
                        Func<DateTime, DateTime> period = f[0] == "HWX"
                            ? (Func<DateTime, DateTime>)(t => t.Date.AddDays(-(((int)t.DayOfWeek + 6) % 7)))
                            : t => new DateTime(t.Year, t.Month, 1);
                        var grouped = Group(BarsOf(f[1]), period).ToList();
                        bars = grouped.Skip(Math.Max(0, grouped.Count - int.Parse(f[2], Invariant)));
                        break;
                    default:
                        writer.WriteLine("E,!SYNTAX_ERROR!,");
                        continue;
                }
                if (BarsOf(f[1]).Count == 0)
                    writer.WriteLine(id + ",E,Invalid symbol.,");
                foreach (var bar in bars)
                    writer.WriteLine(f[0] == "HIT"
                        ? string.Format(Invariant, "{0},{1:yyyy-MM-dd HH:mm:ss},{2},{3},{4},{5},{6},{6},0,", id, bar.Time, bar.High, bar.Low, bar.Open, bar.Close, bar.Volume)
                        : string.Format(Invariant, "{0},{1:yyyy-MM-dd} 00:00:00,{2},{3},{4},{5},{6},0,", id, bar.Time, bar.High, bar.Low, bar.Open, bar.Close, bar.Volume));
                writer.WriteLine(id + ",!ENDMSG!,");
            }
        }

        /// <summary>Bars grouped by the period their time falls in, each group stamped with its period.</summary>
        private static IEnumerable<PriceBar> Group(IEnumerable<PriceBar> bars, Func<DateTime, DateTime> period)
        {
            return bars.GroupBy(b => period(b.Time)).Select(g => new PriceBar
            {
                Symbol = g.First().Symbol, Time = g.Key, Open = g.First().Open, High = g.Max(b => b.High),
                Low = g.Min(b => b.Low), Close = g.Last().Close, Volume = g.Sum(b => b.Volume),
            });
        }

        public void Dispose()
        {
            _level1.Stop();
            _lookup.Stop();
            _level2.Stop();
        }

        public static void Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.WriteLine("Usage: IQFeedServer.exe <bars.csv> [level1 port] [lookup port] [level2 port]");
                return;
            }
            using (var server = new IQFeedServer(args[0], args.Length > 1 ? int.Parse(args[1], Invariant) : 5009, args.Length > 2 ? int.Parse(args[2], Invariant) : 9100,
                args.Length > 3 ? int.Parse(args[3], Invariant) : 9200))
            {
                Console.WriteLine("Answering on 127.0.0.1: Level 1 port " + server.Level1Port + ", lookup port " + server.LookupPort + ", Level 2 port " + server.Level2Port + " (Ctrl+C stops)");
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
