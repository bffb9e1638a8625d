using System;
using System.IO;
using System.Threading;
using ValbeZa.Core;
using ValbeZa.Plugins.ValbeZaEnvironment;
using Xunit;

namespace ValbeZa.Tests.Core
{
    public class NetworkStatusTests
    {
        /// <summary>
        /// After the start, the core's environment description pings the address the PingAddresses
        /// setting names (this machine) and reports its answer's round trip.
        /// </summary>
        [Fact]
        public void StartedCorePingsTheSettingsAddress()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-ping-" + Guid.NewGuid().ToString("N"));
            var core = new ACore();
            core.Load(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" });
            PingStatusEventArgs status = null;
            using (var answered = new ManualResetEventSlim())
            {
                core.EnvDesc.NetworkStatus.PingStatusChanged += (sender, e) =>
                {
                    status = e;
                    answered.Set();
                };

                Assert.True(answered.Wait(TimeSpan.FromSeconds(15)));
                Assert.Null(status.Error);
                Assert.InRange(status.RoundtripTime.TotalMilliseconds, 0, 1000);
            }
        }
    }
}
