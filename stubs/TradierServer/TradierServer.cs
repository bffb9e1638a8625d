// Stand-in for the brokerage's REST service (038 Tradier), which can't be reached from here. It answers,
// on http://127.0.0.1:<port>/v1/, the requests the Tradier datafeed sends, with the bearer token the user
// gives it, from a CSV file of bars the user gives it, one bar a row: Symbol,Time,Open,High,Low,Close,Volume
// (time as yyyy-MM-dd HH:mm[:ss]; a header row is skipped). A request with another token gets 401 and
// {"fault":{"faultstring":"Invalid Access Token"}}.
//  - user/profile (GET or POST, as the feed sends it): {"profile":{"id":…,"name":…,"account":{"account_number":<account>,…}}}.
//  - POST markets/events/session: a new session, {"stream":{"url":…,"sessionid":…}}.
//  - GET markets/events/session?sessionid=…&symbols=a,b: the session's next events, one JSON object a line:
//    for each symbol the next bar of the file (the last one once all are read) as a "trade" event (its
//    close and the cumulative volume) and a "quote" event (bid and ask at the close).
//  - markets/history (GET or POST)?symbol=…&interval=1min|5min|15min|daily|weekly|monthly&start=…&end=…: the bars of
//    the days from start to end (inclusive), grouped into the interval, as the XML the feed reads:
//    <history><bars><bar><time>yyyy-MM-dd</time><timestart>HH:mm:ss</timestart><open>…</open><high>…</high>
//    <low>…</low><close>…</close><volume>…</volume></bar>…</bars></history>.
//  - GET markets/timesales?symbol=…&interval=tick&start=…&end=…: each row of the file from start to end as one trade,
//    {"series":{"data":[{"time":"yyyy-MM-ddTHH:mm:ss","price":<close>,"open":…,"high":…,"low":…,"close":…,
//    "volume":<volume>},…]}}.
//  - POST accounts/<account>/orders (symbol, side, quantity, type, duration, price, stop; in the query or the
//    form body): takes an order for a symbol of the file, {"order":{"id":…,"status":"ok"}}; it stays open
//    (this stand-in fills nothing), and an open buy order holds back its quantity times its price (a market
//    order's: the symbol's last close) from the cash available. GET accounts/<account>/orders: the orders taken,
//    as <?xml …?><orders><order><id/><type/><symbol/><side/><quantity/><status>open|canceled</status><duration/><price/>
//    <stop/>…<create_date/><transaction_date/><class/></order>…</orders>. GET accounts/<account>/orders/<id>: that order
//    as a JSON object {"id":…,"type":…,"symbol":…,"side":…,"quantity":…,"status":…,"duration":…,"price":…,"stop":…,"class":…}.
//    GET accounts/<account>/positions: <positions>null</positions> (nothing is filled, so no position is held).
//  - user/balances (GET or POST): {"balances":{"account_number":<account>,"total_cash":<cash>,"equity":<cash>,
//    "cash":{"cash_available":<cash less what open buy orders hold back>}}}. DELETE accounts/<account>/orders/<id>: cancels an open order. Another
//    account, an unknown symbol or order, or a missing field gets 400 and {"errors":{"error":…}}.
// Run: TradierServer.exe <bars.csv> <access token> [port] [account number] [cash]; then give the Tradier
// connection that token and the address it prints as its server address.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Web;
using System.Xml.Linq;

namespace TradierServer
{
    public sealed class PriceBar
    {
        public string Symbol;
        public DateTime Time;
        public double Open, High, Low, Close;
        public long Volume;
    }

    public sealed class TradierServer : IDisposable
    {
        private static readonly DateTime UnixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        private static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;
        private readonly HttpListener _listener = new HttpListener();
        private readonly List<PriceBar> _bars;
        private readonly string _token;
        private readonly string _account;
        private readonly Dictionary<string, Dictionary<string, int>> _sessions = new Dictionary<string, Dictionary<string, int>>();
        private readonly Dictionary<string, string> _orders = new Dictionary<string, string>();
        private readonly Dictionary<string, OrderRecord> _orderRecords = new Dictionary<string, OrderRecord>();
        private readonly Dictionary<string, double> _heldBack = new Dictionary<string, double>();
        private readonly double _cash;

