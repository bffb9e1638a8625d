using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading;
using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.IQ
{
    /// <summary>The IQ feed on the stand-in of the client's Level 1, Level 2 and lookup ports (history, quotes, refusal in the base).</summary>
    public class IQDatafeedTests : StandInFeedTests
    {
        protected override Guid ManagerId => new Guid("8E619B98-0963-464d-AEF6-690113C4F7E6");

        protected override IDisposable StartServer(string csv, out DatafeedConnectParameters parameters)
        {
            var server = new IQFeedServer.IQFeedServer(csv);
            parameters = new DatafeedConnectParameters
            {
                { "Host", "127.0.0.1" }, { "Level1Port", server.Level1Port.ToString() }, { "LookupPort", server.LookupPort.ToString() },
                { "Level2Port", server.Level2Port.ToString() },
            };
            return server;
        }

        /// <summary>A market maker's bid and ask from the Level 2 port reach the feed's Level 2 subscriber through the Level 2 channel.</summary>
        [Fact]
        public void Level2UpdatesReachTheSubscriber()
        {
            var root = NewRoot();
            DatafeedConnectParameters parameters;
            using (StartServer(WriteBars(root), out parameters))
            {
                AccountConnection connection;
                var core = Connect(root, parameters, out connection);
                var feed = (IDatafeedLevel2)core.RealtimeManager.GetDatafeed(connection);
                var updates = new ConcurrentQueue<DatafeedLevel2Update>();
                feed.NewLevel2Update += (s, e) => updates.Enqueue(e.DatafeedLevel2Update);
                var instrument = new Instrument(core) { Symbol = "ABC", Name = "ABC" };
                feed.SubscribeLevel2(instrument);

                var deadline = DateTime.Now.AddSeconds(20);
                while (updates.Count < 2 && DateTime.Now < deadline)
                    Thread.Sleep(100);
                Assert.Equal(new[] { Level2UpdateType.Bid, Level2UpdateType.Ask }, updates.Take(2).Select(u => u.UpdateType).ToArray());
                Assert.All(updates.Take(2), u => Assert.Equal(11.5, u.Price));
                Assert.Equal("MD01", updates.First().MarketMaker);
                Assert.Same(instrument, updates.First().Instrument);
                feed.UnsubscribeLevel2(instrument);
            }
        }

        /// <summary>A saved login needs its ID and password; connecting by itself follows the saved login, closing the client follows starting it.</summary>
        [Fact]
        public void ConnectPanelChecksTheSavedLogin()
        {
            var panel = new ValbeZa.IQ.IQDatafeedManager().CreateConnectParamsControl();
            panel.ConnectParameters = new DatafeedConnectParameters { { "LoginId", "" }, { "Password", "" } };
            var boxes = ((System.Windows.Forms.Control)panel).Controls[0].Controls.OfType<System.Windows.Forms.CheckBox>().ToArray();
            Assert.True(panel.CheckIsValid());
            Assert.False(boxes[1].Enabled);
            Assert.False(boxes[3].Enabled);
            panel.ConnectParameters = new DatafeedConnectParameters { { "LoginId", "123456" }, { "Password", "" }, { "SaveLoginInfo", "True" }, { "StartClient", "True" } };
            Assert.False(panel.CheckIsValid());
            Assert.True(boxes[1].Enabled);
            Assert.True(boxes[3].Enabled);
            panel.ConnectParameters = new DatafeedConnectParameters { { "LoginId", "123456" }, { "Password", "secret" }, { "SaveLoginInfo", "True" } };
            Assert.True(panel.CheckIsValid());
        }
    }
}
