// Stand-in for the RalvoZa (107) market-data service, which can't be reached from here. On
// http://127.0.0.1:<port>/ (and localhost, the feed's default host) it answers the feed's event reader from a data
// file the user gives it, one event a line: the symbol, a space, and the event as the service sends it (one JSON
// object), e.g.
//   ABC {"Status":"OK","Quote":{"ABC":{"bidPrice":{"mDoubleValue":10.5},"askPrice":{"mDoubleValue":10.6}}}}
//  - POST sessions/<session token>/subscription?Quote=A,B&Candle=C: subscribes the session (the token from the
//    reader's session cookie, empty without one) to those symbols.
//  - GET db-connect/api/v1/subscription: the event stream, one line each: {"Status":"OK"} at once, then each
//    subscribed symbol's events from the file, each sent once, then {"Status":"OK"} every second as the heartbeat,
//    until the reader closes the stream.
//  - GET api/v1/quotes?underlier=A&timestamp=<ms since 1970, UTC>: the REST history, a JSON array of the prices file's
//    prices of that symbol from that time on, [{"priceEffective":10.5,"timestamp":"2026-01-05T10:00:00"}, ...]. The
//    prices file holds one price a line: the symbol, its local time and the price, e.g. ABC 2026-01-05T10:00:00 10.5
//  - POST <any path>/auth/login, {"username":…,"password":…}: the trader challenge service's login (the challenge
//    datafeed's REST address). That service is a trading server, so every login is refused: 401 with
//    {"message":"no challenge trader <username> on this service"}.
// Run: RalvoZaServer.exe <events file> [port] [prices file]; then give the RalvoZa connection the printed address as
// its Host.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace RalvoZaServer
{
    public sealed class RalvoZaServer : IDisposable
    {
        private const string Heartbeat = "{\"Status\":\"OK\"}";
        private readonly HttpListener _listener = new HttpListener();
        private readonly List<KeyValuePair<string, string>> _events;
        private readonly List<string[]> _prices;
        private readonly Dictionary<string, HashSet<string>> _subscriptions = new Dictionary<string, HashSet<string>>();
        private volatile bool _stopped;
        private readonly List<string> _logins = new List<string>();

        /// <summary>The user names of the challenge logins asked (and refused), in order.</summary>
        public string[] Logins
        {
            get { lock (_logins) return _logins.ToArray(); }
        }

        public RalvoZaServer(string eventsFile, int port = 0, string pricesFile = null)
        {
            _prices = (pricesFile == null ? new string[0] : File.ReadAllLines(pricesFile))
                .Select(l => l.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries))
                .Where(p => p.Length == 3)
                .ToList();
            _events = File.ReadAllLines(eventsFile)
                .Select(l => l.Trim())
                .Where(l => l.Length > 0 && l.IndexOf(' ') > 0)
                .Select(l => new KeyValuePair<string, string>(l.Substring(0, l.IndexOf(' ')), l.Substring(l.IndexOf(' ') + 1).Trim()))
                .ToList();
            if (port == 0)
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            Address = "http://127.0.0.1:" + port;
            _listener.Prefixes.Add(Address + "/");
            _listener.Prefixes.Add("http://localhost:" + port + "/");
            _listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public string Address { get; }

        /// <summary>The symbols a session subscribed to, as the service holds them.</summary>
        public string[] Subscribed(string session)
        {
            lock (_subscriptions)
                return _subscriptions.TryGetValue(session, out var symbols) ? symbols.ToArray() : new string[0];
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
                new Thread(() => Answer(context)) { IsBackground = true }.Start();
            }
        }

        private void Answer(HttpListenerContext context)
        {
            var path = context.Request.Url.AbsolutePath.Trim('/');
            var parts = path.Split('/');
            try
            {
                if (context.Request.HttpMethod == "GET" && path == "db-connect/api/v1/subscription")
                {
                    Stream(context);
                    return;
                }
                if (context.Request.HttpMethod == "GET" && path == "api/v1/quotes")
                {
                    Write(context, 200, Prices(context.Request.QueryString["underlier"], context.Request.QueryString["timestamp"]));
                    return;
                }
                if (context.Request.HttpMethod == "POST" && path.EndsWith("auth/login"))
                {
                    string body;
                    using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                        body = reader.ReadToEnd();
                    var user = System.Text.RegularExpressions.Regex.Match(body, "\"username\"\\s*:\\s*\"([^\"]*)\"").Groups[1].Value;
                    lock (_logins)
                        _logins.Add(user);
                    Write(context, 401, "{\"message\":\"no challenge trader " + user + " on this service\"}");
                    return;
                }
                if (context.Request.HttpMethod == "POST" && parts.Length == 3 && parts[0] == "sessions" && parts[2] == "subscription")
                {
                    lock (_subscriptions)
                    {
                        if (!_subscriptions.TryGetValue(parts[1], out var symbols))
                            _subscriptions[parts[1]] = symbols = new HashSet<string>();
                        foreach (string key in context.Request.QueryString)
                            foreach (var symbol in (context.Request.QueryString[key] ?? "").Split(','))
                                if (symbol.Length > 0)
                                    symbols.Add(symbol);
                    }
                    Write(context, 200, Heartbeat);
                    return;
                }
                Write(context, 404, "{\"Status\":\"Unknown request " + path + "\"}");
            }
            catch (Exception)
            {
                context.Response.Abort();
            }
        }

        private void Stream(HttpListenerContext context)
        {
            var session = context.Request.Cookies["OAuth-Token"]?.Value ?? "";
            var sent = new HashSet<int>();
            context.Response.SendChunked = true;
            using (var writer = new StreamWriter(context.Response.OutputStream, new UTF8Encoding(false)))
            {
                writer.WriteLine(Heartbeat);
                writer.Flush();
                while (!_stopped)
                {
                    var symbols = new HashSet<string>(Subscribed(session));
                    for (var i = 0; i < _events.Count; i++)
                        if (symbols.Contains(_events[i].Key) && sent.Add(i))
                            writer.WriteLine(_events[i].Value);
                    writer.Flush();
                    Thread.Sleep(1000);
                    writer.WriteLine(Heartbeat);
                    writer.Flush();
                }
            }
        }

        private string Prices(string symbol, string timestamp)
        {
            var from = DateTimeOffset.FromUnixTimeMilliseconds(long.Parse(timestamp ?? "0", CultureInfo.InvariantCulture)).UtcDateTime;
            var prices = _prices
                .Where(p => p[0] == symbol && DateTime.Parse(p[1], CultureInfo.InvariantCulture).ToUniversalTime() >= from)
                .Select(p => "{\"priceEffective\":" + double.Parse(p[2], CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture) +
                             ",\"timestamp\":\"" + p[1] + "\"}");
            return "[" + string.Join(",", prices) + "]";
        }

        private static void Write(HttpListenerContext context, int status, string body)
        {
            var bytes = Encoding.UTF8.GetBytes(body);
            context.Response.StatusCode = status;
            context.Response.ContentType = "application/json";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        public void Dispose()
        {
            _stopped = true;
            _listener.Close();
        }

        public static void Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.WriteLine("RalvoZaServer.exe <events file> [port] [prices file]");
                return;
            }
            using (var server = new RalvoZaServer(args[0], args.Length > 1 ? int.Parse(args[1]) : 8107, args.Length > 2 ? args[2] : null))
            {
                Console.WriteLine("RalvoZa stand-in at " + server.Address);
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
