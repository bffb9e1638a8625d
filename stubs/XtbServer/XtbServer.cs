// Stand-in for the broker's trading server (075 XTB), which can't be reached here. It listens on 127.0.0.1
// and answers one line of JSON per command line {"command": name, "arguments": {...}} from a CSV file of bars
// the user gives it, one bar a row: Symbol,Time,Open,High,Low,Close,Volume (time as yyyy-MM-dd[ HH:mm[:ss]];
// a header row is skipped). Times are sent as milliseconds since 1970, the file's times taken as UTC.
//  - "login" {userId, password}: {"status": true, "streamSessionId": ...} for the credentials it was started
//    with, else {"status": false, "errorCode": "BE005", "errorDescr": "Invalid login or password"}. Every other
//    command before a login gets "BE103".
//  - "getChartRangeRequest" {info: {symbol, period (minutes), start, end}}: the file's bars in [start, end]
//    grouped into periods of that many minutes (days, weeks from Monday, months for 1440, 10080, 43200):
//    {"status": true, "returnData": {"rateInfos": [{ctm, open, high, low, close, vol}, ...]}}; an unknown
//    symbol gets "BE4".
//  - "getTickPrices" {symbols: [...]}: for each known symbol its next bar of the file (the last once all are
//    read) as {"symbol", "ask", "bid", "high", "low", "timestamp", "volume"}, ask and bid being its close.
//  - "tradeTransaction" {tradeTransInfo: {cmd, type, symbol, order, ...}}: type 0 opens an order (numbered 1, 2,
//    ... and never filled) and answers {"returnData": {"order": n}}; types 3 and 4 change and delete an open
//    order; an unknown symbol gets "BE4", an unknown order "BE9".
//  - "ping": {"status": true}.
// Run: XtbServer.exe <bars.csv> <user> <password> [port] (5124 by default, the demo server's setting).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Newtonsoft.Json.Linq;

namespace XtbServer
{
    public sealed class PriceBar
    {
        public string Symbol;
        public DateTime Time;
        public double Open, High, Low, Close;
        public long Volume;
    }

    public sealed class XtbServer : IDisposable
    {
        private static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;
        private readonly List<PriceBar> _bars;
        private readonly string _user;
        private readonly string _password;
        private readonly TcpListener _listener;
        private readonly HashSet<long> _orders = new HashSet<long>();
        private long _lastOrder;

        public XtbServer(string csvPath, string user, string password, int port = 0)
        {
            _bars = ReadBars(csvPath);
            _user = user;
            _password = password;
            _listener = new TcpListener(IPAddress.Loopback, port);
            _listener.Start();
            new Thread(Accept) { IsBackground = true }.Start();
        }

        public int Port => ((IPEndPoint)_listener.LocalEndpoint).Port;

