// Stand-in for the log upload service that 039's logs collector posts to, which can't be had here. On
// http://127.0.0.1:<port>/ it takes each POST (the collector's JSON: its installation id, times, version and log
// entries), keeps its body (Uploads), answers 200 {"Accepted":<number of entries>} and, when run as a program,
// prints it. Run: LogsCollectorServer.exe [port] (default 8039); point the client configuration's
// <valbeZa><logsCollector baseUrl="http://127.0.0.1:<port>/" .../> at it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace LogsCollectorServer
{
    public sealed class LogsCollectorServer : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly List<string> _uploads = new List<string>();

        public LogsCollectorServer(int port = 0)
        {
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
            new Thread(Serve) { IsBackground = true, Name = "LogsCollectorServer" }.Start();
        }

        public string Address { get; }

        /// <summary>
        /// The bodies posted so far.
        /// </summary>
        public IList<string> Uploads
        {
            get { lock (_uploads) return _uploads.ToArray(); }
        }

        public event Action<string> Uploaded;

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
                using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                    body = reader.ReadToEnd();
                var answer = "{}";
                context.Response.StatusCode = 405;
                if (context.Request.HttpMethod == "POST")
                {
                    lock (_uploads)
                        _uploads.Add(body);
                    context.Response.StatusCode = 200;
                    answer = "{\"Accepted\":" + Regex.Matches(body, "\"M\":").Count + "}";
                    Uploaded?.Invoke(body);
                }
                var bytes = Encoding.UTF8.GetBytes(answer);
                context.Response.ContentType = "application/json";
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        public void Dispose()
        {
            _listener.Close();
        }

        public static void Main(string[] args)
        {
            using (var server = new LogsCollectorServer(args.Length > 0 ? int.Parse(args[0]) : 8039))
            {
                server.Uploaded += body => Console.WriteLine(body);
                Console.WriteLine("Logs collector stand-in at " + server.Address);
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
