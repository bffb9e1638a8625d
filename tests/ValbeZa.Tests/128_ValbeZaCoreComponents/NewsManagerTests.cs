using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using ValbeZa.Core;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Tasks;
using Xunit;

namespace ValbeZa.Tests.CoreComponents
{
    public class NewsManagerTests
    {
        /// <summary>
        /// The news manager takes the news datafeed that the realtime manager connects: its
        /// subscribers learn of it, and news and their bodies are read from it until it disconnects.
        /// </summary>
        [Fact]
        public void NewsComeFromTheConnectedNewsDatafeed()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-news-" + Guid.NewGuid().ToString("N"));
            var core = new ACore();
            core.Load(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" });
            var news = core.NewsManager;
            var subscriptions = new List<bool>();
            news.SubscribeNews((id, subscribed) => subscriptions.Add(subscribed));

            var connection = new AccountConnection { ConnectionName = "News", DatafeedManager = new NewsFeedManager(core) };
            core.RealtimeManager.ConnectDatafeedAsync(connection, true, false).Wait();

            var item = news.GetNewsAsync(DateTime.Today).Result[0];
            Assert.Equal("Rates unchanged", item.Headline);
            Assert.Equal("Body of Rates unchanged", news.GetNewsBodyAsync(item).Result.Body);
            Assert.Equal(DatafeedConnectionStatus.Connected, news.ConnectionStatus);

            core.RealtimeManager.DisconnectDatafeed(connection, true);
            Assert.Null(news.ConnectionStatus);
            Assert.Equal(new[] { true, false }, subscriptions);
        }

        /// <summary>
        /// With no news datafeed connected the news list is empty and a body is none, so the
        /// news windows that await them show nothing instead of failing.
        /// </summary>
        [Fact]
        public void NoNewsDatafeedGivesNoNews()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-news-" + Guid.NewGuid().ToString("N"));
            var core = new ACore();
            core.Load(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" });

            Assert.Empty(core.NewsManager.GetNewsAsync(DateTime.Today).Result);
            Assert.Null(core.NewsManager.GetNewsBodyAsync(new NewsDescription(1, DateTime.Today, "Rates unchanged", new string[0], null, null, true)).Result);
        }

        private sealed class NewsFeedManager : DatafeedManagerBase
        {
            public NewsFeedManager(ICore core) { Init(core); }
            public override Guid Id => new Guid("3C0E5F27-7A41-4B8D-9E16-2F4B8A6D0C93");
            public override string Name => "News";
            public override bool IsDatafeedProvider => true;
            public override IDatafeed CreateDatafeed(AccountConnection accountConnection) => new NewsFeed(this, accountConnection);
            public override IDatafeedConnectParamsControl CreateConnectParamsControl() => null;
        }

        private sealed class NewsFeed : DatafeedBase, IDatafeedNews
        {
            public NewsFeed(NewsFeedManager manager, AccountConnection connection) : base(manager, connection) { }
            public override DatafeedConnectionStatus ConnectionStatus { get; protected set; }
            public override event EventHandler<EventArgs> ConnectionStatusChanged;
            public override event EventHandler<EventArgs> ReconnectRequested;
            public override event EventHandler<LimitsOverflowEventArgs> LimitsOverflow;
            public event EventHandler<NewsDescription> NewNews;
            public bool SupportNews => true;
            public override void Initialize(DatafeedConnectParameters connectParams) { }
            public override void Connect(AlroniaCancellationToken cancellationToken, bool isManualConnection) => ConnectionStatus = DatafeedConnectionStatus.Connected;
            public override void Disconnect(bool isManualDisconnect) => ConnectionStatus = DatafeedConnectionStatus.Disconnected;
            public Task<List<NewsDescription>> GetNewsAsync(DateTime startDate) =>
                Task.FromResult(new List<NewsDescription> { new NewsDescription(1, startDate, "Rates unchanged", new string[0], null, null, true) });
            public Task<NewsContent> GetNewsContentAsync(NewsDescription newsDescription) => Task.FromResult(new NewsContent("Body of " + newsDescription.Headline));
        }
    }
}
