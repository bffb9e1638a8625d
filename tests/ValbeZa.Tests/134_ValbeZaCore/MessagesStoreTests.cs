using System;
using System.IO;
using System.Linq;
using ValbeZa.Core;
using ValbeZa.Core.AlroniaMainService;
using ValbeZa.Core.Srv;
using ValbeZa.Plugins;
using ValbeZa.Plugins.TelteNor;
using Xunit;

namespace ValbeZa.Tests.Core
{
    public class MessagesStoreTests
    {
        /// <summary>
        /// A message the main service sends through the session's callback is kept in the encrypted store
        /// in the data directory and handed on once; the session reads it back open, and once marked read
        /// (the refusing service can't be told) it is done and waits as pending read.
        /// </summary>
        [Fact]
        public void SessionKeepsAndReadsTheServiceMessages()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-messages-" + Guid.NewGuid().ToString("N"));
            var core = new ACore();
            core.Load(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" });
            var session = (Service)core.TelteNor;
            var come = 0;
            session.MessageCome += (s, e) => come++;

            var message = new ValbeZaMessage { id = 7, name = "Maintenance", html = "<p>Sunday</p>", priority = MessagePriority.High, timestamp = new DateTime(2026, 12, 13, 10, 0, 0) };
            session.OnMessage(message);
            session.OnMessage(message);

            Assert.Equal(1, come);
            Assert.True(File.Exists(Path.Combine(root, "Data", "MyMessages-agena-encrypted.dblite")));
            var kept = Assert.Single(session.GetLastMessages(new DateTime(2026, 12, 1), 10));
            Assert.Equal("Maintenance", kept.Name);
            Assert.Equal(MessagePriority.High, kept.Priority);
            Assert.Equal(MessageStatus.Open, kept.Status);

            Assert.Throws<InvalidOperationException>(() => session.MarkMessageAsReaded(kept));
            Assert.Equal(MessageStatus.Closed, session.GetLastMessages(new DateTime(2026, 12, 1), 10).Single().Status);
            Assert.Equal(new[] { 7L }, session.MessagesStore.GetPendingMessages4MarkAsReaded());
            Assert.Empty(session.GetLastMessages(message.timestamp, 10));
        }
    }
}
