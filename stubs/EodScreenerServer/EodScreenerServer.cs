// Stand-in for the internal EOD screener server, which can't be reached from here. It answers, on
// http://127.0.0.1:<port>/, the screener queries that the EOD screener client (031, Request/ApiHelper)
// posts, with columns computed from a CSV file of daily bars that the user gives it, one bar a row:
// Symbol,Date,Open,High,Low,Close,Volume (a header row is skipped; dates as yyyy-MM-dd).
//  - query: {"version":"2.0","select":[{"column":"Price"},...,{"count":true|<page size>}],
//    "filter":["<filter>",...],"order":{"column":"Change","asc":false},"page":{"page":1,"size":100}}
//  - filter: conditions joined by commas, each Column->operation(arguments) with operation greater,
//    greaterEquals, less, lessEquals, equals, notEquals, between, like (% and _), in; or(a;b) for either
//    of two; take->N keeps the first N rows. Arguments are numbers, "strings" or column names.
//  - answer: {"count":[rows in all pages, page size],"csv":"<the selected columns of the page's rows>"}.
// Columns, each symbol's at its last day: Symbol, Date, Open, High, Low, Close, Price (the close),
// PricePrev (the day before's close), Volume, AvgVolume (of up to 20 days), Change (price less
// PricePrev), ChangePercent, Gap and FromOpen (in %), Sma20Percent and Sma50Percent (price over the
// 20- and 50-day average, in %), Rsi14, Atr14, Chg1YrPercent and Chg4Wk/12Wk/26Wk/52WkPercent (price over the close a
// year or 4, 12, 26, 52 weeks before, in %); a column that needs more days than the file has, or that this server does
// not compute, is empty. A filter's left side may also be a formula over [Column]s (+ - * / and brackets), computed
// from the row's columns.
// Run: EodScreenerServer.exe <bars.csv> [port]; then point the screener's address at the one it prints.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Newtonsoft.Json.Linq;

namespace EodScreenerServer
{
    public sealed class EodScreenerServer : IDisposable
    {
        private const int DefaultPageSize = 100;
        private static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;
        private readonly HttpListener _listener = new HttpListener();
        private readonly List<Dictionary<string, object>> _rows;
        private readonly Thread _thread;

