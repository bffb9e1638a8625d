using System;
using System.IO;
using LicenseServer;
using ValbeZa.Core;
using ValbeZa.Plugins.TelteNor;
using Xunit;

namespace ValbeZa.Tests.Core
{
    public class UsageStatisticsTests
    {
        /// <summary>
        /// The core's usage statistics (ICore.UsageStatistics) take no configuration while the main
        /// service refuses the login (the licence-server stand-in), so they skip every event.
        /// </summary>
        [Fact]
        public void EventsAreSkippedWhileTheSessionIsRefused()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-statistics-" + Guid.NewGuid().ToString("N"));
            using (var server = new RefusingMainService())
            {
                var core = new ACore();
                core.Load(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s", "-p", "App=" + server.Address });

                Assert.Equal(TelteNorConnectionStatus.UserNotFound, core.TelteNor.ConnectionStatus);
                core.UsageStatistics.SendStatistic("Charts", "ChartWindowCreated");
                core.UsageStatistics.SendStatistic(core, "Main", "ElementClicked");
                Assert.Equal(1, server.RefusedLogins);
            }
        }
    }
}
