// Stand-in for the Yahoo finance server, which can't be reached from here. It answers the two requests
// the Yahoo datafeed (050, YahooUris) builds, on http://127.0.0.1:<port>/, with bars computed from a CSV
// file that the user gives it, one daily bar a row: Symbol,Date,Open,High,Low,Close,Volume (a header row
// is skipped; dates as yyyy-MM-dd).
//  - /v7/finance/download/<symbol>?period1=<unix s>&period2=<unix s>&interval=1d|1wk|1mo: the symbol's
//    daily bars from period1 up to (not including) period2, or the weekly (Monday-based) or monthly bars
//    built from them, as CSV Date,Open,High,Low,Close,Adj Close,Volume. Intraday intervals: no rows.
//  - /d/quotes.csv?s=<symbol>,<symbol>...: for each symbol its latest bar as a quote, CSV
//    symbol,date,time,last,bid,ask,open,high,low,volume (the close is last, bid and ask).
// Run: YahooServer.exe <bars.csv> [port]; then set the Yahoo feed's host to the address it prints.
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

namespace YahooServer
{
    public sealed class DailyBar
    {
        public string Symbol;
        public DateTime Date;
        public double Open, High, Low, Close;
        public long Volume;
    }

    public sealed class YahooServer : IDisposable
    {
        private static readonly DateTime UnixEpoch = new DateTime(1970, 1, 1);
        private readonly HttpListener _listener = new HttpListener();
        private readonly List<DailyBar> _bars;
        private readonly Thread _thread;

        public YahooServer(string csvPath, int port = 0)
        {
            _bars = ReadBars(csvPath);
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
            _thread = new Thread(Serve) { IsBackground = true };
            _thread.Start();
        }

        public string Address { get; }

        public static List<DailyBar> ReadBars(string csvPath)
        {
            var bars = new List<DailyBar>();
            foreach (var line in File.ReadAllLines(csvPath))
            {
                var f = line.Split(',').Select(s => s.Trim()).ToArray();
                DateTime date;
                if (f.Length < 7 || !DateTime.TryParseExact(f[1], "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
                    continue;
                bars.Add(new DailyBar
                {
                    Symbol = f[0], Date = date,
                    Open = double.Parse(f[2], CultureInfo.InvariantCulture), High = double.Parse(f[3], CultureInfo.InvariantCulture),
                    Low = double.Parse(f[4], CultureInfo.InvariantCulture), Close = double.Parse(f[5], CultureInfo.InvariantCulture),
                    Volume = long.Parse(f[6], CultureInfo.InvariantCulture),
                });
            }
            return bars.OrderBy(b => b.Date).ToList();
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
                string body;
                var status = 200;
                try
                {
                    body = Answer(context.Request.Url);
                    if (body == null)
                        status = 404;
                }
                catch (Exception e)
                {
                    status = 400;
                    body = e.Message;
                }
                var bytes = Encoding.UTF8.GetBytes(body ?? "Not found");
                context.Response.StatusCode = status;
                context.Response.ContentType = "text/csv";
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        /// <summary>The answer to a request, or null for an address that isn't served.</summary>
        public string Answer(Uri url)
        {
            var query = HttpUtility.ParseQueryString(url.Query);
            const string history = "/v7/finance/download/";
            if (url.AbsolutePath.StartsWith(history, StringComparison.Ordinal))
            {
                var symbol = Uri.UnescapeDataString(url.AbsolutePath.Substring(history.Length));
                var from = UnixEpoch.AddSeconds(long.Parse(query["period1"], CultureInfo.InvariantCulture));
                var to = UnixEpoch.AddSeconds(long.Parse(query["period2"], CultureInfo.InvariantCulture));
                var daily = _bars.Where(b => string.Equals(b.Symbol, symbol, StringComparison.OrdinalIgnoreCase) && b.Date >= from && b.Date < to);
                var text = new StringBuilder("Date,Open,High,Low,Close,Adj Close,Volume\n");
                foreach (var bar in Aggregate(daily, query["interval"] ?? "1d"))
                    text.AppendLine(string.Format(CultureInfo.InvariantCulture, "{0:yyyy-MM-dd},{1},{2},{3},{4},{4},{5}",
                        bar.Date, bar.Open, bar.High, bar.Low, bar.Close, bar.Volume));
                return text.ToString();
            }
            if (url.AbsolutePath == "/d/quotes.csv")
            {
                var text = new StringBuilder();
                foreach (var symbol in (query["s"] ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    var last = _bars.LastOrDefault(b => string.Equals(b.Symbol, symbol, StringComparison.OrdinalIgnoreCase));
                    if (last != null)
                        text.AppendLine(string.Format(CultureInfo.InvariantCulture, "\"{0}\",\"{1:M/d/yyyy}\",\"4:00pm\",{2},{2},{2},{3},{4},{5},{6}",
                            last.Symbol, last.Date, last.Close, last.Open, last.High, last.Low, last.Volume));
                }
                return text.ToString();
            }
            return null;
        }

        /// <summary>Daily bars as they are, or grouped into weeks (from Monday) or months.</summary>
        private static IEnumerable<DailyBar> Aggregate(IEnumerable<DailyBar> daily, string interval)
        {
            Func<DateTime, DateTime> period;
            switch (interval)
            {
                case "1d": return daily;
                case "1wk": period = d => d.AddDays(-(((int)d.DayOfWeek + 6) % 7)); break;
                case "1mo": period = d => new DateTime(d.Year, d.Month, 1); break;
                default: return Enumerable.Empty<DailyBar>();
            }
            return daily.GroupBy(b => period(b.Date)).Select(g => new DailyBar
            {
                Symbol = g.First().Symbol, Date = g.Key, Open = g.First().Open, High = g.Max(b => b.High),
                Low = g.Min(b => b.Low), Close = g.Last().Close, Volume = g.Sum(b => b.Volume),
            });
        }

        public void Dispose()
        {
            _listener.Close();
        }

        public static void Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.WriteLine("Usage: YahooServer.exe <bars.csv> [port]");
                return;
            }
            using (var server = new YahooServer(args[0], args.Length > 1 ? int.Parse(args[1], CultureInfo.InvariantCulture) : 0))
            {
                Console.WriteLine("Answering Yahoo requests on " + server.Address + " (Ctrl+C stops)");
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
