using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using ValbeZa.Core;
using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.RalvoZa
{
    public class TraderChallengeDatafeedTests
    {
        private static readonly Guid ChallengeId = new Guid("E7108450-CE16-4D1B-BF0C-FE4704E93945");

        // A stored login as the user store keeps it: DES with the application user's id (App.config) as key and IV.
        private static string Encrypt(string text)
        {
            var key = BitConverter.GetBytes(1234567L);
            using (var des = DES.Create())
            using (var encryptor = des.CreateEncryptor(key, key))
            {
                var data = Encoding.UTF8.GetBytes(text);
                return Convert.ToBase64String(encryptor.TransformFinalBlock(data, 0, data.Length));
            }
        }

        /// <summary>
        /// The challenge manager's datafeed, connected by the core, decrypts the stored login of its connection's user,
        /// logs in at the stand-in's REST address and reports the stand-in's refusal as an Error status.
        /// </summary>
        [Fact]
        public void ConnectLogsInWithTheStoredLoginAndReportsTheStandInsRefusal()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-challenge-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(root, "User"));
            File.WriteAllText(Path.Combine(root, "events.txt"), "");
            var user = Encrypt("trader1");
            File.WriteAllText(Path.Combine(root, "User", "TraderChallengeUsers.json"),
                "[{\"Username\":\"" + user + "\",\"Password\":\"" + Encrypt("secret") + "\",\"DateCreated\":\"2026-01-05T10:00:00\"}]");
            using (var server = new RalvoZaServer.RalvoZaServer(Path.Combine(root, "events.txt")))
            {
                var core = new ACore();
                core.Load(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" });
                var connection = new AccountConnection
                {
                    ConnectionName = "Challenge",
                    DatafeedManager = (IDatafeedManager)core.GetPluginById(ChallengeId),
                    DatafeedParameters = new DatafeedConnectParameters
                    {
                        { "TyRestUrl", server.Address + "/" }, { "SignalrUrl", server.Address }, { "Username", user }
                    },
                    IsActiveDataFeedProvider = true,
                    IsActiveBroker = true,
                };
                core.RealtimeManager.ConnectDatafeedAsync(connection, true, false).Wait();
                var datafeed = core.RealtimeManager.GetDatafeed(connection);

                var deadline = DateTime.Now.AddSeconds(20);
                while (datafeed.ConnectionStatus != DatafeedConnectionStatus.Error && DateTime.Now < deadline)
                    Thread.Sleep(100);
                Assert.Equal(DatafeedConnectionStatus.Error, datafeed.ConnectionStatus);
                Assert.Equal(new[] { "trader1" }, server.Logins);
            }
        }
    }
}
