using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using MtApi5;
using Xunit;

namespace ValbeZa.Tests.MtApi5Client
{
    public class Mt5ConnectorServiceClientTests
    {
        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// The connector client connects to the terminal's service on the port it is given (the stand-in's), then
        /// reads the account and the symbols from its answers.
        /// </summary>
        [Fact]
        public void ConnectsToTheTerminalServiceAndReadsAccountAndSymbols()
        {
            var root = Path.Combine(Path.GetTempPath(), "mt5-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(root);
            var csv = Path.Combine(root, "bars.csv");
            File.WriteAllLines(csv, new[]
            {
                "Symbol,Time,Open,High,Low,Close,Volume",
                "EURUSD,2026-03-04,1.0800,1.0850,1.0790,1.0840,1000",
                "GBPUSD,2026-03-04,1.2700,1.2750,1.2690,1.2740,800",
            });
            var port = FreePort();
            using (new Mt5TerminalServer.Mt5TerminalServer(csv, 7001234, port))
            {
                var client = new Mt5ConnectorServiceClient();
                client.ConnectAsync("127.0.0.1", port).Wait();

                Assert.Equal(Mt5ConnectionState.Connected, client.ConnectionState);
                Assert.Equal(7001234, client.GetAccount().Login);
                Assert.Equal(new[] { "EURUSD", "GBPUSD" }, client.GetAllSymbols().Select(s => s.Name));
                Assert.Empty(client.GetActivePositions());
                client.DisconnectAsync().Wait();
                Assert.Equal(Mt5ConnectionState.Disconnected, client.ConnectionState);
            }

            var refused = new Mt5ConnectorServiceClient();
            Assert.ThrowsAny<Exception>(() => refused.ConnectAsync("127.0.0.1", port).Wait());
            Assert.Equal(Mt5ConnectionState.Disconnected, refused.ConnectionState);
        }
    }
}
