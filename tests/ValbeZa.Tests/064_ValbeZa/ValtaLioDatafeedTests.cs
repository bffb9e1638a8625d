using System;
using System.IO;
using System.Linq;
using ValbeZa.Core;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Tasks;
using Xunit;

namespace ValbeZa.Tests.ValtaLio
{
    public class ValtaLioDatafeedTests
    {
        /// <summary>
        /// The core creates the ValtaLio plug-in; its connect panel gives back the login it was set up with;
        /// connected through the realtime manager, the datafeed logs in to the trading service, whose stand-in
        /// refuses: the datafeed logs the refusal and the connection stays disconnected.
        /// </summary>
        [Fact]
        public void RefusedLoginLeavesTheFeedDisconnected()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-valtalio-" + Guid.NewGuid().ToString("N"));
            var core = new ACore();
            core.Load(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" });
            var manager = (IDatafeedManager)core.GetPluginById(new Guid("6F0B3C52-0E1D-4C8B-9C5A-3A7D2E64B1F4"));

            var panel = manager.CreateConnectParamsControl();
            panel.ConnectParameters = new DatafeedConnectParameters
            {
                { "ValtaLioUser", "trader" }, { "ValtaLioPassword", "secret" }, { "ValtaLioAccountType", "Live" }, { "ValtaLioServer", "localhost" }
            };
            Assert.True(panel.CheckIsValid());
            var parameters = panel.ConnectParameters;
            Assert.Equal("Live", parameters.GetAsString("ValtaLioAccountType"));

            var connection = new AccountConnection { ConnectionName = "ValtaLio", DatafeedManager = manager, DatafeedParameters = parameters };
            var since = DateTime.Now.AddSeconds(-1);
            core.RealtimeManager.ConnectDatafeedAsync(connection, true, false).Wait();

            Assert.False(core.RealtimeManager.IsAccountConnectionConnected(connection));
            var errors = core.Log.GetMessages(since, DateTime.Now.AddSeconds(1), new[] { InfoLogLevel.Error })
                .Where(m => m.Source == "ValtaLio").Select(m => m.Message).ToList();
            Assert.Contains("Could not log in to ValtaLio (LOGIN_REFUSED): The ValtaLio trading server at localhost refused the login of trader (Live): no trading server is available.", errors);

            // Its Level 1 quotes need the session: subscribing throws, and unsubscribing leaves the subscription.
            var level1 = (IDatafeedLevel1)manager.CreateDatafeed(connection);
            level1.Initialize(parameters);
            level1.Connect(new AlroniaCancellationToken(), true);
            var instrument = new Instrument(core) { Name = "EUR/USD" };
            Assert.Equal("ConnectionLostException", Assert.ThrowsAny<Exception>(() => level1.Subscribe(instrument)).GetType().Name);
            Assert.Equal(SubscribeType.Level1, level1.UnSubscribe(instrument));
        }
    }
}
