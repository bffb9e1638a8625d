using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ValbeZa.Core;
using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.Plugins
{
    public class DatafeedManagerBaseTests
    {
        /// <summary>
        /// A datafeed manager's log calls reach the core's log under the manager's name, so a feed's
        /// refusal reason is written.
        /// </summary>
        [Fact]
        public void ManagerLogReachesTheCoreLog()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-dflog-" + Guid.NewGuid().ToString("N"));
            var core = new ACore();
            core.Load(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" });
            var manager = core.DatafeedManagers.OfType<DatafeedManagerBase>().First(m => m.Name == "Simulation Account");
            var records = new List<InfoLogMessage>();
            core.Log.InfoRecordAdded += (s, e) => records.Add(e.Message);

            manager.LogError("Login refused: {0}", "bad password");

            var record = Assert.Single(records, r => r.Message == "Login refused: bad password");
            Assert.Equal(InfoLogLevel.Error, record.LogLevel);
            Assert.Equal("Simulation Account", record.Source);
        }

        /// <summary>
        /// The typed getters read stored values and strings, and fall back on their default for a
        /// missing or unreadable value; two parameter sets are equal when they hold the same values.
        /// </summary>
        [Fact]
        public void ConnectParametersReadTypedValues()
        {
            var parameters = new DatafeedConnectParameters { { "Port", "5124" }, { "Demo", true }, { "Interval", "fast" } };

            Assert.Equal(5124, parameters.GetAsInt32("Port"));
            Assert.True(parameters.GetAsBool("Demo"));
            Assert.Equal(500, parameters.GetAsInt32("Interval", 500));
            Assert.Equal(7, parameters.GetAsInt32("Missing", 7));
            Assert.Equal("5124", parameters.GetAsString("Port"));
            Assert.Equal(5124L, parameters.Get<long>("Port"));
            Assert.True(parameters.Equals(new DatafeedConnectParameters { { "Port", "5124" }, { "Demo", true }, { "Interval", "fast" } }));
            Assert.False(parameters.Equals(new DatafeedConnectParameters { { "Port", "5125" }, { "Demo", true }, { "Interval", "fast" } }));
        }
    }
}
