// Stand-in for the Dukascopy quote server that 054's datafeed logs in to, which can't be reached here. It listens on
// 127.0.0.1 and speaks one message a line, answering from a CSV file of bars (Symbol,Time,Open,High,Low,Close,
// Volume, read through IQFeedServer's reader) for the one user it is started with:
//  - "LOGIN <user> <password>" answers "OK" and the server's clock ("1450 <UTC ticks>"), or "ERROR invalid user or
//    password" and closes.
//  - "SUBSCRIBE <code>" (the symbol without "/") streams the symbol: twice a second its next bar of the file (the
//    last once all are read) as a tick "1420 <code> <ms since 1970, UTC> 0000000001 <bid volume> <bid> <ask volume>
//    <ask>" (bid and ask the close, the volumes the bar's), with a heartbeat "1702 <UTC ticks>"; a code the file
//    doesn't hold answers "1404 <code> unknown instrument". "UNSUBSCRIBE <code>" stops it.
// Run: DukascopyServer.exe <bars.csv> <user> <password> [port, 8054]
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

namespace DukascopyServer
{
    public sealed class DukascopyServer : IDisposable
    {
        private static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;
        private static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        private readonly List<PriceBar> _bars;
        private readonly string _user, _password;
        private readonly TcpListener _listener;

        public DukascopyServer(string csvPath, string user, string password, int port = 0)
        {
            _bars = IQFeedServer.IQFeedServer.ReadBars(csvPath);
            _user = user;
            _password = password;
            _listener = new TcpListener(IPAddress.Loopback, port);
            _listener.Start();
            new Thread(Accept) { IsBackground = true }.Start();
        }

        public int Port => ((IPEndPoint)_listener.LocalEndpoint).Port;

        private void Accept()
        {
            while (true)
            {
                try
                {
                    var client = _listener.AcceptTcpClient();
                    new Thread(() => Serve(client)) { IsBackground = true }.Start();
                }
                catch (Exception) { return; }
            }
        }

        private void Serve(TcpClient client)
        {
            using (client)
            {
                var reader = new StreamReader(client.GetStream(), Encoding.ASCII);
                var writer = new StreamWriter(client.GetStream(), Encoding.ASCII) { NewLine = "\n", AutoFlush = true };
                Action<string> send = line => { lock (writer) writer.WriteLine(line); };
                var streams = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
                Timer timer = null;
                try
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        var words = line.Trim().Split(' ');
                        switch (words[0].ToUpperInvariant())
                        {
                            case "LOGIN":
                                if (words.Length == 3 && words[1] == _user && words[2] == _password)
                                {
                                    send("OK");
                                    send("1450 " + DateTime.UtcNow.Ticks.ToString(Invariant));
                                    timer = new Timer(_ => Tick(streams, send), null, 500, 500);
                                }
                                else
                                {
                                    send("ERROR invalid user or password");
                                    return;
                                }
                                break;
                            case "SUBSCRIBE":
                                if (timer == null || words.Length < 2)
                                    break;
                                if (_bars.Any(b => Code(b.Symbol) == words[1].ToUpperInvariant()))
                                    lock (streams) streams[words[1].ToUpperInvariant()] = 0;
                                else
                                    send("1404 " + words[1] + " unknown instrument");
                                break;
                            case "UNSUBSCRIBE":
                                if (words.Length > 1)
                                    lock (streams) streams.Remove(words[1].ToUpperInvariant());
                                break;
                        }
                    }
                }
                catch (Exception) { }
                finally
                {
                    timer?.Dispose();
                }
            }
        }

        private static string Code(string symbol) => symbol.Replace("/", "").ToUpperInvariant();

        private void Tick(Dictionary<string, int> streams, Action<string> send)
        {
            try
            {
                lock (streams)
                {
                    foreach (var code in streams.Keys.ToList())
                    {
                        var bars = _bars.Where(b => Code(b.Symbol) == code).ToList();
                        var bar = bars[Math.Min(streams[code], bars.Count - 1)];
                        streams[code] = Math.Min(streams[code] + 1, bars.Count);
                        var time = (long)(DateTime.SpecifyKind(bar.Time, DateTimeKind.Utc) - Epoch).TotalMilliseconds;
                        send(string.Format(Invariant, "1420 {0} {1} 0000000001 {2} {3} {2} {3}", code, time, bar.Volume, bar.Close));
                    }
                }
                send("1702 " + DateTime.UtcNow.Ticks.ToString(Invariant));
            }
            catch (Exception) { }
        }

        public void Dispose()
        {
            _listener.Stop();
        }

        public static void Main(string[] args)
        {
            if (args.Length < 3)
            {
                Console.Error.WriteLine("Usage: DukascopyServer.exe <bars.csv> <user> <password> [port]");
                return;
            }
            using (var server = new DukascopyServer(args[0], args[1], args[2], args.Length > 3 ? int.Parse(args[3]) : 8054))
            {
                Console.WriteLine("Dukascopy stand-in on 127.0.0.1:{0}", server.Port);
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
