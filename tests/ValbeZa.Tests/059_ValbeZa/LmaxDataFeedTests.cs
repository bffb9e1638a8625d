using System;
using System.IO;
using ValbeZa.Core;
using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.LMAX
{
    public class LmaxDataFeedTests
    {
        /// <summary>
        /// The core creates the LMAX plug-in; its connect panel gives back the account, password and demo choice it
        /// was set up with; the datafeed logs in with them through the client library, whose stand-in refuses the
        /// login: the connect throws with the refusal's text (the user, the address of the LMAX.Url setting and the
        /// demo product), and the feed stays disconnected.
        /// </summary>
        [Fact]
        public void RefusedLoginIsReportedByTheConnect()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-lmax-" + Guid.NewGuid().ToString("N"));
            var core = new ACore();
            core.Load(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" });
            var manager = (IDatafeedManager)core.GetPluginById(new Guid("6A0D37D2-4C0B-4A5E-9C59-0590A5B1F059"));

            var panel = manager.CreateConnectParamsControl();
            panel.ConnectParameters = new DatafeedConnectParameters { { "Account", "trader" }, { "Password", "secret" }, { "IsDemo", "True" } };
            var parameters = panel.ConnectParameters;
            Assert.Equal("trader", parameters.GetAsString("Account"));
            Assert.Equal("secret", parameters.GetAsString("Password"));
            Assert.Equal("True", parameters.GetAsString("IsDemo"));

            var datafeed = manager.CreateDatafeed(new AccountConnection { ConnectionName = "LMAX", DatafeedManager = manager });
            datafeed.Initialize(parameters);
            var error = Assert.Throws<InvalidOperationException>(() => datafeed.Connect(null, true));
            Assert.Equal("LMAX login failed: no login server answers for user trader at https://localhost:8059/ (CFD_DEMO)", error.Message);
            Assert.Equal(DatafeedConnectionStatus.Disconnected, datafeed.ConnectionStatus);

            // Without a session, a history request is answered at once with no bars, and a Level 1 subscription is
            // refused.
            var request = new DatafeedHistoryRequest();
            IBarStore bars = null;
            bool called = false;
            var answered = 0;
            ((IDatafeedHistory)datafeed).AsyncGetHistory(7, request, (feed, id, req, store) => { answered = id; bars = store; called = true; });
            Assert.True(called);
            Assert.Equal(7, answered);
            Assert.Null(bars);
            var refused = Assert.Throws<InvalidOperationException>(() => ((IDatafeedLevel1)datafeed).Subscribe(new Instrument(core) { Id = 1, Symbol = "EURUSD" }));
            Assert.Equal("LMAX: not logged in.", refused.Message);
        }
    }
}
