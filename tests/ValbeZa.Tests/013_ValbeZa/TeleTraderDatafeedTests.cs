using System;
using System.IO;
using System.Linq;
using ValbeZa.Core;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.TeleTrader
{
    public class TeleTraderDatafeedTests
    {
        /// <summary>
        /// The core creates the TeleTrader plug-in; its connect panel gives back the server it was set up with;
        /// connected through the realtime manager, the datafeed's MDS session tries the server through the
        /// connection library, whose stand-in refuses: the datafeed logs the failure and stays disconnected.
        /// </summary>
        [Fact]
        public void RefusedConnectionLeavesTheFeedDisconnected()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-teletrader-" + Guid.NewGuid().ToString("N"));
            var core = new ACore();
            core.Load(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" });
            var manager = (IDatafeedManager)core.GetPluginById(DatafeedsHelper.TeleTraderId);

            var panel = manager.CreateConnectParamsControl();
            panel.ConnectParameters = new DatafeedConnectParameters { { "TeleTraderServer", "localhost" }, { "TeleTraderPort", "8081" } };
            Assert.True(panel.CheckIsValid());

            var connection = new AccountConnection { ConnectionName = "TeleTrader", DatafeedManager = manager, DatafeedParameters = panel.ConnectParameters };
            var since = DateTime.Now.AddSeconds(-1);
            core.RealtimeManager.ConnectDatafeedAsync(connection, true, false).Wait();

            Assert.False(core.RealtimeManager.IsAccountConnectionConnected(connection));
            var errors = core.Log.GetMessages(since, DateTime.Now.AddSeconds(1), new[] { InfoLogLevel.Error })
                .Where(m => m.Source == "TeleTrader").Select(m => m.Message).ToList();
            Assert.Contains("Teletrader failed to connect to localhost: MDS connection stand-in: no market-data server answers at localhost:8081", errors);
        }
    }
}
