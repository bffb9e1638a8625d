using System;
using System.Collections.Generic;
using System.IO;
using LicenseServer;
using ValbeZa.Core;
using ValbeZa.Core.AlroniaMainService;
using ValbeZa.License.Licensing;
using ValbeZa.Plugins;
using ValbeZa.Plugins.TelteNor;
using Xunit;

namespace ValbeZa.Tests.Core
{
    public class LicenceTests
    {
        /// <summary>
        /// The start's licence step: without an activation key the main-service session does not log in
        /// (nothing reaches the stand-in at the address "-p App=" names) and stays disconnected; the licence
        /// validator main plug-in takes it: no activation, demo, no edition; the core stays Free and the
        /// start goes on to its end, with the core's free
        /// features registered and offered and the trading GUI's features registered and refused. The
        /// usage statistics, given no configuration, skip every event.
        /// </summary>
        [Fact]
        public void RefusedLicenceLeavesTheCoreFree()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-licence-" + Guid.NewGuid().ToString("N"));
            using (var server = new RefusingMainService())
            {
                var core = new ACore();
                core.Load(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s", "-p", "App=" + server.Address });

                Assert.Equal(0, server.RefusedLogins);
                Assert.Equal(TelteNorConnectionStatus.Disconnected, core.TelteNor.ConnectionStatus);
                var validator = Assert.IsType<LicenseValidator>(core.LicenseValidator);
                Assert.Equal(RecentActivatedState.NotActivated, validator.LastOnlineActivationState);
                Assert.False(validator.IsLicenseOnlineActivated);
                Assert.True(validator.IsDemo);
                Assert.False(validator.IsBase);
                Assert.Empty(validator.AvailableTools);
                Assert.Equal(CoreType.Free, core.CoreType);
                Assert.True(core.IsLoaded);
                Assert.True(core.FeatureManager.IsFeatureAvailable("Basic ActionBar Drawings"));
                Assert.True(core.FeatureManager.IsFeatureAvailable("Basic Cumulative Indices"));
                Assert.NotNull(core.FeatureManager.GetFeature("Orders"));
                Assert.False(core.FeatureManager.IsFeatureAvailable("Orders"));
                core.UsageStatistics.SendStatistic("Charts", "ChartWindowCreated");
                core.UsageStatistics.SendStatistic(core, "Main", "ElementClicked");
            }
        }

        /// <summary>
        /// A login with a key the main service knows no licence for: the stand-in refuses it
        /// (ActivationKeyDoesNotExists) and the session reports the user not found, which the Login window
        /// shows as "No license has been found", not as a server that can't be reached.
        /// </summary>
        [Fact]
        public void RefusedKeyLeavesTheSessionUserNotFound()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-licence-" + Guid.NewGuid().ToString("N"));
            using (var server = new RefusingMainService())
            {
                var core = new ACore();
                core.Load(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s", "-p", "App=" + server.Address });
                var session = (Service)core.TelteNor;
                var statuses = new List<TelteNorConnectionStatus>();
                session.ConnectionStatusChanged += (s, e) => { lock (statuses) statuses.Add(e.Value); };

                session.Connect("NO-SUCH-KEY", "test-computer");

                Assert.True(server.RefusedLogins > 0);
                lock (statuses)
                {
                    Assert.Contains(TelteNorConnectionStatus.UserNotFound, statuses);
                    Assert.DoesNotContain(TelteNorConnectionStatus.Faulted, statuses);
                }
            }
        }
    }
}
