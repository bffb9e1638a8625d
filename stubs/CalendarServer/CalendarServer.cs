// Stand-in for the economic calendar's web service (058 FinancialCalendars), which can't be reached from here.
// It answers, on http://127.0.0.1:<port>/, the requests the economic calendar grid builds, from a CSV file of
// releases the user gives it, one release a row: EventId,Currency,Importance,Name,Time,Actual,Forecast,Previous,Unit
// (time as yyyy-MM-ddTHH:mm:ssZ, in UTC; empty values stay null; a header row is skipped).
//  - GET /: the site's start page, whose page data (<script id="__NEXT_DATA__" type="application/json">) carries
//    the web session's access token, {"props":{"pageProps":{"accessToken":…}}}, new at each start of the server.
//    The events requests must send it as "Authorization: Bearer <token>", or get 401.
//  - GET events?from=yyyy-MM-dd&to=yyyy-MM-dd[&cursor=<n>]: the releases of the days from to to (inclusive, UTC),
//    ordered by time, at most PageSize a page, as {"events":[{"event_id","currency","importance","long_name",
//    "short_name"}…],"occurrences":[{"event_id","occurrence_time","actual","forecast","previous","unit"}…],
//    "next_page_cursor":<the next page's cursor, or null on the last page>}. A bad date gets 400.
//  - With a second CSV file of earnings, one a row: InstrumentId,Symbol,Name,Country,Date,EpsActual,EpsForecast,
//    RevenueActual,RevenueForecast,MarketPhase,MarketCap (date as yyyy-MM-dd):
//    GET earnings?from=…&to=…[&cursor=<n>]: the earnings of those days, PageSize a page, as {"earnings":[{"instrument_id",
//    "date","eps_actual","eps_forecast","revenue_actual","revenue_forecast","market_phase"}…],"cursor":<next page or null>};
//    GET instruments?ids=1,2: [{"id","country","symbol","display_symbol","long_name","short_name","type":"stock"}…];
//    GET key-metrics?ids=1,2: [{"instrument_id","key_metrics":{"market_cap"}}…].
// Run: CalendarServer.exe <releases.csv> [port] [earnings.csv]; then set the calendar's address (appSettings
// FinancialCalendars.Host of ValbeZa.exe.config; by default http://127.0.0.1:8095/) to the address it prints.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace CalendarServer
{
    public sealed class CalendarServer : IDisposable
    {
        public const int PageSize = 25;
        private static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;
        private readonly HttpListener _listener = new HttpListener();
        private readonly List<string[]> _rows = new List<string[]>();
        private readonly string _token = Guid.NewGuid().ToString("N");
        private readonly List<string[]> _earnings = new List<string[]>();

        public CalendarServer(string csvPath, int port = 0, string earningsPath = null)
        {
            DateTime date;
            foreach (var line in earningsPath == null ? new string[0] : File.ReadAllLines(earningsPath))
            {
                var f = line.Split(',').Select(v => v.Trim()).ToArray();
                if (f.Length >= 11 && DateTime.TryParseExact(f[4], "yyyy-MM-dd", Invariant, DateTimeStyles.None, out date))
                    _earnings.Add(f);
            }
            foreach (var line in File.ReadAllLines(csvPath))
            {
                var f = line.Split(',').Select(s => s.Trim()).ToArray();
                DateTime time;
                if (f.Length >= 9 && DateTime.TryParse(f[4], Invariant, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal, out time))
                    _rows.Add(f);
            }
            _rows.Sort((a, b) => Time(a).CompareTo(Time(b)));
            if (port == 0)
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            Address = "http://127.0.0.1:" + port + "/";
            _listener.Prefixes.Add(Address);
            _listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public string Address { get; }

        private static DateTime Time(string[] row)
        {
            return DateTime.Parse(row[4], Invariant, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal);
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
                int status = 200;
                string body;
                try
                {
                    var path = context.Request.Url.AbsolutePath.Trim('/');
                    body = path.Length == 0
                        ? "<html><body><script id=\"__NEXT_DATA__\" type=\"application/json\">{\"props\":{\"pageProps\":{\"accessToken\":" + Quote(_token) + "}}}</script></body></html>"
                        : context.Request.Headers["Authorization"] != "Bearer " + _token ? "" : Answer(path, context.Request.QueryString);
                    if (body == "")
                    {
                        status = 401;
                        body = "{\"error\":\"unauthorized\"}";
                    }
                    else if (body == null)
                    {
                        status = 404;
                        body = "{\"error\":\"not found\"}";
                    }
                }
                catch (FormatException e)
                {
                    status = 400;
                    body = "{\"error\":" + Quote(e.Message) + "}";
                }
                var bytes = Encoding.UTF8.GetBytes(body);
                context.Response.StatusCode = status;
                context.Response.ContentType = "application/json";
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        private string Answer(string path, System.Collections.Specialized.NameValueCollection query)
        {
            if (path == "instruments" || path == "key-metrics")
            {
                var ids = (query["ids"] ?? "").Split(',');
                var rows = _earnings.Where(r => ids.Contains(r[0])).GroupBy(r => r[0]).Select(g => g.First());
                return "[" + string.Join(",", rows.Select(r => path == "instruments"
                    ? "{\"id\":" + int.Parse(r[0], Invariant) + ",\"country\":" + Quote(r[3]) + ",\"symbol\":" + Quote(r[1]) + ",\"display_symbol\":" + Quote(r[1]) +
                      ",\"long_name\":" + Quote(r[2]) + ",\"short_name\":" + Quote(r[2]) + ",\"type\":\"stock\"}"
                    : "{\"instrument_id\":" + int.Parse(r[0], Invariant) + ",\"key_metrics\":{\"market_cap\":" + Number(r[10]) + "}}")) + "]";
            }
            if (path == "earnings")
            {
                var first = DateTime.ParseExact(query["from"] ?? "", "yyyy-MM-dd", Invariant);
                var last = DateTime.ParseExact(query["to"] ?? "", "yyyy-MM-dd", Invariant);
                var skip = string.IsNullOrEmpty(query["cursor"]) ? 0 : int.Parse(query["cursor"], Invariant);
                var days = _earnings.Where(r => DateTime.ParseExact(r[4], "yyyy-MM-dd", Invariant) >= first && DateTime.ParseExact(r[4], "yyyy-MM-dd", Invariant) <= last).ToList();
                var earnings = days.Skip(skip).Take(PageSize).Select(r =>
                    "{\"instrument_id\":" + int.Parse(r[0], Invariant) + ",\"date\":" + Quote(r[4]) + ",\"eps_actual\":" + Number(r[5]) + ",\"eps_forecast\":" + Number(r[6]) +
                    ",\"revenue_actual\":" + Number(r[7]) + ",\"revenue_forecast\":" + Number(r[8]) + ",\"market_phase\":" + Quote(r[9]) + "}");
                var cursor = skip + PageSize < days.Count ? Quote((skip + PageSize).ToString(Invariant)) : "null";
                return "{\"earnings\":[" + string.Join(",", earnings) + "],\"cursor\":" + cursor + "}";
            }
            if (path != "events")
                return null;
            var from = DateTime.ParseExact(query["from"] ?? "", "yyyy-MM-dd", Invariant);
            var to = DateTime.ParseExact(query["to"] ?? "", "yyyy-MM-dd", Invariant).AddDays(1);
            var start = string.IsNullOrEmpty(query["cursor"]) ? 0 : int.Parse(query["cursor"], Invariant);
            var inRange = _rows.Where(r => Time(r) >= from && Time(r) < to).ToList();
            var page = inRange.Skip(start).Take(PageSize).ToList();
            var events = page.GroupBy(r => r[0]).Select(g => g.First()).Select(r =>
                "{\"event_id\":" + int.Parse(r[0], Invariant) + ",\"currency\":" + Quote(r[1]) + ",\"importance\":" + Quote(r[2]) +
                ",\"long_name\":" + Quote(r[3]) + ",\"short_name\":" + Quote(r[3]) + "}");
            var occurrences = page.Select(r =>
                "{\"event_id\":" + int.Parse(r[0], Invariant) + ",\"occurrence_time\":" + Quote(Time(r).ToString("yyyy-MM-ddTHH:mm:ssZ", Invariant)) +
                ",\"actual\":" + Number(r[5]) + ",\"forecast\":" + Number(r[6]) + ",\"previous\":" + Number(r[7]) + ",\"unit\":" + Quote(r[8]) + "}");
            var next = start + PageSize < inRange.Count ? Quote((start + PageSize).ToString(Invariant)) : "null";
            return "{\"events\":[" + string.Join(",", events) + "],\"occurrences\":[" + string.Join(",", occurrences) + "],\"next_page_cursor\":" + next + "}";
        }

        private static string Number(string value)
        {
            return value.Length == 0 ? "null" : decimal.Parse(value, Invariant).ToString(Invariant);
        }

        private static string Quote(string value)
        {
            return value.Length == 0 ? "null" : "\"" + value.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
        }

        public void Dispose()
        {
            _listener.Close();
        }

        public static void Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.WriteLine("Usage: CalendarServer.exe <releases.csv> [port] [earnings.csv]");
                return;
            }
            using (var server = new CalendarServer(args[0], args.Length > 1 ? int.Parse(args[1], Invariant) : 0, args.Length > 2 ? args[2] : null))
            {
                Console.WriteLine("Answering calendar requests on " + server.Address + " (Ctrl+C stops)");
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
