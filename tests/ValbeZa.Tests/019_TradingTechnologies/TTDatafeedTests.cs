using System;
using ValbeZa.Plugins;
using ValbeZa.TradingTechnologies;
using Xunit;

namespace ValbeZa.Tests.TradingTechnologies
{
    public class TTDatafeedTests
    {
        /// <summary>
        /// The plug-in's datafeed starts the wrapper program over the named pipes and logs in with
        /// the client ID and secret; the vendor API's stand-in answers the login as failed, the
        /// wrapper reports it, and the connect throws with its text and leaves the feed disconnected.
        /// </summary>
        [Fact]
        public void RefusedLoginIsReportedByTheConnect()
        {
            var manager = new TTDataFeedManager();
            var datafeed = manager.CreateDatafeed(new AccountConnection { ConnectionName = "Paper" });
            datafeed.Initialize(new DatafeedConnectParameters { { "ClientID", "trader" }, { "ClientSecret", "secret" } });
            try
            {
                var error = Assert.ThrowsAny<Exception>(() => datafeed.Connect(null, true));
                Assert.Contains("TT Login failed", error.Message);
                Assert.Contains("trader", error.Message);
                Assert.Equal(DatafeedConnectionStatus.Disconnected, datafeed.ConnectionStatus);
            }
            finally
            {
                datafeed.Disconnect(true);
            }
        }
    }
}
