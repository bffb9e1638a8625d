using System;
using ValbeZa.GF;
using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.GF
{
    public class GFDatafeedTests
    {
        /// <summary>
        /// The connect panel gives the login, password and mode it was set up with; the plug-in's datafeed logs in
        /// with them through the GF library, whose stand-in refuses the login: the connect throws with the
        /// refusal's text, naming the user and the demo server of the exe's setting, and the feed stays
        /// disconnected.
        /// </summary>
        [Fact]
        public void RefusedLoginIsReportedByTheConnect()
        {
            var manager = new GFDatafeedManager();
            var panel = manager.CreateConnectParamsControl();
            panel.ConnectParameters = new GFDatafeedConnectParameters(GFConnectionMode.Demo, "trader", "secret", false);
            var parameters = panel.ConnectParameters;
            Assert.Equal("trader", parameters.GetAsString(GFDatafeedConnectParameters.LoginKey));
            Assert.Equal(GFConnectionMode.Demo, parameters[GFDatafeedConnectParameters.ModeKey]);

            var datafeed = manager.CreateDatafeed(new AccountConnection { ConnectionName = "GF" });
            datafeed.Initialize(parameters);
            var error = Assert.ThrowsAny<Exception>(() => datafeed.Connect(null, true));
            Assert.Contains("GF login failed: no login server answers for user trader at localhost:15000", error.Message);
            Assert.Equal(DatafeedConnectionStatus.Disconnected, datafeed.ConnectionStatus);
        }
    }
}