        private static List<PriceBar> ReadBars(string csvPath)
        {
            var bars = new List<PriceBar>();
            foreach (var line in File.ReadAllLines(csvPath))
            {
                var f = line.Split(',').Select(s => s.Trim()).ToArray();
                DateTime time;
                if (f.Length < 7 || !DateTime.TryParse(f[1], Invariant, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal, out time))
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

        private static long ToMilliseconds(DateTime time)
        {
            return (long)(time - new DateTime(1970, 1, 1)).TotalMilliseconds;
        }

        private void Accept()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = _listener.AcceptTcpClient();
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
                            Serve(client);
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

        private void Serve(TcpClient client)
        {
            var reader = new StreamReader(client.GetStream(), Encoding.UTF8);
            var writer = new StreamWriter(client.GetStream(), new UTF8Encoding(false)) { AutoFlush = true };
            var loggedIn = false;
            var next = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                JObject answer;
                try
                {
                    var command = JObject.Parse(line);
                    var arguments = command["arguments"] as JObject ?? new JObject();
                    var name = (string)command["command"];
                    if (name == "login")
                    {
                        loggedIn = (string)arguments["userId"] == _user && (string)arguments["password"] == _password;
                        answer = loggedIn ? new JObject { ["status"] = true, ["streamSessionId"] = Guid.NewGuid().ToString("N") } : Error("BE005", "Invalid login or password");
                    }
                    else if (!loggedIn)
                        answer = Error("BE103", "User is not logged");
                    else if (name == "getChartRangeRequest")
                        answer = ChartRange((JObject)arguments["info"]);
                    else if (name == "getTickPrices")
                        answer = TickPrices(arguments["symbols"].Select(s => (string)s), next);
                    else if (name == "tradeTransaction")
                        answer = TradeTransaction((JObject)arguments["tradeTransInfo"]);
                    else if (name == "ping")
                        answer = new JObject { ["status"] = true };
                    else
                        answer = Error("EX007", "Unknown command " + name);
                }
                catch (Exception e)
                {
                    answer = Error("EX000", e.Message);
                }
                writer.WriteLine(answer.ToString(Newtonsoft.Json.Formatting.None));
            }
        }

        private static JObject Error(string code, string description)
        {
            return new JObject { ["status"] = false, ["errorCode"] = code, ["errorDescr"] = description };
        }

        private JObject ChartRange(JObject info)
        {
            var symbol = (string)info["symbol"];
            var bars = BarsOf(symbol);
            if (bars.Count == 0)
                return Error("BE4", "Symbol does not exist for given account: " + symbol);
            var minutes = (long)info["period"];
            long start = (long)info["start"], end = (long)info["end"];
            Func<DateTime, DateTime> period;
            if (minutes == 43200)
                period = t => new DateTime(t.Year, t.Month, 1);
            else if (minutes == 10080)
                period = t => t.Date.AddDays(-(((int)t.DayOfWeek + 6) % 7));
            else
                period = t => new DateTime(t.Ticks - t.Ticks % TimeSpan.FromMinutes(minutes).Ticks);
            var rates = bars.Where(b => ToMilliseconds(b.Time) >= start && ToMilliseconds(b.Time) <= end)
                .GroupBy(b => period(b.Time))
                .Select(g => new JObject
                {
                    ["ctm"] = ToMilliseconds(g.Key), ["open"] = g.First().Open, ["high"] = g.Max(b => b.High),
                    ["low"] = g.Min(b => b.Low), ["close"] = g.Last().Close, ["vol"] = g.Sum(b => b.Volume),
                });
            return new JObject { ["status"] = true, ["returnData"] = new JObject { ["rateInfos"] = new JArray(rates) } };
        }

        private JObject TradeTransaction(JObject info)
        {
            var type = (int)info["type"];
            var order = (long)info["order"];
            lock (_orders)
            {
                if (type == 0)
                {
                    if (BarsOf((string)info["symbol"]).Count == 0)
                        return Error("BE4", "Symbol does not exist for given account: " + (string)info["symbol"]);
                    _orders.Add(order = ++_lastOrder);
                }
                else if (!_orders.Contains(order) || type == 4 && !_orders.Remove(order))
                    return Error("BE9", "Order not found: " + order);
            }
            return new JObject { ["status"] = true, ["returnData"] = new JObject { ["order"] = order } };
        }

        private JObject TickPrices(IEnumerable<string> symbols, Dictionary<string, int> next)
        {
            var quotations = new JArray();
            foreach (var symbol in symbols)
            {
                var bars = BarsOf(symbol);
                if (bars.Count == 0)
                    continue;
                int index;
                next.TryGetValue(symbol, out index);
                next[symbol] = index + 1;
                var bar = bars[Math.Min(index, bars.Count - 1)];
                quotations.Add(new JObject
                {
                    ["symbol"] = bar.Symbol, ["ask"] = bar.Close, ["bid"] = bar.Close, ["high"] = bar.High, ["low"] = bar.Low,
                    ["timestamp"] = ToMilliseconds(bar.Time), ["volume"] = bar.Volume,
                });
            }
            return new JObject { ["status"] = true, ["returnData"] = new JObject { ["quotations"] = quotations } };
        }

        public void Dispose()
        {
            _listener.Stop();
        }

        public static void Main(string[] args)
        {
            if (args.Length < 3)
            {
                Console.WriteLine("Usage: XtbServer.exe <bars.csv> <user> <password> [port]");
                return;
            }
            using (var server = new XtbServer(args[0], args[1], args[2], args.Length > 3 ? int.Parse(args[3], Invariant) : 5124))
            {
                Console.WriteLine("Answering on 127.0.0.1:" + server.Port + " (Ctrl+C stops)");
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
