// Stand-in for the BrivaLio broker's REST service (004), whose trading servers route orders to exchanges and
// can't be had here. On http://127.0.0.1:<port>/ (and localhost) it refuses every password login
// (POST /authenticate/password: 401 {"message":"Invalid user name or password"}) and answers every other
// call 401 {"message":"Not signed in"}. Run: BrivaLioServer.exe [port] (default 8004); the plug-in reaches
// it through the exe's appSettings key BrivaLio.Host.
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace BrivaLioServer
{
    public sealed class BrivaLioServer : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();

        public BrivaLioServer(int port = 0)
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
            _listener.Prefixes.Add("http://localhost:" + port + "/");
            _listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public string Address { get; }

        /// <summary>How many password logins were asked for (and refused).</summary>
        public int LoginsRefused { get; private set; }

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
                var login = context.Request.HttpMethod == "POST" && context.Request.Url.AbsolutePath.TrimEnd('/') == "/authenticate/password";
                if (login)
                    LoginsRefused++;
                var body = Encoding.UTF8.GetBytes(login ? "{\"message\":\"Invalid user name or password\"}" : "{\"message\":\"Not signed in\"}");
                context.Response.StatusCode = 401;
                context.Response.ContentType = "application/json";
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }

        public void Dispose()
        {
            _listener.Close();
        }

        public static void Main(string[] args)
        {
            using (var server = new BrivaLioServer(args.Length > 0 ? int.Parse(args[0]) : 8004))
            {
                Console.WriteLine("BrivaLio stand-in on " + server.Address + " (every login is refused)");
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
