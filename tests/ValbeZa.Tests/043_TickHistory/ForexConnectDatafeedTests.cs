using System;
using ValbeZa.ForexConnect;
using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.ForexConnect
{
    public class ForexConnectDatafeedTests
    {
        /// <summary>
        /// The connect panel gives back the login, password and Real connection it was set up with; the plug-in's
        /// datafeed logs in with them through a ForexConnect session, whose stand-in refuses the login: the
        /// connect throws with the refusal's text and the feed stays disconnected.
        /// </summary>
        [Fact]
        public void RefusedLoginIsReportedByTheConnect()
        {
            var manager = new ForexConnectDatafeedManager();
            var panel = manager.CreateConnectParamsControl();
            panel.ConnectParameters = new DatafeedConnectParameters { { "Login", "trader" }, { "Password", "secret" }, { "IsDemo", "False" } };
            var parameters = panel.ConnectParameters;
            Assert.Equal("trader", parameters.GetAsString("Login"));

            var datafeed = manager.CreateDatafeed(new AccountConnection { ConnectionName = "FX" });
            datafeed.Initialize(parameters);
            var error = Assert.ThrowsAny<Exception>(() => datafeed.Connect(null, true));
            Assert.Contains("ForexConnect login failed: no trading server answers for user trader at http://localhost:8043/Hosts.jsp (Real)", error.Message);
            Assert.Equal(DatafeedConnectionStatus.Disconnected, datafeed.ConnectionStatus);
        }

        /// <summary>The Add New Account dialog takes the connect panel only once a login and a password are given.</summary>
        [Fact]
        public void ConnectPanelNeedsLoginAndPassword()
        {
            var panel = new ForexConnectDatafeedManager().CreateConnectParamsControl();
            panel.ConnectParameters = new DatafeedConnectParameters { { "Login", " " }, { "Password", "secret" } };
            Assert.False(panel.CheckIsValid());
            panel.ConnectParameters = new DatafeedConnectParameters { { "Login", "trader" }, { "Password", "" } };
            Assert.False(panel.CheckIsValid());
            panel.ConnectParameters = new DatafeedConnectParameters { { "Login", "trader" }, { "Password", "secret" } };
            Assert.True(panel.CheckIsValid());
        }
    }
}