        public EodScreenerServer(string csvPath, int port = 0)
        {
            _rows = ComputeRows(csvPath);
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

        /// <summary>One row a symbol: its columns, computed from its daily bars up to its last day.</summary>
        public static List<Dictionary<string, object>> ComputeRows(string csvPath)
        {
            var bars = File.ReadAllLines(csvPath)
                .Select(line => line.Split(',').Select(s => s.Trim()).ToArray())
                .Where(f => f.Length >= 7 && DateTime.TryParseExact(f[1], "yyyy-MM-dd", Invariant, DateTimeStyles.None, out _))
                .Select(f => new
                {
                    Symbol = f[0], Date = DateTime.ParseExact(f[1], "yyyy-MM-dd", Invariant),
                    Open = double.Parse(f[2], Invariant), High = double.Parse(f[3], Invariant), Low = double.Parse(f[4], Invariant),
                    Close = double.Parse(f[5], Invariant), Volume = double.Parse(f[6], Invariant),
                });
            var rows = new List<Dictionary<string, object>>();
            foreach (var group in bars.GroupBy(b => b.Symbol, StringComparer.OrdinalIgnoreCase))
            {
                var days = group.OrderBy(b => b.Date).ToList();
                var last = days[days.Count - 1];
                var prev = days.Count > 1 ? days[days.Count - 2] : null;
                Func<int, double?> smaPercent = n => days.Count < n ? (double?)null : (last.Close / days.Skip(days.Count - n).Average(b => b.Close) - 1) * 100;
                var changes = days.Skip(1).Select((b, i) => b.Close - days[i].Close).ToList();
                var trueRanges = days.Skip(1).Select((b, i) => Math.Max(b.High, days[i].Close) - Math.Min(b.Low, days[i].Close)).ToList();
                double? rsi = null, atr = null;
                if (changes.Count >= 14)
                {
                    var recent = changes.Skip(changes.Count - 14).ToList();
                    double gain = recent.Where(c => c > 0).Sum(), loss = -recent.Where(c => c < 0).Sum();
                    rsi = loss == 0 ? 100 : 100 - 100 / (1 + gain / loss);
                    atr = trueRanges.Skip(trueRanges.Count - 14).Average();
                }
                Func<DateTime, double?> changeSince = since => days.LastOrDefault(b => b.Date <= since) is var before && before != null ? (last.Close / before.Close - 1) * 100 : (double?)null;
                rows.Add(new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
                {
                    ["Symbol"] = last.Symbol, ["Date"] = last.Date.ToString("yyyy-MM-dd", Invariant),
                    ["Open"] = last.Open, ["High"] = last.High, ["Low"] = last.Low, ["Close"] = last.Close, ["Price"] = last.Close,
                    ["PricePrev"] = prev?.Close, ["Volume"] = last.Volume,
                    ["AvgVolume"] = days.Skip(Math.Max(0, days.Count - 20)).Average(b => b.Volume),
                    ["Change"] = last.Close - prev?.Close, ["ChangePercent"] = (last.Close / prev?.Close - 1) * 100,
                    ["Gap"] = (last.Open / prev?.Close - 1) * 100, ["FromOpen"] = (last.Close / last.Open - 1) * 100,
                    ["Sma20Percent"] = smaPercent(20), ["Sma50Percent"] = smaPercent(50), ["Rsi14"] = rsi, ["Atr14"] = atr,
                    ["Chg1YrPercent"] = changeSince(last.Date.AddYears(-1)), ["Chg4WkPercent"] = changeSince(last.Date.AddDays(-28)),
                    ["Chg12WkPercent"] = changeSince(last.Date.AddDays(-84)), ["Chg26WkPercent"] = changeSince(last.Date.AddDays(-182)),
                    ["Chg52WkPercent"] = changeSince(last.Date.AddDays(-364)),
                });
            }
            return rows;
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
                var contentType = "application/json";
                try
                {
                    if (context.Request.Url.AbsolutePath.EndsWith("/export.ashx", StringComparison.Ordinal))
                    {
                        var offset = int.TryParse(context.Request.QueryString["r"], out var r) ? r : 0;
                        var rows = Export(context.Request.QueryString["f"], context.Request.QueryString["c"]);
                        context.Response.AddHeader("X-Total-Count", rows.Count.ToString(Invariant));
                        body = string.Join("\n", rows.Skip(offset).Take(ExportPageSize).Prepend(ExportHeader(context.Request.QueryString["c"])));
                        contentType = "text/csv";
                    }
                    else
                    using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                        body = Answer(JObject.Parse(reader.ReadToEnd())).ToString(Newtonsoft.Json.Formatting.None);
                }
                catch (Exception e)
                {
                    status = 400;
                    body = e.Message;
                }
                var bytes = Encoding.UTF8.GetBytes(body);
                context.Response.StatusCode = status;
                context.Response.ContentType = contentType;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        private const int ExportPageSize = 20;

        /// <summary>Export columns by the screener's column id: No., Ticker, ATR, SMA20/50 (%), RSI, change
        /// from open, gap, average volume, Price, Change (%), Volume.</summary>
        private static readonly Dictionary<string, string> ExportColumns = new Dictionary<string, string>
        {
            ["0"] = "No.", ["1"] = "Symbol", ["49"] = "Atr14", ["52"] = "Sma20Percent", ["53"] = "Sma50Percent", ["59"] = "Rsi14",
            ["60"] = "FromOpen", ["61"] = "Gap", ["63"] = "AvgVolume", ["65"] = "Price", ["66"] = "ChangePercent", ["67"] = "Volume",
        };

        private static string ExportHeader(string columns) => string.Join(",", (columns ?? "").Split(',').Select(c => ExportColumns[c]));

        /// <summary>
        /// The FV screener's export (export.ashx?v=&amp;f=&amp;c=&amp;r=): the CSV lines of the rows that meet
        /// every filter code of f (e.g. sh_price_u5, ta_sma20_pa10, ta_change_d2, ta_rsi_os30), with the
        /// columns of c, numbered in the file's order.
        /// </summary>
        public List<string> Export(string filters, string columns)
        {
            IEnumerable<Dictionary<string, object>> rows = _rows;
            foreach (var code in (filters ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var condition = ExportCondition(code);
                rows = rows.Where(row => Meets(row, condition)).ToList();
            }
            var ids = (columns ?? "").Split(',');
            foreach (var id in ids.Where(id => !ExportColumns.ContainsKey(id)))
                throw new ArgumentException("Unknown column " + id);
            return rows.Select((row, i) => string.Join(",", ids.Select(id => id == "0" ? (i + 1).ToString(Invariant) : Format(Value(row, ExportColumns[id]))))).ToList();
        }

        /// <summary>A filter code as one of this server's conditions (Column->operation(arguments)).</summary>
        private static string ExportCondition(string code)
        {
            var m = Regex.Match(code, @"^(sh_price|sh_avgvol|ta_sma20|ta_sma50|ta_changeopen|ta_change|ta_gap|ta_rsi)_([a-z]*?)(\d*)(?:to(\d+))?$");
            if (!m.Success)
                throw new ArgumentException("Unknown filter " + code);
            var column = new Dictionary<string, string> { ["sh_price"] = "Price", ["sh_avgvol"] = "AvgVolume", ["ta_sma20"] = "Sma20Percent", ["ta_sma50"] = "Sma50Percent", ["ta_changeopen"] = "FromOpen", ["ta_change"] = "ChangePercent", ["ta_gap"] = "Gap", ["ta_rsi"] = "Rsi14" }[m.Groups[1].Value];
            var scale = column == "AvgVolume" ? 1000 : 1;
            var n = (m.Groups[3].Value == "" ? 0 : double.Parse(m.Groups[3].Value, Invariant)) * scale;
            string N(double v) => v.ToString(Invariant);
            if (m.Groups[4].Success)
                return $"{column}->between({N(n)},{N(double.Parse(m.Groups[4].Value, Invariant) * scale)})";
            var op = m.Groups[2].Value;
            var under = column == "Price" || column == "AvgVolume" ? "u" : "d";
            switch (op)
            {
                case "o": case "pa": case "ob": case "nos": return $"{column}->greater({N(n)})";
                case "pb": return $"{column}->less({N(-n)})";
                case "os": case "nob": return $"{column}->less({N(n)})";
                case "u" when under == "u": return $"{column}->less({N(n)})";
                case "u": return $"{column}->greater({N(n)})";
                case "d": return $"{column}->less({N(-n)})";
            }
            throw new ArgumentException("Unknown filter " + code);
        }

        /// <summary>The answer to a screener query: the row count and the page's rows of the selected columns.</summary>
        public JObject Answer(JObject query)
        {
            var select = (JArray)query["select"] ?? new JArray();
            var columns = select.Where(s => s["column"] != null).Select(s => (string)s["column"]).ToList();
            // A selected column this server doesn't compute comes back empty.
            var countSelector = select.Select(s => s["count"]).FirstOrDefault(c => c != null && c.Type == JTokenType.Integer);
            var pageSize = (int?)query["page"]?["size"] ?? (int?)countSelector ?? DefaultPageSize;
            var page = (int?)query["page"]?["page"] ?? 1;

            IEnumerable<Dictionary<string, object>> rows = _rows;
            int? take = null;
            foreach (var filter in (query["filter"] ?? new JArray()).Select(f => (string)f))
                foreach (var condition in Split(filter, ','))
                {
                    if (condition.StartsWith("take->", StringComparison.Ordinal))
                        take = int.Parse(condition.Substring(6), Invariant);
                    else
                        rows = rows.Where(r => Meets(r, condition)).ToList();
                }

            var order = query["order"];
            if (order != null)
            {
                var column = (string)order["column"];
                var sorted = rows.Where(r => Value(r, column) != null).OrderBy(r => Value(r, column), Comparer<object>.Create(Compare));
                rows = ((bool?)order["asc"] ?? true ? sorted : sorted.Reverse()).Concat(rows.Where(r => Value(r, column) == null)).ToList();
            }
            var all = rows.Take(take ?? int.MaxValue).ToList();

            var csv = new StringBuilder(string.Join(",", columns)).Append('\n');
            foreach (var row in all.Skip((page - 1) * pageSize).Take(pageSize))
                csv.Append(string.Join(",", columns.Select(c => Format(Value(row, c))))).Append('\n');
            return new JObject { ["count"] = new JArray(all.Count, pageSize), ["csv"] = csv.ToString() };
        }

        /// <summary>Whether a row meets one condition, Column->operation(arguments) or or(a;b).</summary>
        private static bool Meets(Dictionary<string, object> row, string condition)
        {
            if (condition.StartsWith("or(", StringComparison.Ordinal))
                return Split(condition.Substring(3, condition.Length - 4), ';').Any(c => Split(c, ',').All(part => Meets(row, part)));
            var match = Regex.Match(condition, @"^(.+?)->(\w+)\((.*)\)$");
            if (!match.Success)
                throw new ArgumentException("Can't read the condition " + condition);
            var left = Operand(row, match.Groups[1].Value);
            var args = Split(match.Groups[3].Value, ',').Select(a => Operand(row, a)).ToList();
            if (left == null || args.Any(a => a == null))
                return false;
            switch (match.Groups[2].Value)
            {
                case "greater": return Compare(left, args[0]) > 0;
                case "greaterEquals": return Compare(left, args[0]) >= 0;
                case "less": return Compare(left, args[0]) < 0;
                case "lessEquals": return Compare(left, args[0]) <= 0;
                case "equals": return Compare(left, args[0]) == 0;
                case "notEquals": return Compare(left, args[0]) != 0;
                case "between": return Compare(left, args[0]) >= 0 && Compare(left, args[1]) <= 0;
                case "in": return args.Any(a => Compare(left, a) == 0);
                case "like":
                    var pattern = "^" + Regex.Escape((string)args[0]).Replace("%", ".*").Replace("_", ".") + "$";
                    return Regex.IsMatch(Convert.ToString(left, Invariant), pattern, RegexOptions.IgnoreCase);
                default: throw new ArgumentException("Unknown operation " + match.Groups[2].Value);
            }
        }

        /// <summary>A quoted string, a number, a formula over [Column]s, or the value of the named column.</summary>
        private static object Operand(Dictionary<string, object> row, string text)
        {
            text = text.Trim();
            if (text.Length >= 2 && text[0] == '"' && text[text.Length - 1] == '"')
                return text.Substring(1, text.Length - 2);
            if (double.TryParse(text, NumberStyles.Float, Invariant, out var number))
                return number;
            if (text.IndexOf('[') >= 0)
            {
                // Each [Column] becomes its value (a formula over an empty column is empty), then the arithmetic is computed.
                var values = Regex.Matches(text, @"\[(\w+)\]").Cast<Match>().Select(m => Operand(row, m.Groups[1].Value)).ToList();
                if (values.Any(v => !(v is double)))
                    return null;
                var next = 0;
                var formula = Regex.Replace(text, @"\[\w+\]", m => "(" + ((double)values[next++]).ToString("0.###############", Invariant) + ")");
                return Convert.ToDouble(new System.Data.DataTable().Compute(formula, null), Invariant);
            }
            if (!row.ContainsKey(text))
                throw new ArgumentException("Unknown column " + text);
            return row[text];
        }

        private static object Value(Dictionary<string, object> row, string column) => row.TryGetValue(column, out var value) ? value : null;

        private static int Compare(object left, object right)
        {
            if (left is double l && right is double r)
                return l.CompareTo(r);
            return string.Compare(Convert.ToString(left, Invariant), Convert.ToString(right, Invariant), StringComparison.OrdinalIgnoreCase);
        }

        private static string Format(object value)
        {
            var text = value is double d ? Math.Round(d, 6).ToString("R", Invariant) : Convert.ToString(value, Invariant) ?? "";
            return text.IndexOfAny(new[] { ',', '"' }) < 0 ? text : "\"" + text.Replace("\"", "\"\"") + "\"";
        }

        /// <summary>Splits at the separators that stand outside quotes and brackets.</summary>
        private static List<string> Split(string text, char separator)
        {
            var parts = new List<string>();
            int depth = 0, start = 0;
            var quoted = false;
            for (var i = 0; i < text.Length; i++)
            {
                var c = text[i];
                if (c == '"') quoted = !quoted;
                else if (!quoted && c == '(') depth++;
                else if (!quoted && c == ')') depth--;
                else if (!quoted && depth == 0 && c == separator)
                {
                    parts.Add(text.Substring(start, i - start));
                    start = i + 1;
                }
            }
            parts.Add(text.Substring(start));
            return parts.Where(p => p.Trim().Length > 0).ToList();
        }

        public void Dispose()
        {
            _listener.Close();
        }

        public static void Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.WriteLine("Usage: EodScreenerServer.exe <bars.csv> [port]");
                return;
            }
            using (var server = new EodScreenerServer(args[0], args.Length > 1 ? int.Parse(args[1], Invariant) : 0))
            {
                Console.WriteLine("Answering EOD screener queries on " + server.Address + " (Ctrl+C stops)");
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
