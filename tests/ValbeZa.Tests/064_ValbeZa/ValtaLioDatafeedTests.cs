using System;
using System.IO;
using System.Linq;
using Moq;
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

        /// <summary>A ValtaLio datafeed, created by the core's plug-in, whose login the service stand-in refused.</summary>
        private static IDatafeed RefusedFeed()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-valtalio-" + Guid.NewGuid().ToString("N"));
            var core = new ACore();
            core.Load(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" });
            var manager = (IDatafeedManager)core.GetPluginById(new Guid("6F0B3C52-0E1D-4C8B-9C5A-3A7D2E64B1F4"));
            var parameters = new DatafeedConnectParameters { { "ValtaLioUser", "trader" }, { "ValtaLioPassword", "secret" } };
            var datafeed = manager.CreateDatafeed(new AccountConnection { ConnectionName = "ValtaLio", DatafeedManager = manager, DatafeedParameters = parameters });
            datafeed.Initialize(parameters);
            datafeed.Connect(new AlroniaCancellationToken(), true);
            Assert.Equal(DatafeedConnectionStatus.Disconnected, datafeed.ConnectionStatus);
            return datafeed;
        }

        /// <summary>
        /// The trading calls, as the trading manager makes them: submitting, replacing and cancelling an order need
        /// the session and throw that the connection is lost; cancelling all of an account's orders and listing its
        /// working orders ask the service, which refuses them without a login.
        /// </summary>
        [Fact]
        public void OrdersAreRefusedWithoutTheSession()
        {
            var broker = (IDatafeedOrders)RefusedFeed();
            var account = Mock.Of<IAccount>(a => a.Name == "A-1");
            var order = Mock.Of<ITradingOrder>(o => o.Type == OrderType.Limit && o.OrderDirection == OrderDirection.Buy
                && o.Quantity == 1000 && o.Price == 1.1 && o.OrderNumber == "7" && o.Account == account);

            foreach (Action call in new Action[] { () => broker.SubmitOrder(order), () => broker.ReplaceOrder(order), () => broker.CancelOrder(order) })
                Assert.Equal("The connection to the broker is lost.", Assert.ThrowsAny<Exception>(call).Message);
            foreach (Action call in new Action[] { () => broker.CancelAllOrders(account), () => broker.GetOpenedOrders(account) })
                Assert.Equal("Not logged in to the ValtaLio trading server.", Assert.ThrowsAny<Exception>(call).Message);
        }

        /// <summary>The accounts request, the trading manager's first call on a broker, is refused by the service without a login.</summary>
        [Fact]
        public void AccountsAreRefusedWithoutTheSession()
        {
            var broker = (IDatafeedOrders)RefusedFeed();
            var refusal = Assert.ThrowsAny<Exception>(() => broker.GetAccounts());
            Assert.Equal("NOT_LOGGED_IN", refusal.GetType().GetProperty("CauseCode").GetValue(refusal));
        }

        /// <summary>The open positions need the session: without it the datafeed throws that the connection is lost.</summary>
        [Fact]
        public void PositionsNeedTheSession()
        {
            var positions = (IDatafeedPositions)RefusedFeed();
            Assert.Equal("ConnectionLostException", Assert.ThrowsAny<Exception>(() => positions.GetOpenedPositions()).GetType().Name);
        }
    }
}
