// Stand-in for the xAPI wrapper's synchronous connector (075 XTB): one TCP connection to a server; each
// command is one line of JSON, each answer one line of JSON. The demo and real servers' addresses come from
// the program's configuration (appSettings "xAPI.DemoServer" and "xAPI.RealServer", host:port).
using System;
using System.Configuration;
using System.IO;
using System.Net.Sockets;
using System.Text;
using Newtonsoft.Json.Linq;
using xAPI.Commands;
using xAPI.Errors;
using xAPI.Responses;

namespace xAPI.Sync
{
    public class Server
    {
        public Server(string address, int mainPort, string description)
        {
            Address = address;
            MainPort = mainPort;
            Description = description;
        }

        public string Address { get; }

        public int MainPort { get; }

        public string Description { get; }

        internal static Server FromSetting(string key, string description, int defaultPort)
        {
            var value = ConfigurationManager.AppSettings[key] ?? "localhost:" + defaultPort;
            var colon = value.LastIndexOf(':');
            return colon < 0 ? new Server(value, defaultPort, description) : new Server(value.Substring(0, colon), int.Parse(value.Substring(colon + 1)), description);
        }
    }

    public static class Servers
    {
        public static Server DEMO { get; set; } = Server.FromSetting("xAPI.DemoServer", "Demo", 5124);

        public static Server REAL { get; set; } = Server.FromSetting("xAPI.RealServer", "Real", 5112);
    }

    public class SyncAPIConnector
    {
        private readonly object _sync = new object();
        private readonly TcpClient _client;
        private readonly StreamReader _reader;
        private readonly StreamWriter _writer;

        public SyncAPIConnector(Server server)
        {
            Server = server;
            try
            {
                _client = new TcpClient(server.Address, server.MainPort) { ReceiveTimeout = 30000 };
            }
            catch (SocketException e)
            {
                throw new APICommunicationException("Cannot connect to " + server.Address + ":" + server.MainPort, e);
            }
            _reader = new StreamReader(_client.GetStream(), Encoding.UTF8);
            _writer = new StreamWriter(_client.GetStream(), new UTF8Encoding(false)) { AutoFlush = true };
        }

        public Server Server { get; }

        public LoginResponse Execute(LoginCommand command)
        {
            var answer = JObject.Parse(ExecuteToJSONAsync(command));
            return new LoginResponse { Status = true, StreamSessionId = (string)answer["streamSessionId"] };
        }

        /// <summary>Sends the command and returns the server's JSON answer; a refusal raises APIErrorResponse.</summary>
        public string ExecuteToJSONAsync(BaseCommand command)
        {
            string line;
            lock (_sync)
            {
                try
                {
                    _writer.WriteLine(command.ToJSONString());
                    line = _reader.ReadLine();
                }
                catch (IOException e)
                {
                    throw new APICommunicationException("Connection lost", e);
                }
            }
            if (line == null)
                throw new APICommunicationException("Connection closed by the server", null);
            var answer = JObject.Parse(line);
            if (!(bool)answer["status"])
                throw new APIErrorResponse((string)answer["errorCode"], (string)answer["errorDescr"]);
            return line;
        }

        public void Disconnect()
        {
            _client.Close();
        }
    }
}
