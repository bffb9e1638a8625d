using System;
using System.IO;
using System.Linq;
using System.Threading;
using ValbeZa.Core;
using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.RalvoZa
{
    public class RalvoZaDatafeedTests
    {
        private static readonly Guid RalvoZaId = new Guid("B1479032-8931-4228-8F0B-892A89337EC9");

        private static bool WaitFor(Func<bool> condition)
        {
            var deadline = DateTime.Now.AddSeconds(20);
            while (!condition() && DateTime.Now < deadline)
                Thread.Sleep(100);
            return condition();
        }

        /// <summary>
        /// The feed the core creates connects to the stand-in: a Level 1 subscription opens the event stream, the
        /// stand-in gets the symbol, its quote for the symbol reaches the subscriber, and once the stream is gone the
        /// feed reports Disconnected.
        /// </summary>
        [Fact]
        public void SubscribedInstrumentGetsTheStandInsQuoteAndALostStreamDisconnects()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-ralvoza-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(root);
            var events = Path.Combine(root, "events.txt");
            File.WriteAllLines(events, new[] { "ABC {\"Status\":\"OK\",\"Quote\":{\"ABC\":{\"bidPrice\":{\"mDoubleValue\":10.5}}}}" });
            var server = new RalvoZaServer.RalvoZaServer(events);
            var core = new ACore();
            core.Load(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" });
            var connection = new AccountConnection
            {
                ConnectionName = "RalvoZa",
                DatafeedManager = (IDatafeedManager)core.GetPluginById(RalvoZaId),
                DatafeedParameters = new DatafeedConnectParameters { { "Host", server.Address } },
                IsActiveDataFeedProvider = true,
            };
            core.RealtimeManager.ConnectDatafeedAsync(connection, true, false).Wait();
            var datafeed = (IDatafeedConnection)core.RealtimeManager.GetDatafeed(connection);

            Level1Quote quote = null;
            core.RealtimeManager.SubscribeLevel1(new Instrument(core) { Symbol = "ABC", Name = "ABC" }, q => quote = q);

            Assert.True(WaitFor(() => server.Subscribed("").Contains("ABC")));
            Assert.True(WaitFor(() => quote != null));
            Assert.Equal(10.5, quote.BidPrice);
            Assert.Equal("ABC", quote.Instrument.Symbol);
            Assert.Equal(DatafeedConnectionStatus.Connected, datafeed.ConnectionStatus);
            server.Dispose();
            Assert.True(WaitFor(() => datafeed.ConnectionStatus == DatafeedConnectionStatus.Disconnected));
        }
    }
}
