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
        /// reads the account and the symbols from its answers; the expert's client gets daily bars copied from
        /// the terminal's history under the caller's request id.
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
                "EURUSD,2026-03-04 09:00,1.0800,1.0850,1.0790,1.0840,1000",
                "EURUSD,2026-03-04 15:00,1.0840,1.0870,1.0820,1.0860,500",
                "EURUSD,2026-03-05 09:00,1.0860,1.0880,1.0810,1.0830,700",
                "GBPUSD,2026-03-04,1.2700,1.2750,1.2690,1.2740,800",
            });
            var port = FreePort();
            using (new Mt5TerminalServer.Mt5TerminalServer(csv, 7001234, port))
            {
                var client = new Mt5ConnectorServiceClient();
                client.ConnectAsync("127.0.0.1", port).Wait();

                Assert.Equal(Mt5ConnectionState.Connected, client.ConnectionState);
                Assert.Equal(7001234, client.GetAccount().Login);
                Assert.Equal(new[] { "EURUSD", "GBPUSD" }, client.GetAllSymbols().Select(s => s.Name).OrderBy(s => s));
                Assert.Empty(client.GetActivePositions());
                client.DisconnectAsync().Wait();

                var expert = new MtApi5.MtApi5Client();
                expert.ConnectAsync("127.0.0.1", port).Wait();
                var copied = new System.Threading.Tasks.TaskCompletionSource<MqlRates[]>();
                expert.CopyRatesResult += (id, rates) => { if (id == "r1") copied.TrySetResult(rates); };
                expert.CopyRatesAsync("r1", "EURUSD", ENUM_TIMEFRAMES.PERIOD_D1, 0, 10);
                Assert.True(copied.Task.Wait(5000));
                var bars = copied.Task.Result;
                Assert.Equal(new[] { new DateTime(2026, 3, 4), new DateTime(2026, 3, 5) }, bars.Select(b => b.time));
                Assert.Equal(new[] { 1.0860, 1.0830 }, bars.Select(b => b.close));
                Assert.Equal(1.0870, bars[0].high);
                Assert.Equal(1500, bars[0].tick_volume);
                Assert.Equal(Mt5ConnectionState.Disconnected, client.ConnectionState);
            }

            var refused = new Mt5ConnectorServiceClient();
            Assert.ThrowsAny<Exception>(() => refused.ConnectAsync("127.0.0.1", port).Wait());
            Assert.Equal(Mt5ConnectionState.Disconnected, refused.ConnectionState);
        }

        /// <summary>
        /// Adding the experts of a batch of symbols (the datafeed's Level 1 subscription) sends the terminal one
        /// AddExpert command with the comma-joined symbols, as removing them sends RemoveExpert.
        /// </summary>
        [Fact]
        public void AddingExpertsSendsTheSymbolsToTheTerminal()
        {
            var port = FreePort();
            var commands = new System.Collections.Concurrent.ConcurrentQueue<MTApiService.MtCommand>();
            var listener = new HttpListener();
            listener.Prefixes.Add($"http://127.0.0.1:{port}/MTApiService/");
            listener.Start();
            new System.Threading.Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    try { context = listener.GetContext(); }
                    catch (Exception) { return; }
                    using (var reader = new StreamReader(context.Request.InputStream))
                        commands.Enqueue(Newtonsoft.Json.JsonConvert.DeserializeObject<MTApiService.MtCommand>(reader.ReadToEnd()));
                    var body = System.Text.Encoding.UTF8.GetBytes("{\"response\":{}}");
                    context.Response.OutputStream.Write(body, 0, body.Length);
                    context.Response.Close();
                }
            }) { IsBackground = true }.Start();
            try
            {
                var client = new Mt5ConnectorServiceClient();
                client.ConnectAsync("127.0.0.1", port).Wait();
                client.AddExpertsAsync("EURUSD,GBPUSD");
                client.RemoveExpertsAsync("GBPUSD");

                var sent = commands.Where(c => c.commandType != (int)MTApiService.CommandType.Ping)
                    .Select(c => (Mt5CommandType)c.commandType + ":" + string.Join("|", c.parameters.Select(p => p.stringValue)));
                Assert.Equal(new[] { "AddExpert:EURUSD,GBPUSD", "RemoveExpert:GBPUSD" }, sent);
            }
            finally
            {
                listener.Close();
            }
        }

        /// <summary>
        /// A connect that fails after the channel opened (the terminal refuses the connect's ping) leaves the
        /// client disconnected, so the datafeed's next attempt with the same client connects.
        /// </summary>
        [Fact]
        public void ConnectsAgainAfterAFailedConnect()
        {
            var port = FreePort();
            var requests = 0;
            var listener = new HttpListener();
            listener.Prefixes.Add($"http://127.0.0.1:{port}/MTApiService/");
            listener.Start();
            new System.Threading.Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    try { context = listener.GetContext(); }
                    catch (Exception) { return; }
                    context.Request.InputStream.CopyTo(Stream.Null);
                    context.Response.StatusCode = System.Threading.Interlocked.Increment(ref requests) == 2 ? 500 : 200;
                    var body = System.Text.Encoding.UTF8.GetBytes("{\"response\":{}}");
                    context.Response.OutputStream.Write(body, 0, body.Length);
                    context.Response.Close();
                }
            }) { IsBackground = true }.Start();
            try
            {
                var client = new Mt5ConnectorServiceClient();
                Assert.ThrowsAny<Exception>(() => client.ConnectAsync("127.0.0.1", port).Wait());
                client.ConnectAsync("127.0.0.1", port).Wait();
                Assert.Equal(Mt5ConnectionState.Connected, client.ConnectionState);
            }
            finally
            {
                listener.Close();
            }
        }
    }
}
