using System.Collections.Generic;
using System.Threading;
using ValbeZa.Plugins;
using ValbeZa.TordeLin;
using Xunit;

namespace ValbeZa.Tests.TordeLin
{
    public class TordeLinDatafeedTests
    {
        /// <summary>
        /// The plug-in's datafeed starts the wrapper program over the named pipes and logs in; the
        /// broker's stand-in refuses the login, and the wrapper's answer turns the connection from
        /// Connecting to Disconnected.
        /// </summary>
        [Fact]
        public void RefusedLoginReachesTheConnectionStatus()
        {
            var manager = new TordeLinDatafeedManager();
            var datafeed = manager.CreateDatafeed(new AccountConnection { ConnectionName = "Paper" });
            datafeed.Initialize(new DatafeedConnectParameters { { "Login", "trader" }, { "Password", "secret" } });
            var statuses = new List<DatafeedConnectionStatus>();
            var answered = new ManualResetEventSlim();
            datafeed.ConnectionStatusChanged += (s, e) =>
            {
                lock (statuses)
                    statuses.Add(datafeed.ConnectionStatus);
                if (datafeed.ConnectionStatus == DatafeedConnectionStatus.Disconnected)
                    answered.Set();
            };

            datafeed.Connect(null, true);
            try
            {
                Assert.True(answered.Wait(30000));
                Assert.Equal(new List<DatafeedConnectionStatus> { DatafeedConnectionStatus.Connecting, DatafeedConnectionStatus.Disconnected }, statuses);
            }
            finally
            {
                datafeed.Disconnect(true);
            }
        }
    }
}
