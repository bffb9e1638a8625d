using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ValbeZa.Core;
using ValbeZa.Core.AlroniaMainService;
using ValbeZa.Core.Srv;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.Plugins.TelteNor;
using Xunit;

namespace ValbeZa.Tests.Core
{
    public class MessagesStoreTests
    {
        /// <summary>
        /// A new message the main service sends through the session's callback (with the messages listed,
        /// so the store is open) is kept in the encrypted store in the data directory, handed on and shown
        /// as a notification; the session reads it back open, and once marked read (the service can't be
        /// told: no session) it is done and waits as pending read.
        /// </summary>
        [Fact]
        public void SessionKeepsAndReadsTheServiceMessages()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-messages-" + Guid.NewGuid().ToString("N"));
            var core = new ACore();
            core.Load(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" });
            var session = (Service)core.TelteNor;
            Assert.Empty(core.MessageHandler.GetMessages());
            var come = 0;
            var shown = 0;
            session.MessageCome += (s, e) => come++;
            session.ShowNotification += (s, e) => shown++;

            ((ValbeZaMainServiceCallback)session).OnMessage(new PortfolioEvent { Id = 7, Name = "Maintenance", Html = "<p>Sunday</p>", Status = MessageStatus.New, CreationTime = new DateTime(2026, 12, 13, 10, 0, 0) });

            Assert.Equal(1, come);
            Assert.Equal(1, shown);
            Assert.True(File.Exists(Path.Combine(root, "Data", "MyMessages-agena-encrypted.dblite")));
            var kept = Assert.Single(session.GetLastMessages(new DateTime(2026, 12, 1), 10));
            Assert.Equal("Maintenance", kept.Name);
            Assert.Equal(MessageStatus.Open, kept.Status);

            Assert.Throws<InvalidOperationException>(() => session.MarkMessageAsReaded(kept));
            Assert.Equal(MessageStatus.Closed, session.GetLastMessages(new DateTime(2026, 12, 1), 10).Single().Status);
            Assert.Equal(new[] { 7L }, session.MessagesStore.GetPendingMessages4MarkAsReaded());
        }

        /// <summary>
        /// A newer message from the same source takes the kept one's place: it alone is handed on.
        /// </summary>
        [Fact]
        public void NewerMessageFromTheSameSourceReplacesTheKeptOne()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-messages-" + Guid.NewGuid().ToString("N"));
            var core = new ACore();
            core.Load(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" });
            var session = (Service)core.TelteNor;
            var come = new System.Collections.Generic.List<string>();
            session.MessageCome += (s, e) => come.Add(e.Value.Name);

            ((ValbeZaMainServiceCallback)session).OnMessage(new PortfolioEvent { Id = 7, Source = "Portfolio 3", Name = "Positions", Status = MessageStatus.New, CreationTime = new DateTime(2026, 12, 13, 10, 0, 0) });
            ((ValbeZaMainServiceCallback)session).OnMessage(new PortfolioEvent { Id = 8, Source = "Portfolio 3", Name = "Positions updated", Status = MessageStatus.New, CreationTime = new DateTime(2026, 12, 13, 11, 0, 0) });

            Assert.Equal(new[] { "Positions", "Positions updated" }, come);
        }

        /// <summary>
        /// The session's disconnect holds its lock while it closes the channel of a refused login (under Mono
        /// up to the channel's close time-out, about a minute); the kept messages, which File > Server Messages
        /// lists, are read meanwhile, without waiting for that lock.
        /// </summary>
        [Fact]
        public void KeptMessagesAreReadWhileTheSessionCloses()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-messages-" + Guid.NewGuid().ToString("N"));
            var core = new ACore();
            core.Load(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" });
            Assert.Empty(core.MessageHandler.GetMessages());
            var locker = ((ValbeZaServicesHelper.ICallerServiceProvider)core.TelteNor).Locker;
            using (var held = new ManualResetEventSlim())
            using (var closed = new ManualResetEventSlim())
            {
                var closing = Task.Run(() => { lock (locker) { held.Set(); closed.Wait(); } });
                held.Wait();
                var read = Task.Run(() => core.MessageHandler.GetMessages());
                var answered = read.Wait(TimeSpan.FromSeconds(5));
                closed.Set();
                closing.Wait();
                Assert.True(answered);
            }
        }
    }
}
