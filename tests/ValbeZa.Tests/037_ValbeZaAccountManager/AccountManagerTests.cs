using System;
using System.IO;
using System.Linq;
using System.Threading;
using ValbeZa.Core;
using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.AccountManager
{
    public class AccountManagerTests
    {
        /// <summary>
        /// A new account connection to the simulation account is kept in the user directory; the next start
        /// connects it again, and its account trades.
        /// </summary>
        [Fact]
        public void NewConnectionIsKeptAndConnectedAtTheNextStart()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-accounts-" + Guid.NewGuid().ToString("N"));
            var args = new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" };
            var simulationId = new Guid("037BEE7B-B47B-4f28-99D2-29DB1EEB8810");

            var first = new ACore();
            first.Load(args);
            first.AccountManager.SaveNewConnection(new AccountConnection
            {
                ConnectionName = "Paper",
                DatafeedManager = (IDatafeedManager)first.GetPluginById(simulationId),
                DatafeedParameters = new DatafeedConnectParameters(),
                IsActiveBroker = true
            });

            var next = new ACore();
            next.Load(args);
            var connection = next.AccountManager.AccountConnections.Single();
            Assert.Equal("Paper", connection.ConnectionName);
            Assert.Same(next.GetPluginById(simulationId), connection.DatafeedManager);
            for (var i = 0; i < 50 && next.TradingManager.GetAccount("Paper") == null; i++)
                Thread.Sleep(100);
            Assert.True(next.TradingManager.CanTrade(null));
            Assert.Equal("Paper", next.TradingManager.GetAccount((IInstrument)null).Name);
        }
    }
}