        public TradierServer(string csvPath, string token, int port = 0, string account = "STANDIN1", double cash = 100000)
        {
            _bars = ReadBars(csvPath);
            _token = token;
            _account = account;
            _cash = cash;
            if (port == 0)
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            Address = "http://127.0.0.1:" + port + "/v1/";
            _listener.Prefixes.Add(Address);
            _listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public string Address { get; }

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

        private void Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = _listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                var status = 200;
                string body;
                try
                {
                    if (context.Request.Headers["Authorization"] != "Bearer " + _token)
                    {
                        status = 401;
                        body = "{\"fault\":{\"faultstring\":\"Invalid Access Token\"}}";
                    }
                    else
                    {
                        string form;
                        using (var reader = new StreamReader(context.Request.InputStream))
                            form = reader.ReadToEnd();
                        body = Answer(context.Request.HttpMethod, context.Request.Url, form);
                    }
                    if (body == null)
                    {
                        status = 404;
                        body = "{\"fault\":{\"faultstring\":\"Not found\"}}";
                    }
                }
                catch (Exception e)
                {
                    status = 400;
                    body = "{\"errors\":{\"error\":\"" + HttpUtility.JavaScriptStringEncode(e.Message) + "\"}}";
                }
                var bytes = Encoding.UTF8.GetBytes(body);
                context.Response.StatusCode = status;
                context.Response.ContentType = body.StartsWith("<") ? "application/xml" : "application/json";
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        /// <summary>The answer to a request, or null for an address that isn't served.</summary>
        public string Answer(string method, Uri url, string form = null)
        {
            var query = HttpUtility.ParseQueryString(url.Query);
            var fields = HttpUtility.ParseQueryString(form ?? string.Empty);
            foreach (string key in fields)
                if (key != null && query[key] == null)
                    query[key] = fields[key];
            var route = url.AbsolutePath.Substring(new Uri(Address).AbsolutePath.Length).Trim('/');
            if (route == "user/profile")
                return "{\"profile\":{\"id\":\"id-" + _account + "\",\"name\":\"" + _account + "\",\"account\":{\"account_number\":\"" + _account
                    + "\",\"classification\":\"individual\",\"day_trader\":false,\"option_level\":0,\"status\":\"active\",\"type\":\"margin\"}}}";
            if (method == "POST" && route == "markets/events/session")
            {
                var id = Guid.NewGuid().ToString("N");
                lock (_sessions)
                    _sessions[id] = new Dictionary<string, int>();
                return "{\"stream\":{\"url\":\"" + Address + "markets/events\",\"sessionid\":\"" + id + "\"}}";
            }
            if (method == "GET" && route == "markets/events/session")
                return Events(query["sessionid"], (query["symbols"] ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
            if (route == "user/balances")
                return Balances();
            var orders = "accounts/" + _account + "/orders";
            if (method == "POST" && route == orders)
                return PlaceOrder(query);
            if (method == "GET" && route == orders)
                return Orders();
            if (method == "GET" && route.StartsWith(orders + "/", StringComparison.Ordinal))
                return OrderStatus(route.Substring(orders.Length + 1));
            if (method == "GET" && route == "accounts/" + _account + "/positions")
                return "<?xml version=\"1.0\" encoding=\"UTF-8\"?><positions>null</positions>";
            if (method == "DELETE" && route.StartsWith(orders + "/", StringComparison.Ordinal))
            {
                var id = route.Substring(orders.Length + 1);
                lock (_orders)
                {
                    string status;
                    if (!_orders.TryGetValue(id, out status) || status != "open")
                        throw new ArgumentException("Order not found or not open: " + id);
                    _orders[id] = "canceled";
                    _orderRecords[id].Changed = DateTime.UtcNow;
                }
                return "{\"order\":{\"id\":" + id + ",\"status\":\"ok\"}}";
            }
            if (route.StartsWith("accounts/", StringComparison.Ordinal))
                throw new ArgumentException("Account not found");
            if (route == "markets/timesales")
                return TimeAndSales(query["symbol"], DateTime.Parse(query["start"], Invariant), DateTime.Parse(query["end"], Invariant));
            if (route == "markets/history")
                return History(query["symbol"], query["interval"] ?? "daily", DateTime.Parse(query["start"], Invariant), DateTime.Parse(query["end"], Invariant));
            return null;
        }

        private string PlaceOrder(System.Collections.Specialized.NameValueCollection query)
        {
            foreach (var field in new[] { "class", "symbol", "side", "quantity", "type", "duration" })
                if (string.IsNullOrEmpty(query[field]))
                    throw new ArgumentException("Missing " + field);
            if (!_bars.Any(b => string.Equals(b.Symbol, query["symbol"], StringComparison.OrdinalIgnoreCase)))
                throw new ArgumentException("Invalid symbol: " + query["symbol"]);
            if (int.Parse(query["quantity"], Invariant) <= 0)
                throw new ArgumentException("Invalid quantity");
            if ((query["type"] == "limit" || query["type"] == "stop_limit") && string.IsNullOrEmpty(query["price"])
                || (query["type"] == "stop" || query["type"] == "stop_limit") && string.IsNullOrEmpty(query["stop"]))
                throw new ArgumentException("Missing price for a " + query["type"] + " order");
            string id;
            lock (_orders)
            {
                id = (_orders.Count + 1).ToString(Invariant);
                _orders[id] = "open";
                _orderRecords[id] = new OrderRecord { Fields = new System.Collections.Specialized.NameValueCollection(query), Created = DateTime.UtcNow };
                _orderRecords[id].Changed = _orderRecords[id].Created;
                if (query["side"] == "buy")
                    _heldBack[id] = int.Parse(query["quantity"], Invariant) * (string.IsNullOrEmpty(query["price"])
                        ? _bars.Last(b => string.Equals(b.Symbol, query["symbol"], StringComparison.OrdinalIgnoreCase)).Close
                        : double.Parse(query["price"], Invariant));
            }
            return "{\"order\":{\"id\":" + id + ",\"status\":\"ok\"}}";
        }

        private sealed class OrderRecord
        {
            public System.Collections.Specialized.NameValueCollection Fields;
            public DateTime Created, Changed;
        }

        /// <summary>The account's orders, as the XML the feed reads: nothing is filled, so each has its whole quantity left.</summary>
        private string Orders()
        {
            var orders = new XElement("orders");
            lock (_orders)
                foreach (var order in _orderRecords)
                {
                    var fields = order.Value.Fields;
                    orders.Add(new XElement("order",
                        new XElement("id", order.Key),
                        new XElement("type", fields["type"]),
                        new XElement("symbol", fields["symbol"].ToUpperInvariant()),
                        new XElement("side", fields["side"]),
                        new XElement("quantity", fields["quantity"]),
                        new XElement("status", _orders[order.Key]),
                        new XElement("duration", fields["duration"]),
                        new XElement("price", fields["price"] ?? "0"),
                        new XElement("stop", fields["stop"] ?? "0"),
                        new XElement("avg_fill_price", "0"),
                        new XElement("exec_quantity", "0"),
                        new XElement("remaining_quantity", _orders[order.Key] == "open" ? fields["quantity"] : "0"),
                        new XElement("create_date", order.Value.Created.ToString("yyyy-MM-dd'T'HH:mm:ss.fff'Z'", Invariant)),
                        new XElement("transaction_date", order.Value.Changed.ToString("yyyy-MM-dd'T'HH:mm:ss.fff'Z'", Invariant)),
                        new XElement("class", fields["class"])));
                }
            return "<?xml version=\"1.0\" encoding=\"UTF-8\"?>" + orders.ToString(SaveOptions.DisableFormatting);
        }

        /// <summary>One order of the account, as a JSON object of its fields.</summary>
        private string OrderStatus(string id)
        {
            lock (_orders)
            {
                OrderRecord record;
                if (!_orderRecords.TryGetValue(id, out record))
                    throw new ArgumentException("Order not found: " + id);
                var fields = record.Fields;
                return string.Format(Invariant, "{{\"id\":{0},\"type\":\"{1}\",\"symbol\":\"{2}\",\"side\":\"{3}\",\"quantity\":{4},\"status\":\"{5}\",\"duration\":\"{6}\",\"price\":{7},\"stop\":{8},\"class\":\"{9}\"}}",
                    id, fields["type"], fields["symbol"].ToUpperInvariant(), fields["side"], fields["quantity"], _orders[id], fields["duration"],
                    fields["price"] ?? "0", fields["stop"] ?? "0", fields["class"]);
            }
        }

        private string Balances()
        {
            double available;
            lock (_orders)
                available = _cash - _heldBack.Where(h => _orders[h.Key] == "open").Sum(h => h.Value);
            return string.Format(Invariant, "{{\"balances\":{{\"account_number\":\"{0}\",\"account_type\":\"cash\",\"total_cash\":{1},\"equity\":{1},\"cash\":{{\"cash_available\":{2}}}}}}}",
                _account, _cash, available);
        }

        private string Events(string sessionId, IEnumerable<string> symbols)
        {
            var text = new StringBuilder();
            lock (_sessions)
            {
                Dictionary<string, int> cursors;
                if (sessionId == null || !_sessions.TryGetValue(sessionId, out cursors))
                    throw new ArgumentException("Session not found: " + sessionId);
                foreach (var symbol in symbols)
                {
                    var bars = _bars.Where(b => string.Equals(b.Symbol, symbol, StringComparison.OrdinalIgnoreCase)).ToList();
                    if (bars.Count == 0)
                        continue;
                    int next;
                    cursors.TryGetValue(symbol, out next);
                    var bar = bars[Math.Min(next, bars.Count - 1)];
                    cursors[symbol] = next + 1;
                    var volume = bars.Take(Math.Min(next, bars.Count - 1) + 1).Where(b => b.Time.Date == bar.Time.Date).Sum(b => b.Volume);
                    var ms = (long)(DateTime.SpecifyKind(bar.Time, DateTimeKind.Local).ToUniversalTime() - UnixEpoch).TotalMilliseconds;
                    text.AppendLine(string.Format(Invariant, "{{\"type\":\"trade\",\"symbol\":\"{0}\",\"exch\":\"Q\",\"price\":\"{1}\",\"size\":\"{2}\",\"cvol\":\"{3}\",\"date\":\"{4}\",\"last\":\"{1}\"}}",
                        bar.Symbol, bar.Close, bar.Volume, volume, ms));
                    text.AppendLine(string.Format(Invariant, "{{\"type\":\"quote\",\"symbol\":\"{0}\",\"bid\":{1},\"bidsz\":1,\"bidexch\":\"Q\",\"biddate\":\"{2}\",\"ask\":{1},\"asksz\":1,\"askexch\":\"Q\",\"askdate\":\"{2}\"}}",
                        bar.Symbol, bar.Close, ms));
                }
            }
            return text.ToString();
        }

        private string History(string symbol, string interval, DateTime start, DateTime end)
        {
            var rows = _bars.Where(b => string.Equals(b.Symbol, symbol, StringComparison.OrdinalIgnoreCase) && b.Time.Date >= start.Date && b.Time.Date <= end.Date);
            Func<DateTime, DateTime> period;
            switch (interval)
            {
                case "1min": case "5min": case "15min":
                    var minutes = int.Parse(interval.Substring(0, interval.Length - 3), Invariant);
                    period = t => t.Date.AddMinutes(Math.Floor(t.TimeOfDay.TotalMinutes / minutes) * minutes);
                    break;
                case "daily": period = t => t.Date; break;
                case "weekly": period = t => t.Date.AddDays(-(((int)t.DayOfWeek + 6) % 7)); break;
                case "monthly": period = t => new DateTime(t.Year, t.Month, 1); break;
                default: throw new ArgumentException("Invalid interval: " + interval);
            }
            var bars = rows.GroupBy(b => period(b.Time)).Select(g => new XElement("bar",
                new XElement("time", g.Key.ToString("yyyy-MM-dd", Invariant)),
                new XElement("timestart", (interval.EndsWith("min") ? g.Key : g.First().Time).ToString("HH:mm:ss", Invariant)),
                new XElement("open", g.First().Open.ToString(Invariant)), new XElement("high", g.Max(b => b.High).ToString(Invariant)),
                new XElement("low", g.Min(b => b.Low).ToString(Invariant)), new XElement("close", g.Last().Close.ToString(Invariant)),
                new XElement("volume", g.Sum(b => b.Volume).ToString(Invariant))));
            return new XElement("history", new XElement("bars", bars)).ToString(SaveOptions.DisableFormatting);
        }

        private string TimeAndSales(string symbol, DateTime start, DateTime end)
        {
            var trades = _bars.Where(b => string.Equals(b.Symbol, symbol, StringComparison.OrdinalIgnoreCase) && b.Time >= start && b.Time <= end)
                .Select(b => string.Format(Invariant, "{{\"time\":\"{0:yyyy-MM-ddTHH:mm:ss}\",\"price\":{1},\"open\":{2},\"high\":{3},\"low\":{4},\"close\":{1},\"volume\":{5}}}",
                    b.Time, b.Close, b.Open, b.High, b.Low, b.Volume));
            return "{\"series\":{\"data\":[" + string.Join(",", trades) + "]}}";
        }

        public void Dispose()
        {
            _listener.Close();
        }

        public static void Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.WriteLine("Usage: TradierServer.exe <bars.csv> <access token> [port] [account number] [cash]");
                return;
            }
            using (var server = new TradierServer(args[0], args[1], args.Length > 2 ? int.Parse(args[2], Invariant) : 0, args.Length > 3 ? args[3] : "STANDIN1",
                args.Length > 4 ? double.Parse(args[4], Invariant) : 100000))
            {
                Console.WriteLine("Answering Tradier requests on " + server.Address + " (Ctrl+C stops)");
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
