// The listening part that the line-protocol stand-ins (IBGatewayServer, BloombergServer) share: it accepts clients on
// 127.0.0.1 and hands each line a client sends, split at its tabs, to Handle; a client's timers end with its
// connection.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace IBGatewayServer
{
    public sealed class LineSession
    {
        private readonly Dictionary<string, Timer> timers = new Dictionary<string, Timer>();

        internal StreamWriter Writer;

        public void Send(params object[] fields)
        {
            var line = string.Join("\t", fields.Select(f => Convert.ToString(f, CultureInfo.InvariantCulture)));
            lock (Writer)
                Writer.WriteLine(line);
        }

        /// <summary>Runs the action now and then twice a second until stopped or the client goes.</summary>
        public void Repeat(string key, Action action)
        {
            var timer = new Timer(state =>
            {
                try
                {
                    action();
                }
                catch (IOException)
                {
                }
                catch (ObjectDisposedException)
                {
                }
            }, null, 0, 500);
            lock (timers)
                timers[key] = timer;
        }

        public void Stop(string key)
        {
            lock (timers)
            {
                Timer timer;
                if (timers.TryGetValue(key, out timer))
                    timer.Dispose();
                timers.Remove(key);
            }
        }

        internal void StopAll()
        {
            lock (timers)
                foreach (var key in timers.Keys.ToList())
                    Stop(key);
        }
    }

    public abstract class LineServer : IDisposable
    {
        private readonly TcpListener listener;
        private readonly List<TcpClient> clients = new List<TcpClient>();

        protected LineServer(int port)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
        }

        public int Port => ((IPEndPoint)listener.LocalEndpoint).Port;

        /// <summary>Starts listening; a server calls it once its data is read.</summary>
        protected void Start()
        {
            listener.Start();
            new Thread(Accept) { IsBackground = true }.Start();
        }

        protected abstract void Handle(LineSession session, string[] fields);

        private void Accept()
        {
            try
            {
                while (true)
                {
                    var client = listener.AcceptTcpClient();
                    lock (clients)
                        clients.Add(client);
                    new Thread(() => Serve(client)) { IsBackground = true }.Start();
                }
            }
            catch (SocketException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
        }

        private void Serve(TcpClient client)
        {
            var session = new LineSession();
            try
            {
                using (client)
                {
                    var stream = client.GetStream();
                    var reader = new StreamReader(stream, Encoding.UTF8);
                    session.Writer = new StreamWriter(stream, new UTF8Encoding(false)) { NewLine = "\n", AutoFlush = true };
                    string line;
                    while ((line = reader.ReadLine()) != null)
                        Handle(session, line.Split('\t'));
                }
            }
            catch (IOException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
            session.StopAll();
            lock (clients)
                clients.Remove(client);
        }

        /// <summary>Stops listening and drops the clients still connected.</summary>
        public void Dispose()
        {
            listener.Stop();
            lock (clients)
                foreach (var client in clients.ToList())
                    client.Close();
        }
    }
}
