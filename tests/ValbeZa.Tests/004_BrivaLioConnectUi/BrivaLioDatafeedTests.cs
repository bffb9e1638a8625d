using System;
using ValbeZa.BrivaLio;
using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.BrivaLio
{
    public class BrivaLioDatafeedTests
    {
        /// <summary>
        /// The connect panel gives back the user name, password and quotes method it was set up with; the
        /// plug-in's datafeed logs in with them at the broker's REST address, whose stand-in refuses the login:
        /// the connect throws, naming the user, and the feed stays disconnected.
        /// </summary>
        [Fact]
        public void RefusedLoginIsReportedByTheConnect()
        {
            var manager = new BrivaLioDatafeedManager();
            var panel = manager.CreateConnectParamsControl();
            panel.ConnectParameters = new DatafeedConnectParameters { { "UserName", "trader" }, { "Password", "secret" }, { "QuotesMethod", "Bid" } };
            var parameters = panel.ConnectParameters;
            Assert.Equal("trader", parameters.GetAsString("UserName"));
            Assert.Equal("Bid", parameters.GetAsString("QuotesMethod"));

            using (var server = new BrivaLioServer.BrivaLioServer())
            {
                parameters["Host"] = server.Address;
                var datafeed = manager.CreateDatafeed(new AccountConnection { ConnectionName = "BrivaLio" });
                datafeed.Initialize(parameters);
                var error = Assert.ThrowsAny<Exception>(() => datafeed.Connect(null, true));
                Assert.Contains("BrivaLio login failed: no session token for user trader", error.Message);
                Assert.Equal(1, server.LoginsRefused);
                Assert.Equal(DatafeedConnectionStatus.Disconnected, datafeed.ConnectionStatus);
            }
        }

        /// <summary>
        /// The connect dialog's OK takes the panel's settings only with a user name and a password.
        /// </summary>
        [Fact]
        public void ConnectPanelWantsUserNameAndPassword()
        {
            var panel = new BrivaLioDatafeedManager().CreateConnectParamsControl();
            panel.ConnectParameters = new DatafeedConnectParameters { { "UserName", "trader" }, { "Password", "" } };
            Assert.False(panel.CheckIsValid());
            panel.ConnectParameters = new DatafeedConnectParameters { { "UserName", " " }, { "Password", "secret" } };
            Assert.False(panel.CheckIsValid());
            panel.ConnectParameters = new DatafeedConnectParameters { { "UserName", "trader" }, { "Password", "secret" } };
            Assert.True(panel.CheckIsValid());
        }
    }
}
