using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using ChatMessages;
using Newtonsoft.Json;
using ValbeZa.Core;
using ValbeZa.ZendaRia;
using Xunit;

namespace ValbeZa.Tests.ZendaRia
{
    public class ZendaRiaServicesTests
    {
        /// <summary>
        /// Not signed in, the manager's challenge list goes through its challenge service to the stand-in, which
        /// refuses it as for a user who isn't signed in: the list comes back empty, nothing is thrown.
        /// </summary>
        [Fact]
        public void ChallengeListNotSignedInIsEmpty()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-zendaria-" + Guid.NewGuid().ToString("N"));
            using (var server = new ZendaRiaServer.ZendaRiaServer())
            {
                var core = new ACore();
                core.Load(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s", "-p", "ZendaRia=" + server.Address });
                var manager = (ZendaRiaManager)core.ZendaRiaManager;

                Assert.Empty(Task.Run(() => manager.GetTraderChallengeAccounts()).Result);
                Assert.Contains("GET /api/challenges", server.Requests);
            }
        }

        /// <summary>
        /// A chat message, with its type written as camel-case text and a quoted message, reads back as written.
        /// </summary>
        [Fact]
        public void ChatMessageRoundTrips()
        {
            var json = "{\"id\":7,\"owner\":{\"id\":3,\"name\":\"Ann\"},\"type\":\"photo\",\"content\":\"look\",\"photos\":[{\"id\":9,\"source\":\"http://127.0.0.1/p.png\"}],"
                + "\"blockquote\":{\"id\":6,\"type\":\"text\",\"content\":\"hi\",\"alert\":false},\"created_at\":\"2024-03-04T10:00:00Z\"}";
            var message = JsonConvert.DeserializeObject<ChatMessage>(json);
            var again = JsonConvert.DeserializeObject<ChatMessage>(JsonConvert.SerializeObject(message));

            Assert.Contains("\"type\":\"photo\"", JsonConvert.SerializeObject(message));
            Assert.Equal(message, again);
            Assert.Equal("Ann", again.Owner.Name);
            Assert.Equal(9, again.Photos.Single().Id);
            Assert.Equal(6, again.QuotedMessage.Id);
            Assert.False(again.QuotedMessage.Alert);
            Assert.True(again.Alert);
        }
    }
}
